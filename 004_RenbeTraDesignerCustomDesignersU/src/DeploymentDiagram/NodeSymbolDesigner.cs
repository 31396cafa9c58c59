/*
 * Declares a node designer that overrides nothing and passes its shape and parent to
 * SymbolDesigner; its NewDrawing attribute names NewNodeDrawing.
 */
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.DeploymentDiagram
{
    [NewDrawing(typeof(NewNodeDrawing))]
    public class NodeSymbolDesigner : SymbolDesigner
    {
        public NodeSymbolDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }
    }
}
