/*
 * Designer for an anchor shape that keeps AnchorRect in step with the shape. AnchorRect is built
 * from the shape's Left, Top, Width and Height, and it is used for both hit testing and painting.
 * The rectangle is built in the constructor, again after SetBounds moves the shape, and again in
 * ShapeChanged when the shape reports a change. ShapeChanged also repaints the designer surface.
 */
using System;
using RenbeTra.ObjectModel.Base;
using System.Drawing;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Editors;

namespace RenbeTra.Designer.Component.BaseDesigners
{
using RenbeTra.Designer.Component.Attributes;using RenbeTra.Designer.Component.Utilities;
	public partial class AnchorDesigner: ShapeDesigner
	{
		#region Attributes
		private AnchorShape _AnchorShape;
		public Rectangle AnchorRect;
		#endregion Attributes

		#region Properties
		public AnchorShape AnchorShape { get {return _AnchorShape;}}
		#endregion Properties

		#region Constructor
		public AnchorDesigner(AnchorShape shape, object parent):base(shape,parent)
		{
			_AnchorShape=shape;
			UpdateRect();
		}
		#endregion Constructor

		#region Hit Test
		public override bool HitTest(Point position)
		{
			return AnchorRect.Contains(position);
		}
		#endregion Hit Test
		
		#region Drawing methods
		public override void Render(Graphics g)
		{
			g.FillRectangle(Brushes.LightGray,AnchorRect);
			g.DrawRectangle(Pens.Gray,AnchorRect);
		}
		#endregion Drawing methods

		/// <summary>
		/// Takes only the left and top of rect, so the anchor keeps its own Width and Height.
		/// AnchorRect is rebuilt before the change notice goes out.
		/// </summary>
		public void SetBounds(Rectangle rect)
		{
			AnchorShape.Left=rect.Left;
			AnchorShape.Top=rect.Top;
			UpdateRect();
			AnchorShape.NotifyChange("Size changed");
		}

		/// <summary>
		/// The handle around the anchor's centre: X 50 gives Left 46 and, by default, a width of 8.
		/// </summary>
		protected virtual void UpdateRect()
		{
			AnchorRect=new Rectangle(AnchorShape.Left,AnchorShape.Top,AnchorShape.Width,AnchorShape.Height);
		}

		protected override void ShapeChanged(string changeType)
		{
			UpdateRect();
			Invalidate(RenderingSurfaceEnum.DesignerSurface);
		}

		#region EventHandler
		private void _AnchorShape_OnChange(ItemBase item, string changeType)
		{}
		#endregion EventHandler

		public override IShapeEditor CreateEditor()
		{
			return new EditorBase();
		}
	}
}
