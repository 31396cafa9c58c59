/*
 * Bundles a shape with the diagram it belongs to for the element commands. The base title is set
 * once at construction as "New " plus the shape's name and is not refreshed when TheShape is
 * replaced; the commands' GetTitle methods build their own text.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Command.DiagramCommand
{
    /// <summary>
    /// Is the commandData for Element Commands
    /// </summary>
    public class ElementCommandData : CommandData
    {
        public override string ToString()
        {
            return _TheShape.Name;
        }

        private Shape _TheShape;
        public Shape TheShape
        {
            get {return _TheShape;}
            set {_TheShape=value;}
        }
        
        private Diagram _ContainingDiagram;
        public Diagram ContainingDiagram
        {
            get {return _ContainingDiagram;}
            set {_ContainingDiagram=value;}
        }
        
        public ElementCommandData(Shape theSymbol, Diagram containingDiagram) : base("New " + theSymbol.Name)
        {
            _TheShape=theSymbol;
            _ContainingDiagram=containingDiagram;
        }
    }
}
