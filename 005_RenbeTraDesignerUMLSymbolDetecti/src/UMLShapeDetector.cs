using System.ComponentModel;

using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Detection;

using Microsoft.Ink;

namespace RenbeTra.Designer.UMLSymbolDetection {
    public class UMLShapeDetector : IDetectionProvider {
        private Diagram _Diagram;
        private IDetectionHost _Host;

        public UMLShapeDetector() {
        }

        public void Initialize(IDetectionHost host, Diagram diagram) {
            _Host = host;
            _Diagram = diagram;
        }

        /// <summary>
        /// A new detector is built on each call, so it carries no state between ink batches; the
        /// host and diagram come from Initialize, which must run first.
        /// </summary>
        public void Process(InkOverlay ink) {
            // DiagramDetectorFactory  creates  appropriate detector for current selected diagram  
            DiagramDetectorBase diagramDetector =
                DiagramDetectorFactory.CreateDiagramDetector(_Diagram, _Host);
            // detector detects shapes for current ink 
            // (a diagram type without a detector, collaboration, gets null)
            if (diagramDetector != null)
                diagramDetector.DetectShapes(ink);

        }
    }
}
