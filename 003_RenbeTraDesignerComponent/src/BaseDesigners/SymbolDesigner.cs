/*
 * Designer for a symbol shape, painted as a white box with the shape's text and a focus rectangle.
 * Bounds caches the shape's position and size for painting, and the selection band and highlighter
 * also read it. Bounds is built in the constructor and rebuilt in ShapeChanged. ShapeChanged then
 * repaints the designer surface and passes the change on.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.BaseDesigners
{
using RenbeTra.Designer.Component.Attributes;
	[NewDrawing(typeof(NewSymbolDrawing))]
	public partial class SymbolDesigner: ShapeDesigner
	{
		private const string TITLE="Title";
		private const string CATEGORY="Appearance";
		#region Attributes
		public Rectangle Bounds;
		private SymbolShape _SymbolShape;
		#endregion Attributes

		#region Properties
		public SymbolShape SymbolShape { get {return _SymbolShape;}}
		#endregion Properties
		
		#region Constructor
		public SymbolDesigner(SymbolShape shape, object parent):base(shape,parent)
		{
			_SymbolShape=shape;
			UpdateRect();
		}
		#endregion Constructor

		#region Hit Test
		public override bool HitTest(Point position)
		{
			// Reads the shape itself, not Bounds, and counts the right and bottom edges as inside.
			// For X 10 and Width 50, both 10 and 60 hit, whereas Bounds.Contains would miss 60.
			if(
				position.X>=SymbolShape.X && position.X<=(SymbolShape.X+SymbolShape.Width) &&
				position.Y>=SymbolShape.Y && position.Y<=(SymbolShape.Y+SymbolShape.Height)
				)
				 return true;
			else
				return false;
		}
		#endregion Hit Test
		
		#region Drawing methods
		public override void Render(Graphics g)
		{			
			g.FillRectangle(Brushes.White,this.Bounds);
			GraphicsUtility.DrawBothCenteredText(g,this.Bounds.Left,this.Bounds.Top,this.Shape.ToString(),GraphicsUtility.DefaultBoldFont);
			ControlPaint.DrawFocusRectangle(g,Bounds);
		}
		#endregion Drawing methods

		/// <summary>
		/// Copies the shape's position and size into Bounds.
		/// </summary>
		protected virtual void UpdateRect()
		{
			Bounds=new Rectangle(SymbolShape.X,SymbolShape.Y,SymbolShape.Width,SymbolShape.Height);
		}

		protected override void ShapeChanged(string changeType)
		{
			UpdateRect();
			Invalidate(RenderingSurfaceEnum.DesignerSurface);
			NotifyChange(changeType);
		}

		public void SetBounds(Rectangle rect)
		{
			// Writes all four values to the shape but leaves Bounds alone. Bounds changes only
			// when ShapeChanged runs.
			SymbolShape.X=rect.Left;
			SymbolShape.Y=rect.Top;
			SymbolShape.Width=rect.Width;
			SymbolShape.Height=rect.Height;
			SymbolShape.NotifyChange("Size changed");
		}

		public override IShapeEditor CreateEditor()
		{
			 return new EditorBase();
		}
	}
}
