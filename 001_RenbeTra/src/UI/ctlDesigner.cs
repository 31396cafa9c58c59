using System;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using RenbeTra.UI;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.XMLPersistanceModel;

using RenbeTra.Detection;
using RenbeTra.Automation;
using RenbeTra.Automation.Helper;
using RenbeTra.Designer.Component;
using RenbeTra.Designer.Component.Interfaces;

using RenbeTra.Designer.UMLSymbolDetection;


namespace RenbeTra.UI
{
	/// <summary>
	/// This control is a wrapper around the designer compoent. This control provides scrolling capability around it.
	/// This control wraps the designer host compoent on it.
	/// </summary>
	public class ctlDesigner : System.Windows.Forms.UserControl, IDetectionHost
	{
		#region Controls 
		private System.Windows.Forms.HScrollBar hscroll;
		private System.Windows.Forms.VScrollBar vscroll;
		private System.Windows.Forms.Panel pnlControlPanel;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblLeft;
		private Wildgrape.Aqua.Controls.Button btnSelectionMode;
		private Wildgrape.Aqua.Controls.Button btnPenMode;
		/// <summary> 
		/// Required designer variable.
		/// </summary>

		#endregion 
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This object  will help the designer to perform , paste, Save and all other diagram related actions.
		/// </summary>
		DiagramActionHelper _DiagramHelper;

		/// <summary>
		/// This is an owner of this designer control
		/// </summary>
		Tab _Tab = null;

		/// <summary>
		/// This is an Host of all the those shapes currently shown in the Shape list of the diagram.
		/// </summary>
		DesignerHost _Host = null;

		/// <summary>
		/// The toolbox whose selection changes are currently listened to.
		/// </summary>
		ToolBox _CurrentToolBox = null;

		#region Constructor, Distructor, Inialization stuff.

		/// <summary>
		/// The tab must carry a Diagram before Initialize or Dispose runs, since both read
		/// Tab.Diagram without a null check.
		/// </summary>
		public ctlDesigner( Tab tab)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Tab = tab;
		}
		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				DisposeMe();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hscroll = new System.Windows.Forms.HScrollBar();
			this.vscroll = new System.Windows.Forms.VScrollBar();
			this.pnlControlPanel = new System.Windows.Forms.Panel();
			this.lblRight = new System.Windows.Forms.Label();
			this.lblLeft = new System.Windows.Forms.Label();
			this.btnSelectionMode = new Wildgrape.Aqua.Controls.Button();
			this.btnPenMode = new Wildgrape.Aqua.Controls.Button();
			this.pnlControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// hscroll
			// 
			this.hscroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hscroll.LargeChange = 101;
			this.hscroll.Location = new System.Drawing.Point(0, 328);
			this.hscroll.Name = "hscroll";
			this.hscroll.Size = new System.Drawing.Size(544, 17);
			this.hscroll.TabIndex = 0;
			this.hscroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hscroll_Scroll);
			// 
			// vscroll
			// 
			this.vscroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vscroll.LargeChange = 101;
			this.vscroll.Location = new System.Drawing.Point(544, 32);
			this.vscroll.Name = "vscroll";
			this.vscroll.Size = new System.Drawing.Size(16, 296);
			this.vscroll.TabIndex = 1;
			this.vscroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscroll_Scroll);
			// 
			// pnlControlPanel
			// 
			this.pnlControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlControlPanel.BackColor = System.Drawing.Color.White;
			this.pnlControlPanel.Controls.Add(this.lblRight);
			this.pnlControlPanel.Controls.Add(this.lblLeft);
			this.pnlControlPanel.Controls.Add(this.btnSelectionMode);
			this.pnlControlPanel.Controls.Add(this.btnPenMode);
			this.pnlControlPanel.Location = new System.Drawing.Point(0, 0);
			this.pnlControlPanel.Name = "pnlControlPanel";
			this.pnlControlPanel.Size = new System.Drawing.Size(560, 32);
			this.pnlControlPanel.TabIndex = 40;
			// 
			// lblRight
			// 
			this.lblRight.AutoSize =true ;
			this.lblRight.Location = new System.Drawing.Point(464, 8);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(73, 16);
			this.lblRight.TabIndex = 37;
			this.lblRight.Text = "Right: Pointer";
			// 
			// lblLeft
			// 
			this.lblLeft.AutoSize =true ;
			this.lblLeft.BackColor = System.Drawing.Color.Transparent;
			this.lblLeft.Location = new System.Drawing.Point(256, 8);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(56, 16);
			this.lblLeft.TabIndex = 38;
			this.lblLeft.Text = "Left: Actor";
			this.lblLeft.SizeChanged += new System.EventHandler(this.lblLeft_SizeChanged);
			// 
			// btnSelectionMode
			// 
			this.btnSelectionMode.Location = new System.Drawing.Point(0, 0);
			this.btnSelectionMode.Name = "btnSelectionMode";
			this.btnSelectionMode.Pulse = true;
			this.btnSelectionMode.StopPulseOnLostFocus = false;
			this.btnSelectionMode.TabIndex = 41;
			this.btnSelectionMode.Text = "Selection Mode";
			this.btnSelectionMode.Click += new System.EventHandler(this.btnSelectionMode_Click);
			// 
			// btnPenMode
			// 
			this.btnPenMode.Location = new System.Drawing.Point(120, 0);
			this.btnPenMode.Name = "btnPenMode";
			this.btnPenMode.Pulse = true;
			this.btnPenMode.StopPulseOnLostFocus = false;
			this.btnPenMode.TabIndex = 42;
			this.btnPenMode.Text = "Pen Drawing mode";
			this.btnPenMode.Click += new System.EventHandler(this.btnPenMode_Click);
			// 
			// ctlDesigner
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlControlPanel);
			this.Controls.Add(this.vscroll);
			this.Controls.Add(this.hscroll);
			this.Name = "ctlDesigner";
			this.Size = new System.Drawing.Size(560, 344);
			this.Resize += new System.EventHandler(this.ctlDesigner_Resize);
			this.Load += new System.EventHandler(this.ctlDesigner_Load);
			this.pnlControlPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters here. The detector gets this control and the diagram before the host is
		/// initialized with it. _Host is assigned before binding events and sizing, because both
		/// read _Host and sizing returns early while it is null.
		/// </summary>
		private void CreateDesignerHost()
		{		
			DesignerHost host = new DesignerHost();
			host.Location = base.ClientRectangle.Location;
			host.Size= base.ClientRectangle.Size;

			//The instance of UMLShapeDetector is passed to the designer component.
			//DesignerHost holds IDetectionProvider and calls it for detection, and UMLShapeDetector calls IDetectionHost(i.e. this control for display messages) 
			//It calls this control for getting the values of Property browser.
			IDetectionProvider iDector = new UMLShapeDetector();
			iDector.Initialize(this , Tab.Diagram);

			// The host starts with the element type of the application's current tool item as its
			// drawing tool.
			host.Initialize(Tab.Diagram.Model, _Application.CurrentToolItem.ElementType , iDector  );
			
			Controls.Add(host);
			_Host  = host ;

			BindToDesignerHostEvents();
			AdjustDesignerSize();


		}
		/// <summary>
		/// This method cleansup all resources associated to this contrl.
		/// </summary>
		private void DisposeMe() 
		{
			// Removing with a new delegate works because delegates compare equal by target and
			// method. Unsubscribing first keeps a file load from rebuilding into a host that is
			// about to be disposed.
			Tab.Diagram.OnBuildDiagram -= new BuildDiagramHandler(Diagram_OnBuildDiagram);


			//Diposing the diagram action helper
			_DiagramHelper.Dispose();

			//Dispoe the Designer host and all attach events.
			ReleaseDesignerHost();


			StopListening();
			// _Tab is cleared last because the steps above read Tab.Diagram.
			_Tab = null;
		}

        /// <summary>
        /// Dispose later relies on _DiagramHelper and the OnBuildDiagram subscription made here.
        /// </summary>
        public void Initialize()
		{
			//Listen to the selection and drawing mode changes
			ListenToModeChange();

			//Listen toolbox selection changes ,because to draw a current shape type must be know. and we reterive it form
			//toolbox object only.
			ListenToolBoxChange();

			//preapare our designer host control
			CreateDesignerHost();

			//create an object of Helper to help with Diagram's actions such as cut , paste delte group etc.
			_DiagramHelper = new DiagramActionHelper (Tab.Diagram);


			//this component has to rebuild the diagram when the file is loaded to buit the model with the
			//model object.
			Tab.Diagram.OnBuildDiagram +=new BuildDiagramHandler(Diagram_OnBuildDiagram);
		}



		private void ListenToModeChange()
		{
			_Application.OnDrawingMode += new RenbeTra.Automation._Application.SelectionModeHandler( SmartApplication_OnDrawingMode );
			_Application.OnSelectionMode += new RenbeTra.Automation._Application.DrawingModeHandler( SmartApplication_OnSelectionMode );
		}
		private void ListenToolBoxChange()
		{
            // Detaching from the previously watched toolbox keeps repeated calls from leaving a
            // handler on an old toolbox.
            if (_CurrentToolBox != null)
                _CurrentToolBox.Items.OnSelectionChanged -= new SelectionChangeHandler(Selected_OnSelectionChanged);

			_CurrentToolBox = _Application.ToolBoxes.Selected ;

            // The selected toolbox must not be null here.
            _CurrentToolBox.Items.OnSelectionChanged += new SelectionChangeHandler(Selected_OnSelectionChanged);
		}
		private void StopListening()
		{
			//Unbind Selction and Drawing mode changes
			_Application.OnDrawingMode -= new RenbeTra.Automation._Application.SelectionModeHandler( SmartApplication_OnDrawingMode );
			// Removal must use the same delegate types that ListenToModeChange subscribed with.
			_Application.OnSelectionMode -= new RenbeTra.Automation._Application.DrawingModeHandler( SmartApplication_OnSelectionMode );


			//Unbind Toolbox selection
			if ( _CurrentToolBox != null )
                _CurrentToolBox.Items.OnSelectionChanged -= new SelectionChangeHandler(Selected_OnSelectionChanged);

		}
		#endregion
		#region SizeRelated code

		private void _Host_Resize(object sender, EventArgs e)
		{
		    AdjustDesignerSize();
		}
		private Rectangle GetDesignerArea()
        {
            // This is the area below the control panel. With the default 560x344 control and a
            // 32-pixel panel it is (0, 32, 560, 312).
            Rectangle rectDesigner = new Rectangle(0, pnlControlPanel.Height, this.ClientRectangle.Width, this.ClientRectangle.Height - pnlControlPanel.Height);

            return rectDesigner;
        }

		/// <summary>
		/// The host only grows to fill the designer area and never shrinks. A host larger than the
		/// area is kept and reached by scrolling.
		/// </summary>
		private void AdjustDesignerSize()
		{
			if ( _Host  == null )
				return;

			Rectangle rectDesigner = GetDesignerArea() ; 

			if ( _Host.Size.Width < rectDesigner.Width )
				_Host.Width = rectDesigner.Width ;

			if ( _Host.Size.Height < rectDesigner.Height )
				_Host.Height = rectDesigner.Height ;

			AdjustScrollBars();
        }

        private void ctlDesigner_Resize(object sender, EventArgs e)
        {
	        AdjustDesignerSize();
        }

		private void AdjustScrollBars()
		{
			if ( _Host == null )
				return;

			Rectangle rectDesigner = GetDesignerArea() ; 

			if ( _Host.Width > rectDesigner.Width )
			{
				hscroll.Visible = true;
				// The largest value a user can scroll to is Maximum - LargeChange + 1, so that is
				// made the overflow in pixels. For example, a 1000-wide host in a 560-wide area
				// can be scrolled by 440.
				hscroll.Maximum = _Host.Width - rectDesigner.Width + hscroll.LargeChange - 1;
			}
			else
			{
				hscroll.Visible = false;
				// Resetting Value when the bar is hidden keeps AdjustHostPosition from leaving the
				// host shifted.
				hscroll.Value =0;
			}

			if ( _Host.Height >rectDesigner.Height )
			{

				vscroll.Visible = true;
				vscroll.Maximum = _Host.Height - rectDesigner.Height + vscroll.LargeChange - 1;
			}
			else
			{
				vscroll.Visible = false;
				vscroll.Value =0;
			}

			//Determine new sizes for hscroll and vscroll
			if  ( hscroll.Visible )
				if ( vscroll.Visible )
				{
					// With both bars shown, each is shortened by the other's thickness so they do
					// not overlap in the corner.
					hscroll.Width = rectDesigner.Width - vscroll.Width;
					vscroll.Height = rectDesigner.Height - hscroll.Height;
				}
				else
					hscroll.Width = rectDesigner.Width ;
			else
				if ( vscroll.Visible )
					vscroll.Height = rectDesigner.Height ;

			AdjustHostPosition();
		}
		#endregion 
		#region Scroll bar Events

		private void AdjustHostPosition()
		{
			// The host moves opposite to the scroll offset from the top left of the designer area
			// below the control panel, so an hscroll value of 120 puts its left edge at -120.
			_Host.Location = new Point( -hscroll.Value,	pnlControlPanel.Height - vscroll.Value);
		}
		private void hscroll_Scroll(object sender, ScrollEventArgs e)
		{
			AdjustHostPosition();
		}

		private void vscroll_Scroll(object sender, ScrollEventArgs e)
		{
			AdjustHostPosition();
		}
		#endregion 
		#region Misc Properties

		public Tab Tab
		{
			get{return _Tab;}
			set{_Tab =value;}
		}
		public Type CurrentShapeType
		{
			get
			{
				return _Application.CurrentToolItem.ElementType;
				        
			}
			set
			{
				// A type with no item in the selected toolbox is ignored.
				ToolBoxItem item = _Application.ToolBoxes.Selected.Items[value] ;
				
				if (item != null)
					_Application.ToolBoxes.Selected.Items.Selected = item;
			}
		}
		public void ShowMessage(string msg )
		{
			_Application.ShowMessage( msg , "Detection" );			
		}
		#endregion 
		private void BindToDesignerHostEvents()
		{

			_Host.Resize +=new EventHandler( _Host_Resize );
			_Host.OnChangeCurrentTool +=new DesignerHost.ChangeCurrentToolHandler(_Host_OnChangeCurrentTool);
			_Host.OnShowStatus	 +=new DesignerHost.ShowStatusHandler(_Host_OnShowStatus);
			_Host.OnShowProperty+=new DesignerHost.ShowPropertyHandler(_Host_OnShowProperty);
		
			
		}
		


		#region Selection and Drawing Mode and other events of Designer
		private void Selected_OnSelectionChanged(RenbeTra.ObjectModel.Base.CollectionBase collection, ItemBase item)
		{
			// Only a ToolBoxItem becoming selected switches the host's tool; deselection events
			// are ignored.
			if ( item is ToolBoxItem && item.Selected)
			{
				ToolBoxItem tbi = item as ToolBoxItem;

				//Change the Current tool to drawing mode
				_Host.CurrentTool = tbi.ElementType  ;
			    // Changing this text resizes the auto-sized label, which repositions lblRight
			    // through lblLeft_SizeChanged.
			    lblLeft.Text = "Left: " + tbi.Name ;
            }
		}
		private void _Host_OnChangeCurrentTool(Type shapeType)
		{
		    _Application.ToolBoxes.Selected.Items[shapeType].Selected =true; 
		}

		private void _Host_OnShowStatus(int panelNo , string text)
		{
			_Application.ShowStatus(panelNo , text);
		}

		private void _Host_OnShowProperty(ArrayList items)
		{
			_Application.ShowProperties ( items , false);
		}

		private void SmartApplication_OnDrawingMode()
		{
			_Host.SwitchToDrawingMode();

			//Select Drawing mode button
			btnSelectionMode.StopPulsing();
			btnPenMode.StartPulsing();
		}

		private void SmartApplication_OnSelectionMode()
		{
			_Host.SwitchToDesignMode();

			//Select selection mode button
			btnSelectionMode.StartPulsing();
			btnPenMode.StopPulsing();
		}

		#endregion 
		#region window events
		private void ctlDesigner_Load(object sender, EventArgs e)
		{
			//Dont touch it .. this is for pluse button to start animation
			btnSelectionMode.StartPulsing();
		}
		#endregion
		#region Lable stuff
			private void lblLeft_SizeChanged(object sender, EventArgs e)
			{
				// This leaves a gap of half lblRight's width. For example, lblLeft at 256 with
				// width 56 and lblRight width 73 gives 256 + 56 + 36 = 348.
				lblRight.Left = lblLeft.Left  + lblLeft.Width + lblRight.Width/2  ;

			}
		#endregion

		#region button Action stuff
			private void btnSelectionMode_Click(object sender, EventArgs e)
			{
				_Application.SelectionMode();
			}
		
			private void btnPenMode_Click(object sender, EventArgs e)
			{
				_Application.DrawingMode();
			}
		#endregion 
		#region Dispoe Host
		public void ReleaseDesignerHost()
		{
			// Clean up any resources being used.
			if ( _Host  == null )
			{
				return ;
			}

			//Unbind events
			_Host.Resize -= new EventHandler( _Host_Resize );
			_Host.OnChangeCurrentTool -= new DesignerHost.ChangeCurrentToolHandler(_Host_OnChangeCurrentTool);
			_Host.OnShowStatus -= new DesignerHost.ShowStatusHandler(_Host_OnShowStatus);
			_Host.OnShowProperty -= new DesignerHost.ShowPropertyHandler(_Host_OnShowProperty);

			//Dispose it .
			_Host.Dispose();
		}
		#endregion
		#region Diagram Rebuilding
		delegate void BuildDiagramFromXmlDelegate(string fullXml  );
		private void Diagram_OnBuildDiagram(string fullXml)
		{
			BuildDiagramFromXmlDelegate dDelegate  = new BuildDiagramFromXmlDelegate(BuildDiagramFromXml );
			// The rebuild runs on the control's UI thread, and the caller blocks until it
			// finishes. Invoke needs the control's handle to exist.
			this.Invoke(dDelegate ,new Object [] {fullXml } ) ; 

		}
		public void BuildDiagramFromXml(string fullXml)
		{
			// The shapes are added to those in the model: a paste adds the copied shapes, and an
			// undo or redo empties the list itself before it rebuilds (DiagramStateHelper). Only
			// the shapes are read, so the name and flags of the diagram the XML came from (a paste
			// from another diagram) are not taken over.
		
			XmlDocument xDom = new XmlDocument () ;
			xDom.LoadXml(fullXml);


			XmlPersist xPersist = new XmlPersist();

			xPersist.CreateShapesFromXml(Tab.Diagram.Model , xDom.DocumentElement.ChildNodes , false );

			_Host.Refresh() ;
		}

		#endregion
    }
}
