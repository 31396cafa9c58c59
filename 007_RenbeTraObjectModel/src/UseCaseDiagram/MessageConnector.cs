/*
 * Connector for messages between collaboration objects: it names CollaborationObjectSymbol as both
 * the next likely shape and the AutoCreateShape result, asks for ObjectAnchor ends, reports
 * "MessageConnector" as its name, and its ToXml only calls the base.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class MessageConnector : ConnectorShape
    {
        public MessageConnector(object parent) : base(parent)
        {
        }

        public override string Name
        {
            get { return "MessageConnector"; }
        }


        public override Type NextProbableShape()
        {
            return typeof (ActivityDiagram.CollaborationObjectSymbol);
        }

        public override Type AutoCreateShape(Shape from)
        {
            return typeof (ActivityDiagram.CollaborationObjectSymbol);
        }

        public override bool ToXml(System.Xml.XmlElement element)
        {
            return base.ToXml(element);
        }

        public override System.Type GetAnchorType()
        {
            return typeof (ObjectAnchor);
        }
    }
}
