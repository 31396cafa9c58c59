/*
 * Draws a class box as a rounded rectangle with a shadow, a gradient title band holding the name
 * and a stereotype, then Fields, Properties and Methods sections stacked downward. The static
 * helpers pass a running Y coordinate along: RenderTitle returns the bottom of the title band, and
 * RenderClassProperties continues from there and returns where the methods section starts. Being
 * static, they let InterfaceDesigner draw interfaces with the same layout. Editing uses
 * ClassEditor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class ClassDesigner : SymbolDesigner
    {
        /// <summary>
        /// Casts Shape to ClassSymbol on each read; a designer bound to any other shape type throws
        /// InvalidCastException when rendered.
        /// </summary>
        protected new ClassSymbol _Class
        {
            get { return (ClassSymbol)this.Shape; }
        }
        public ClassDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {

        }
        public override void Render(Graphics g)
        {
            RenderClass(g,base.Bounds, _Class.Title, "class", _Class.Properties, _Class.Methods);
        }

        public static void RenderClass(Graphics g, Rectangle bounds, string title, string stereoType,
                                        PropertyCollection properties, MethodCollection methods)
        {
            // First Render the shadow
            Rectangle shadowRect = bounds;
            // The shadow is the same box moved 4 px right and down, drawn first so the body covers
            // all of it except the offset edge.
            shadowRect.Offset(4, 4);
            DrawRoundRect roundShadowRect =
                new DrawRoundRect(shadowRect, 5, Pens.Gainsboro);
            roundShadowRect.Render(g, Brushes.Gainsboro);

            //Render the Title of the Class
            DrawRoundRect roundRect =
                new DrawRoundRect(bounds, 5, Pens.DimGray);
            roundRect.Render(g, Brushes.White);
            // Clipping to the rounded outline keeps the square section bands from painting past
            // the rounded corners; Save and Restore remove that clip afterwards.
            GraphicsPath clipPath = roundRect.GetPath();
            GraphicsState state = g.Save();
            g.SetClip(clipPath);
            int top = RenderTitle(g, bounds, title, stereoType);
            top = RenderClassProperties(g, top, bounds, properties);
            RenderClassMethods(g, top, bounds, methods);
            g.Restore(state);
            // The outline is drawn again once the clip is lifted, passing null as the brush, so it
            // lies on top of the section bands.
            roundRect.Render(g, null);
            clipPath.Dispose();
        }

        public static int RenderClassProperties(Graphics g, int startY, Rectangle bounds, PropertyCollection properties)
        {
            // Heights measured on the sample text Hy set the band and row heights; each row
            // advances top by the regular height truncated to whole pixels.
            SizeF smallSize = g.MeasureString("Hy", GraphicsUtility.SmallFont);
            SizeF regularSize = g.MeasureString("Hy", GraphicsUtility.DefaultFont);
            int top = startY;
            // A header band is the small-font height plus 4, so a measured 11.6 gives 15 px; this
            // Fields band is inset 1 px on each side, while the Properties and Methods bands are
            // not.
            Rectangle fieldsRect = new Rectangle(bounds.Left+1, top, bounds.Width - 2, ((int)smallSize.Height) + 4);
            g.FillRectangle(Brushes.Gainsboro, fieldsRect);
            g.DrawString("Fields", GraphicsUtility.SmallFont, Brushes.Black,
                            fieldsRect.Left + 4, fieldsRect.Top + 2);
            top = fieldsRect.Bottom;
            // Fields are the entries with neither IsGet nor IsSet; the second loop takes every
            // entry with either flag, so each property lands in exactly one section.
            foreach (ClassProperty property in properties)
            {
                if (property.IsGet == false && property.IsSet == false)
                {
                    RectangleF propertyRect = new RectangleF(bounds.Left +10, top, bounds.Width - 10, regularSize.Height);
                    g.DrawString(property.ToString(), GraphicsUtility.DefaultFont, Brushes.Black, propertyRect);
                    top += (int)regularSize.Height;
                }
            }
            Rectangle propertRect = new Rectangle(bounds.Left, top, bounds.Width, ((int)smallSize.Height) + 4);
            g.FillRectangle(Brushes.Gainsboro, propertRect);
            g.DrawString("Properties", GraphicsUtility.SmallFont, Brushes.Black,
                           propertRect.Left + 4, propertRect.Top + 2);
            top = propertRect.Bottom;
            foreach (ClassProperty property in properties)
            {
                if (property.IsGet == true || property.IsSet == true)
                {
                    RectangleF propertyRect = new RectangleF(bounds.Left +10, top, bounds.Width - 10, (int)regularSize.Height);
                    g.DrawString(property.ToString(), GraphicsUtility.DefaultFont, Brushes.Black, propertyRect);
                    top += (int)regularSize.Height;
                }
            }
            // Returns the Y just below the last property row, which RenderClass passes on as the
            // start of the methods section.
            return top;
        }
        public static void RenderClassMethods(Graphics g, int startY,Rectangle bounds, MethodCollection methods)
        {
            SizeF smallSize = g.MeasureString("Hy", GraphicsUtility.SmallFont);
            SizeF regularSize = g.MeasureString("Hy", GraphicsUtility.DefaultFont);
            int top = startY;
            Rectangle methodRect = new Rectangle(bounds.Left,top, bounds.Width , ((int)smallSize.Height) + 4);
            g.FillRectangle(Brushes.Gainsboro, methodRect);
            g.DrawString("Methods", GraphicsUtility.SmallFont, Brushes.Black,
                            methodRect.Left + 4, methodRect.Top + 2);
            top = methodRect.Bottom;
            foreach (ClassMethod Method in methods)
            {
                RectangleF MethodRect = new RectangleF(bounds.Left +10, top, bounds.Width - 10, (int)regularSize.Height);
                g.DrawString(Method.ToString(), GraphicsUtility.DefaultFont, Brushes.Black, MethodRect);
                top += (int)regularSize.Height;
            }
        }
        /// <summary>
        /// Renders the title of a class
        /// returns the top of the next data segment
        /// </summary>
        /// <param name="g"></param>
        private static int RenderTitle(Graphics g, Rectangle bounds, string title, string stereoType)
        {
            SizeF size = g.MeasureString(title, GraphicsUtility.DefaultFont);
            // The band is two text lines plus 10 px tall, room for the title and the stereotype; a
            // measured height of 15 gives 40.
            Rectangle titleRect = new Rectangle(bounds.Left, bounds.Top, bounds.Width, ((int)size.Height) * 2 + 10);
            Rectangle fillRectangle = titleRect;
            // The gradient rectangle is widened by 20 px on each side, so the blue-to-white blend
            // starts and ends outside the band and only its middle range shows.
            fillRectangle.Inflate(20,0);
            using (LinearGradientBrush backgroundPen = new LinearGradientBrush(fillRectangle,
                                                Color.CornflowerBlue, Color.White, 0f))
            {
                g.FillRectangle(backgroundPen, titleRect);
            }
            Rectangle textRectangle = titleRect;
            // Text is inset 10 px horizontally and 4 px vertically; the stereotype starts one
            // title height below the bold title.
            textRectangle.Inflate(-10, -4);
            g.DrawString(title, GraphicsUtility.DefaultBoldFont, Brushes.Black, textRectangle);
            g.DrawString(stereoType, GraphicsUtility.DefaultFont, Brushes.Black, textRectangle.Left, textRectangle.Top + (int)size.Height);
            return titleRect.Bottom;
        }

        public override IShapeEditor CreateEditor()
        {
            return new ClassEditor();
        }
    }
}
