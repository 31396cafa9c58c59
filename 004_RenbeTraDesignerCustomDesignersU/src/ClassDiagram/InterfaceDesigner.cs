/*
 * Draws an interface with the class layout by calling ClassDesigner.RenderClass with the
 * stereotype text interface and the interface's properties and methods, and edits it with
 * ClassEditor. _Interface casts SymbolShape to InterfaceSymbol, so any other shape type throws
 * InvalidCastException when rendered; HitTest only defers to the base.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.Designer.Component.BaseDesigners;
using System.Drawing;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class InterfaceDesigner : SymbolDesigner
    {
        protected new InterfaceSymbol _Interface { get { return (InterfaceSymbol)this.SymbolShape; } }
        public InterfaceDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }
        public override bool HitTest(Point position)
        {
            return base.HitTest(position);
        }
        public override void Render(Graphics g)
        {
            ClassDesigner.RenderClass(g,base.Bounds, _Interface.Title, "interface", _Interface.Properties, _Interface.Methods);
            
        }

        public override IShapeEditor CreateEditor()
        {
            return new ClassEditor();
        }
    }
}
