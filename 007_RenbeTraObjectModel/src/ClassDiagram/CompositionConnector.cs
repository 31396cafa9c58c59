using System;
using RenbeTra.ObjectModel.Base;
namespace RenbeTra.ObjectModel.ClassDiagram
{
    /// <summary>
    /// Classe per la gestione dei connettori di tipo composizione nel diagramma delle classi.
    /// </summary>
    public class CompositionConnector : AssociationConnector
    {
        /// <summary>
        /// Crea un'istanza di CompositionConnector
        /// </summary>
        /// <param name="parent">La forma a cui il connettore appartiene</param>
        public CompositionConnector(object parent) : base(parent)
        {
        }

        /// <summary>
        /// Assegna le due ancore al connettore. 
        /// </summary>
        /// <param name="start">L'ancora di partenza</param>
        /// <param name="end">L'ancora di arrivo</param>
        public override void SetAnchors(AnchorShape start, AnchorShape end)
        {
            // The base call comes first so the anchors are attached before one of them is changed.
            base.SetAnchors(start, end);
            // The start anchor must be an AssociationAnchor or the cast throws; the composition
            // mark sits on the start end.
            AssociationAnchor anchor = (AssociationAnchor)start;
            anchor.Type = ClassDiagramAnchorTypeEnum.Composition;
        }        
    }
}
