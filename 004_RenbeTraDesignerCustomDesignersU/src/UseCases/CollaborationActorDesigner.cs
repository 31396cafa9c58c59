/*
 * Draws a use-case actor as a stick figure with a grey shadow and its title centred below, or as a
 * plain rectangle when the shape is small. The static Render takes raw geometry, text and pen
 * colour so it can be called without a designer instance; the instance Render feeds it the shape's
 * bounds, title and black. Editing uses ActorEditor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
    [NewDrawing(typeof(NewCollaborationActorDrawing))]
    public class CollaborationActorDesigner : SymbolDesigner
    {
        /// <summary>
        /// Casts SymbolShape to ActorSymbol; reading it for any other shape type throws
        /// InvalidCastException.
        /// </summary>
        public ActorSymbol Actor
        {
            get { return (ActorSymbol)SymbolShape; }
        }
        public CollaborationActorDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }
        public override bool HitTest(Point position)
        {
            return base.HitTest(position);
        }
        public override void Render(Graphics g)
        {
            Render(g, SymbolShape.X, SymbolShape.Y, SymbolShape.Width, SymbolShape.Height,
                SymbolShape.Title, Color.Black);
        }
        public static void Render(Graphics g, int left, int top, int width, int height, string text,
            Color penColor)
        {
            // Below 30 px in either dimension no figure is drawn; a 2 px outline of the bounds
            // stands in for it.
            if (width < 30 || height < 30)
            {
                using (Pen _tPen = new Pen(penColor, 2.0f))
                    g.DrawRectangle(_tPen, left, top, width, height);
            }
            else
            {
                int _vRightX = left + width / 2;
                int _vBottomY = top + height;
                int _vRightRim = left + width;

                // Strokes are drawn first 2 px down and right with a 4 px Gainsboro pen as a
                // shadow, then in place with the 2 px pen so the line lies on top.
                using (Pen _tFocusPen = new Pen(Color.Gainsboro, 4.0f))
                using (Pen _tPen = new Pen(penColor, 2.0f))
                {
                    // The head is a circle a quarter of the height across, centred on left + width
                    // / 2 at the top.
                    int _vCircleWidth = height / 4;
                    int _vCircleHeight = _vCircleWidth;
                    Rectangle _tCircleRect = new Rectangle(_vRightX - _vCircleWidth / 2, top, _vCircleWidth, _vCircleHeight);
                    Rectangle _tFocusRect = _tCircleRect;
                    _tFocusRect.Offset(2, 2);
                    g.DrawEllipse(_tFocusPen, _tFocusRect);
                    using (LinearGradientBrush _tFillBrush = new LinearGradientBrush(_tCircleRect, Color.White, Color.Silver, 45, true))
                    {
                        g.FillEllipse(_tFillBrush, _tCircleRect);
                    }
                    g.DrawEllipse(_tPen, _tCircleRect);
                    Rectangle _tCircumRect = _tCircleRect;
                    _tCircumRect.Inflate(-_vCircleWidth / 5, -_vCircleHeight / 5);
                    // The arc spans 45 to 135 degrees on a circle inset by a fifth of the head
                    // size, placing it in the lower part of the head.
                    g.DrawArc(_tPen, _tCircumRect, 45f, 90f);
                    // For a figure 80 px tall at top 0: head 20, _vBodyTop 20 + 10 = 30, body ends
                    // at 0 + 20 + 30 = 50, arms at 25 across the full width, legs from 50 down to
                    // 80, 20 px either side.
                    int _vBodyTop = _vCircleHeight + height / 8;
                    int _vBodyBottom = top + _vCircleHeight + _vBodyTop;
                    int _vArmY = top + _vCircleHeight + _vCircleHeight / 4;
                    g.DrawLine(_tFocusPen, left + 2, _vArmY + 2, _vRightRim + 2, _vArmY + 2);
                    g.DrawLine(_tFocusPen, _vRightX + 2, top + _vCircleHeight + 2, _vRightX + 2, _vBodyBottom + 2);
                    g.DrawLine(_tPen, _vRightX, top + _vCircleHeight, _vRightX, _vBodyBottom);
                    g.DrawLine(_tPen, left, _vArmY, _vRightRim, _vArmY);
                    g.DrawLine(_tFocusPen, _vRightX + 2, _vBodyBottom + 2, _vRightX - _vCircleWidth + 2, _vBottomY + 2);
                    g.DrawLine(_tFocusPen, _vRightX + 2, _vBodyBottom + 2, _vRightX + _vCircleWidth + 2, _vBottomY + 2);
                    g.DrawLine(_tPen, _vRightX, _vBodyBottom, _vRightX - _vCircleWidth, _vBottomY);
                    g.DrawLine(_tPen, _vRightX, _vBodyBottom, _vRightX + _vCircleWidth, _vBottomY);
                    if (text.Length > 0)
                    {
                        // The label box starts at the bottom of the bounds, so the title is drawn
                        // below the figure, outside the shape's area.
                        Rectangle _tTextRect = new Rectangle(left, _vBottomY, width, height);
                        GraphicsUtility.DrawHorizontallyCenteredText(g, _tTextRect, text, GraphicsUtility.DefaultFont);
                    }
                }
            }
        }
        public override IShapeEditor CreateEditor()
        {
            return new ActorEditor();
        }


    }
}
