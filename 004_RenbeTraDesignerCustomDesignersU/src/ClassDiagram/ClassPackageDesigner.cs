/*
 * Draws a package symbol: a tab across the left half of the bounds, one text line high, joined to
 * a body filling the rest of the bounds, filled with a horizontal blue-to-white gradient and with
 * the title centred in the tab. DrawPackage is static and takes its pen and fill from the caller.
 */
using RenbeTra.ObjectModel.Base;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class ClassPackageDesigner : SymbolDesigner
    {
        public ClassPackageDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }
        
        public override void Render(Graphics g)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(base.Bounds,
                                                Color.CornflowerBlue, Color.White,
                                                0f))
            {
                DrawPackage(g, base.Bounds, base.Shape.Title, Pens.Black, brush);
            }
        }

        public static void DrawPackage(Graphics g, Rectangle bounds, string title, Pen pen, Brush fill)
        {
            SizeF size = g.MeasureString("Wy", GraphicsUtility.DefaultFont);
            // The tab height comes from measuring Wy, so it fits one line of the default font; its
            // width is half the bounds, rounded down.
            Rectangle titleTabRect = new Rectangle(bounds.Left, bounds.Top, bounds.Width / 2, (int)size.Height);

            //Path used to render the polygon of the package picture
            GraphicsPath path = new GraphicsPath();

            // The outline runs clockwise from the tab's top-left corner round to the bottom-left
            // corner of the body.
            Point[] points = {new Point(titleTabRect.Left, titleTabRect.Top),
                              new Point(titleTabRect.Right, titleTabRect.Top),
                              new Point(titleTabRect.Right, titleTabRect.Bottom),
                              new Point(bounds.Right, titleTabRect.Bottom),
                              new Point(bounds.Right, bounds.Bottom),
                              new Point(bounds.Left, bounds.Bottom),
                              };

            // Draw the tab
            path.AddLines(points);

            // Did we want to fill something in?
            if(fill != null)
            {
                // Closing the figure is needed for FillPath; with a null fill the path stays open,
                // so DrawPath draws no segment from bottom-left back to the start.
                path.CloseFigure();
                g.FillPath(fill, path);
            }

            g.DrawPath(pen, path);
            path.Dispose();
            
            // Draw the title
            GraphicsUtility.DrawBothCenteredText(g, titleTabRect, title, GraphicsUtility.DefaultFont);
        }
    }
}
