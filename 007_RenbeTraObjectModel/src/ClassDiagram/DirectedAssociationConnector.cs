using System;
using RenbeTra.ObjectModel.Base;
namespace RenbeTra.ObjectModel.ClassDiagram
{
    /// <summary>
    /// Classe per la gestione dei connettori di tipo associazione diretta
    /// nel diagramma delle classi.
    /// </summary>
    public class DirectedAssociationConnector : AssociationConnector
    {
        /// <summary>
        /// Nome del connettore
        /// </summary>
        public override string Name
        {
            // The display name that users see for this connector.
            get { return "Directed Association"; }
        }
        
        /// <summary>
        /// Crea un'istanza di DirectedAssociationConnector
        /// </summary>
        /// <param name="parent">La forma a cui il connettore appartiene</param>
        public DirectedAssociationConnector(object parent) : base(parent)
        {
        }
        
        /// <summary>
        /// Crea automaticamente la forma a cui il connettore si aggancia all'estremità.
        /// </summary>
        /// <param name="from">La forma a cui il connettore si aggancia all'altra estremità</param>
        /// <returns>Il tipo di forma da creare automaticamente</returns>
        public override Type AutoCreateShape(Shape from)
        {
            // A new class symbol is created at the free end, whatever the source shape is.
            return typeof (ClassSymbol);
        }

        /// <summary>
        /// Assegna le due ancore al connettore
        /// </summary>
        /// <param name="start">L'ancora di partenza</param>
        /// <param name="end">L'ancora di arrivo</param>
        public override void SetAnchors(AnchorShape start, AnchorShape end)
        {
            // The base call must run before the end anchor is retyped.
            base.SetAnchors(start, end);
            // The direction mark goes on the end anchor, which must be an AssociationAnchor or the
            // cast throws.
            AssociationAnchor anchor = (AssociationAnchor)end;
            anchor.Type = ClassDiagramAnchorTypeEnum.Directed;            
        }
    }
}
