/*
 * Base preview for a shape being drawn. Start fixes both drag points. Update moves the latest
 * point, recomputes the rectangle between the two points and asks for a repaint of the
 * post-rendering surface. Render paints a grab handle over that rectangle. Finish only requests a
 * repaint and reports true, and Cancel does nothing. Subclasses override Render to draw other
 * previews from _StartPos and _LastPos.
 */
using System.Drawing;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Utilities;
using System.Windows.Forms;

namespace RenbeTra.Designer.Component.Designers
{
	public class NewShapeDrawing:IDesignProvider, IRenderer, IHostedComponent
	{

		#region Attributes
		#region Internal Attributes
		protected Point _StartPos;
		protected Point _LastPos;
		protected Rectangle _Rect;
		#endregion Internal Attributes
		#region IRenderer Attributes
		private IDesignerHost _Host;
		#endregion IRenderer Attributes 
		#endregion Attributes

		#region Internal methods
		private void UpdateRect()
		{
			_Rect=CalculationUtility.CreateRectangle(_StartPos,_LastPos);
		}
		#endregion Internal methods

		#region IDesignProvider Interface Implementation
		public virtual void Start(Point position)
		{
			// _Rect is not recomputed here, so until the first Update it still holds its previous
			// value.
			_StartPos=_LastPos=position;
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
		}

		public virtual void Update(Point position)
		{
			_LastPos=position;
			UpdateRect();
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
		}

		public virtual bool Finish(Point position)
		{
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
			return true;
		}

		public virtual void Cancel()
		{}

		public virtual void Render(Graphics g)
		{
			ControlPaint.DrawGrabHandle(g,_Rect,true,true);
		}
		#endregion IDesignProvider Interface Implementation

		#region IRenderer Interface Implementation
		public void Invalidate(RenderingSurfaceEnum surface)
		{
			_Host.Invalidate(surface);
		}
		public IDesignerHost Host
		{
			get 
			{
				return _Host;
			}
			set
			{
				_Host=value;
			}
		}
		#endregion IRenderer Interface Implementation
	}
}
