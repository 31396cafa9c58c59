using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    /// <summary>
    /// Summary description for DependencyConnector.
    /// </summary>
    public class DependencyConnector : ConnectorShape
    {
        public override string Name
        {
            get { return "Dependency"; }
        }
        
        public DependencyConnector(object parent) : base(parent)
        {
        }
        
        /// <summary>
        /// A class symbol is created at the open end, whatever shape the connector started from.
        /// </summary>
        public override Type AutoCreateShape(Shape from)
        {
            return typeof (ClassSymbol);
        }

        /// <returns>The anchor type that a connector must create</returns>
        public override Type GetAnchorType()
        {
            return typeof (DependencyAnchor);
        }
    }
}
