/*
 * Drawing contract: Render paints onto a Graphics, and Invalidate requests a repaint of a surface.
 */
using System.Drawing;

namespace RenbeTra.Designer.Component.Interfaces
{
	public interface IRenderer
	{
		void Render(Graphics g);

		void Invalidate(RenderingSurfaceEnum surface);
	}
}
