/*
 * Connector from actors to use cases: it names UseCaseSymbol both as the next likely shape and as
 * the AutoCreateShape result whatever the source, asks for UseCaseAnchor ends, and its ToXml only
 * defers to the base.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class ActorUseCaseConnector : ConnectorShape
    {
        public ActorUseCaseConnector(object parent) : base(parent)
        {
        }

        public override string Name
        {
            get { return "ActorConnector"; }
        }

        public override Type NextProbableShape()
        {
            return typeof (UseCaseSymbol);
        }

        public override Type AutoCreateShape(Shape from)
        {
            return typeof (UseCaseSymbol);
        }

        public override bool ToXml(System.Xml.XmlElement element)
        {
    
            return base.ToXml(element);
        }

        public override System.Type GetAnchorType()
        {
            return typeof (UseCaseAnchor);
        }
    }
}
