/*
 * Draws the end label of an association: after the base anchor rendering, it writes the anchor's
 * title above the anchor's Y and its multiplicity below it. The horizontal position depends on
 * whether the anchor sits at or left of its shape's X, putting the text either left of the shape
 * or to the right of the anchor.
 */
using System;
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.Designer.Component.Designers;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class AssociationAnchorDesigner : AnchorDesigner
    {
        /// <summary>
        /// Casts the base AnchorShape to AssociationAnchor on every read; an anchor of any other
        /// type throws InvalidCastException here.
        /// </summary>
        private new AssociationAnchor _Anchor
        {
            get { return (AssociationAnchor)this.AnchorShape; }
        }
        public AssociationAnchorDesigner(AnchorShape shape, object parent) :
            base(shape, parent)
        {
        }
        protected override void UpdateRect()
        {
            base.UpdateRect();
        }
        public override void Render(Graphics g)
        {
            base.Render(g);
            // Int32.MaxValue stands for an unbounded multiplicity and is shown as N; any other
            // value is printed as its number.
            string multiplicity = (_Anchor.Multiplicity == Int32.MaxValue) ? "N" : _Anchor.Multiplicity.ToString();
            string anchorName = _Anchor.Title;
            SizeF size = g.MeasureString(anchorName, GraphicsUtility.DefaultFont);
            int textLeft, textLeft2;
            // Text ends 10 px left of the shape's X: a 40 px wide title with shape X 100 starts at
            // 50. Both strings share that left edge, measured from the title only.
            if (_Anchor.X <= _Anchor.Shape.X)
            {
                textLeft = _Anchor.Shape.X - (int)size.Width - 10;
                g.DrawString(anchorName, GraphicsUtility.DefaultFont, Brushes.Black, textLeft,
                        _Anchor.Y - (int)size.Height);
                g.DrawString(multiplicity, GraphicsUtility.DefaultFont, Brushes.Black,
                                   textLeft, _Anchor.Y + (int)size.Height);
            }
            else
            {
                textLeft2 = _Anchor.X + 10;
                g.DrawString(anchorName, GraphicsUtility.DefaultFont, Brushes.Black, textLeft2,
                        _Anchor.Y - (int)size.Height);
                g.DrawString(multiplicity, GraphicsUtility.DefaultFont, Brushes.Black, textLeft2,
                        _Anchor.Y + (int)size.Height);
            }
        }
    }
}
