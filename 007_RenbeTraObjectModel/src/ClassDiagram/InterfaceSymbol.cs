/*
 * A rectangle shape that carries method and property collections; they are written after the base
 * shape's XML and read back after the base data in the same order.
 */
using System.Xml;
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
        
        public InterfaceSymbol(object parent) : base(parent)
        {
            // Both collections get the symbol's own parent as their parent, not the symbol itself.
            Methods=new MethodCollection(parent);
            Properties=new PropertyCollection(parent);
        }

        /// <summary>
        /// The members are saved and loaded as a class's are.
        /// </summary>
        public override bool ToXml(XmlElement element)
        {
            // The base call's result is ignored; only the members step decides the return value.
            base.ToXml(element);
            return ClassSymbol.MembersToXml(element, Methods, Properties);
        }

        public override bool FromXml(XmlElement element)
        {
            base.FromXml(element);
            return ClassSymbol.MembersFromXml(element, Methods, Properties);
        }
    }
}
