/*
 * Model for deployment diagrams; its only change to Model is that CreateController installs a
 * DeploymentController bound to this model.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.DeploymentDiagram
{
    /// <summary>
    /// Summary description for DeploymentModel.
    /// </summary>
    public class DeploymentModel : Model
    {
        public DeploymentModel(object parent) : base(parent)
        {
        }

        protected override void CreateController()
        {
            Controller=new DeploymentController(this);
        }
    }
}
