/*
 * Draws a collaboration object as a round-cornered box with a diagonal green gradient and the
 * title, prefixed with a colon and a space, centred in bold underlined type. It is edited with
 * UseCaseEditor, and its NewDrawing attribute names NewCollaborationObjectDrawing.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
    [NewDrawing(typeof(NewCollaborationObjectDrawing))]
    public class CollaborationObjectDesigner : SymbolDesigner
    {
        public CollaborationObjectDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }

        public override bool HitTest(Point position)
        {
            return base.HitTest(position);
        }

        public override void Render(Graphics g)
        {
            // A bold underlined font is built from the default bold font on each render and
            // disposed once the text is drawn.
            Font objFont = new Font(GraphicsUtility.DefaultBoldFont, FontStyle.Bold | FontStyle.Underline);
            Rectangle usecaseRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            DrawRoundRect usecaseBorder = new DrawRoundRect(usecaseRect, 1, Pens.Black);
            using (LinearGradientBrush objBrush = new LinearGradientBrush(Bounds, Color.GreenYellow,
                                                Color.LightGreen, 45f, true))
            {
                usecaseBorder.Render(g, objBrush);
            }
            // For a title Order the text drawn is : Order.
            GraphicsUtility.DrawBothCenteredText(g, Bounds, ": " + base.Shape.Title, objFont);
            objFont.Dispose();
        }

        public override IShapeEditor CreateEditor()
        {
            return new UseCaseEditor();
        }
    }

}
