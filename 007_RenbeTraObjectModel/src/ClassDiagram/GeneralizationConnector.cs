using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    /// <summary>
    /// A Connector for generalization relationship
    /// </summary>
    public class GeneralizationConnector : ConnectorShape
    {
        public override string Name
        {
            get { return "Generalization"; }
        }

        //Ctor
        public GeneralizationConnector(object parent) : base(parent)
        {
        }

        /// <summary>
        ///  Type of shape being created when from is null 
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        public override Type AutoCreateShape(Shape from) 
        {
            // The from argument is ignored, and a class symbol is always created.
            return typeof (ClassSymbol);
        }

        /// <summary>
        /// The anchor type that a connector must create
        /// </summary>
        /// <returns></returns>
        public override Type GetAnchorType()
        {
            return typeof (GeneralizationAnchor);
        }
    }
}
