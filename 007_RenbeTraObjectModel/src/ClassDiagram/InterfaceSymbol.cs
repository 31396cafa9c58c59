using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class InterfaceSymbol : RectangleShape
    {
        public override string Name
        {
            get { return "Interface"; }
        }

        public MethodCollection   Methods;
        public PropertyCollection Properties;
        
        /// <summary>
        /// Both collections get the symbol's parent and not the symbol itself as their owner.
        /// </summary>
        public InterfaceSymbol(object parent) : base(parent)
        {
            Methods=new MethodCollection(parent);
            Properties=new PropertyCollection(parent);
        }
    }
}
