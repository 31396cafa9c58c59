/*
 * Maps a DiagramTypeEnum value to a new model, with the given diagram passed as the model's
 * parent.
 */
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.ObjectModel.ActivityDiagram;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Factory
{
    public class ModelFactory
    {
        /// <summary>
        /// Unlisted diagram types, Component and StateChart among them, return null, so callers must
        /// check the result.
        /// </summary>
        public static Model CreateModel(Diagram diagram,DiagramTypeEnum type)
        {
            // Each call builds a fresh model; nothing is cached or registered here.
            switch (type)
            {
                case DiagramTypeEnum.UseCase:
                    return new RenbeTra.ObjectModel.UseCaseDiagram.UseCaseModel(diagram);
                case DiagramTypeEnum.Class:
                    return new RenbeTra.ObjectModel.ClassDiagram.ClassDiagramModel(diagram);
                case DiagramTypeEnum.Activity:
                    return new RenbeTra.ObjectModel.ActivityDiagram.ActivityModel(diagram);
                // Collaboration diagrams get their model from the use-case namespace, and its
                // CreateController installs a CollaborationController.
                case DiagramTypeEnum.Collaboration:
                    return new RenbeTra.ObjectModel.UseCaseDiagram.CollaborationModel(diagram);
                case DiagramTypeEnum.Deployment:
                    return new RenbeTra.ObjectModel.DeploymentDiagram.DeploymentModel(diagram);
            }
            
            //should never reach this point
            return null;
        }
    }
}
