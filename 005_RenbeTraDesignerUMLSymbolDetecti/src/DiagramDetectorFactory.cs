using System;
using RenbeTra.ObjectModel;
using RenbeTra.Detection;

namespace RenbeTra.Designer.UMLSymbolDetection
{
    /// <summary>
    /// This class is responsible to decide which diagram is required 
    /// to be created. here this class is used to decide for which 
    /// diagram UMLSymbols will be detected.
    /// </summary>
    public class DiagramDetectorFactory
    {
        /// <summary>
        /// This method will decide to create UMLDetection symbols
        /// depending on the diagram type
        /// </summary>
        /// <param name="diagram">
        /// diagram will indicate which symbol will be detected
        /// </param>
        /// <param name="host">
        /// host will be used to draw detected symbols
        /// </param>
        /// <returns>
        /// DetectionBase object is returned.
        /// </returns>
        public static DiagramDetectorBase CreateDiagramDetector(
                                            Diagram diagram,
                                            IDetectionHost host)
        {
            // Each diagram type gets its own recognizer, so one canvas reads the same strokes
            // differently by diagram kind.
            switch (diagram.Type)
            {
                case DiagramTypeEnum.UseCase: 
                    return new UseCaseDiagramDetector(diagram, host);
                case DiagramTypeEnum.Class: 
                    return new ClassDiagramDetector(diagram, host);
                case DiagramTypeEnum.Activity: 
                    return new ActivityDiagramDetector(diagram, host);
            }
            // Any other diagram type gets null, so callers must check the result before detecting
            // on it.
            return null;
        }
    }
}
