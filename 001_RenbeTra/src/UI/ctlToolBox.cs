/*
 * Shows the items of one model tool box as a column of radio buttons drawn as buttons, and keeps
 * each button's checked state matched to its item's Selected flag. Initialize stores the tool box,
 * creates one ItemButton per item, and only then subscribes to selection changes in the item
 * collection. Checking a button writes to its item. A selection event from the model checks or
 * unchecks the matching button. Both directions compare before writing, which stops them from
 * echoing each other. ItemButton draws its own face: the icon, with centred text below it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Automation;
using RenbeTra.Designer.Component;
using RenbeTra.ObjectModel.Helper;
using RenbeTra.Automation.Helper;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.UI
{
	/// <summary>
	/// Summary description for ctlToolBox.
	/// </summary>
	public class ctlToolBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the images loaded by the designer, with each item's icon added after them; the
		/// image at index 0 is used for items that have no icon.
		/// </summary>
		internal System.Windows.Forms.ImageList imageList;

		// Required designer variable.
		private System.ComponentModel.IContainer components;		

		// Attributes
		private ToolBox _Box;
		

		#region Constructor
		public ctlToolBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion
		
		#region Dispose

		protected override void Dispose (bool disposing)
		{
			if (disposing && (components !=null))
			{
				components.Dispose();
			}

			base.Dispose (disposing);
		}
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlToolBox));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ctlToolBox
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "ctlToolBox";
			this.Size = new System.Drawing.Size(80, 150);

		}
		#endregion

		#region Properties
		/// <summary>
		/// ctlToolBar matches panes to tool boxes through this property. It stays null until
		/// Initialize or the setter assigns it.
		/// </summary>
		public ToolBox ToolBox
		{
			get{return _Box;}
			set{_Box = value;}
		}
		#endregion

		#region Initialization
		public void Initialize(ToolBox box)
		{
			_Box = box;

			// Items are loaded before events are bound, so selection changes made while the
			// buttons are created, such as checking the Pointer button, do not come back through
			// Items_OnSelectionChanged.
			LoadItems();
			BindEvents();
		}

		private void BindEvents()
		{
			_Box.Items.OnSelectionChanged += new SelectionChangeHandler(Items_OnSelectionChanged);
		}

		#endregion

		#region Methods
		private void LoadItems()
		{
			// Buttons are stacked with a 2-pixel gap. With 45-pixel buttons, the first starts at
			// top+2, the second at top+49 and the third at top+96. The final buttonTop becomes the
			// scroll height.
			int buttonTop = base.ClientRectangle.Top +2;
			Image iconImage;

			foreach (ToolBoxItem item in _Box.Items)
			{
				iconImage = Automation.Helper.WinFormsUtility.GetImage(item.IconName);
				if (iconImage != null)
					imageList.Images.Add(iconImage);


				ItemButton button = new ItemButton(item);
				if (iconImage !=null)
					button.Image = iconImage ;
				else
					button.Image = imageList.Images[0];

				button.Location = new Point(base.ClientRectangle.Left, buttonTop);
				button.Size = new Size(base.ClientRectangle.Width -1 , button.Size.Height);
				// The buttons start one pixel narrower than the client area, and anchoring to Left
				// and Right makes them follow later width changes.
				button.Anchor = AnchorStyles.Top|AnchorStyles.Right|AnchorStyles.Left;
				buttonTop += button.Size.Height + 2;
				this.Controls.Add(button);
				
				// The item whose element type is Pointer starts checked. Because these are sibling
				// radio buttons, checking one unchecks the others.
				if (item.ElementType == typeof(Pointer))
					button.Checked = true;
			}
			

			// A width of 0 means only vertical scrolling is set up by this minimum size.
			this.AutoScrollMinSize = new Size(0, buttonTop);
		}

		private void SelectToolBoxItem(ToolBoxItem item)
		{
			ItemButton button = FindButtonForItem(item);
			// Setting Checked runs OnCheckedChanged, which sees that Item.Selected already matches
			// and so does not write to the item again.
			if ( button !=null && !button.Checked )
				button.Checked = true ;
		}
		
		private void UnSelectToolBoxItem(ToolBoxItem item)
		{
			ItemButton button = FindButtonForItem(item);
			if ( button !=null && button.Checked)
				button.Checked = false ;
		}

		/// <summary>
		/// Returns the first button whose Item equals the given item (compared with ==), or null.
		/// </summary>
		private ItemButton FindButtonForItem(ToolBoxItem item)
		{
			foreach (Control c in this.Controls)
			{
				if (c is ItemButton)
				{
					ItemButton button = c as ItemButton;
					if (item == button.Item)
						return button;
				}
			}

			return null;
		}

		#endregion
		
		#region Event Handlers

		private void Items_OnSelectionChanged(RenbeTra.ObjectModel.Base.CollectionBase collection, ItemBase item)
		{
			// The else pairs with the inner if, so items that are not ToolBoxItem objects are
			// ignored completely.
			if (item is ToolBoxItem)
				if (item.Selected)
					SelectToolBoxItem((ToolBoxItem)item);
				else
					UnSelectToolBoxItem((ToolBoxItem)item);
		}

		#endregion

		#region ItemButton Subclass

		/// <summary>
		/// A radio button shown with button appearance, tied to a single ToolBoxItem and fixed at
		/// 45 pixels high.
		/// </summary>
		private class ItemButton : RadioButton
		{
			public ToolBoxItem Item;

			private bool _MouseHover = false;
			public ItemButton (ToolBoxItem item)
			{
				this.Appearance = Appearance.Button ;
				this.FlatStyle = FlatStyle.Popup ;
				this.Text = PadNameToSkipIcon(item.Name );
				this.ImageAlign = ContentAlignment.MiddleLeft;	
				this.Item = item;
				this.Height = 45;

			}

			private string PadNameToSkipIcon(string name)
			{
				return name;
			}

			#region ItemButton Event handler
			
			protected override void OnCheckedChanged(EventArgs e)
			{
				// This runs both for the button being checked and for the sibling being unchecked,
				// so switching buttons sets the new item's Selected flag and clears the old one's.
				if (Item.Selected != base.Checked)
					Item.Selected = base.Checked;
			}

			private void Item_OnSelect(ItemBase item)
			{
				if (item is ToolBoxItem)
					if (this.Checked != item.Selected)
						this.Checked = item.Selected;
			}
	

			private void Item_OnChange(ItemBase item, string changeType)
			{
				if (item is ToolBoxItem)
					this.Text = PadNameToSkipIcon(((ToolBoxItem)item).Name);

			}

			protected override void OnMouseEnter(EventArgs e)
			{
				// OnPaint reads this flag to choose the hover face.
				_MouseHover = true;
				base.OnMouseEnter (e);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				_MouseHover = false;
				base.OnMouseLeave (e);
			}

			/// <summary>
			/// The face depends on state: a checked button is filled light gray with a sunken edge,
			/// a hovered one is filled Gainsboro with a raised edge, and any other is filled with
			/// the back color. The icon is centred horizontally, and the text is centred in the
			/// area below it.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				Image iconImage = this.Image;

				Rectangle rect = this.DisplayRectangle;
				Rectangle innerRect = rect;
				innerRect.Inflate(-1,-1);

				if (this.Checked)
				{
					e.Graphics.FillRectangle(Brushes.LightGray, rect);
					DrawDown(e.Graphics, innerRect);
				}
				else if (_MouseHover)
				{
					// hovering...
					e.Graphics.FillRectangle(Brushes.Gainsboro, rect);
					DrawUp(e.Graphics, innerRect);
				}
				else
					using (Brush back = new SolidBrush(this.BackColor))
						e.Graphics.FillRectangle(back, rect);

				if (this.Focused)
				{
					Rectangle focusRect = innerRect;
					focusRect.Inflate(-1,-1);
					ControlPaint.DrawFocusRectangle(e.Graphics, focusRect);
				}

				float imageTop = rect.Top + 2;

				// Both halves use integer division. For example, a width of 141 and a 16-pixel
				// icon give 70 - 8 = 62.
				float imageHorizontalCenter = (rect.Width/2 - iconImage.Width/2);
				float imageBottom = imageTop + iconImage.Height;

				RectangleF stringRect = new RectangleF(2 , imageBottom , rect.Width - 2 , rect.Height - imageBottom);

				using (StringFormat format = new StringFormat(StringFormat.GenericDefault))
				{
					// Figure out the rect based on the text and icon.
					SizeF sizeStringRect = new SizeF(stringRect.Width , 0);
					// The text is measured with its width fixed, so wrapped lines add to the
					// height.
					stringRect.Height = e.Graphics.MeasureString(this.Text,Font, sizeStringRect , format).Height;
					// Example: with the rect's top at 0 and a height of 45 and a 16-pixel icon,
					// imageTop is 2 and imageBottom is 18. Text 13 pixels high ends at 31, so
					// leftover is 14 and both move down by 7: the icon to 9 and the text to 25.
					float leftover = rect.Bottom - stringRect.Bottom;
				
					// Ensure that there is enough vertical space for the whole string.
					if (leftover < 0)
						stringRect.Height =  rect.Height - imageBottom ;
					else 
					{
						stringRect.Y += leftover/2;
						imageTop += leftover/2;
					}

					format.Alignment = StringAlignment.Center;
					// Saving and restoring the graphics state keeps the antialias setting limited
					// to this icon and text.
					GraphicsState state = e.Graphics.Save();
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					e.Graphics.DrawImage(iconImage , imageHorizontalCenter , imageTop);
					e.Graphics.DrawString(this.Text ,Font , Brushes.Black , stringRect , format);
					e.Graphics.Restore(state);
				}
			}

			/// <summary>
			/// DrawUp gives a raised edge: a dark outline with white top and left lines. DrawDown
			/// reverses this for a sunken edge: a light outline with dark top and left lines.
			/// </summary>
			private void DrawUp(Graphics g,Rectangle rect)
			{
				using (Pen darkPen = new Pen(ControlPaint.Dark(this.BackColor)))
				{
					g.DrawRectangle(darkPen, rect);
				}

				using (Pen whitePen = new Pen(Color.White))
				{
					g.DrawLine(whitePen, rect.Left, rect.Top, rect.Left, rect.Bottom);
					g.DrawLine(whitePen, rect.Left, rect.Top, rect.Right, rect.Top);
				}
			}

			private void DrawDown(Graphics g, Rectangle rect)
			{
				using (Pen lightPen = new Pen(ControlPaint.Light(this.BackColor)))
				{
					g.DrawRectangle(lightPen, rect);
				}

				using (Pen darkPen = new Pen(ControlPaint.Dark(this.BackColor)))
				{
					g.DrawLine(darkPen,rect.Left, rect.Top, rect.Left, rect.Bottom);
					g.DrawLine(darkPen, rect.Left, rect.Top, rect.Right, rect.Top);
				}
			}
			#endregion
		}

		#endregion
	}
}
