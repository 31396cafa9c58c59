/*
 * Model for collaboration diagrams; CreateController binds a CollaborationController to it and
 * nothing else differs from Model.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class CollaborationModel : Model
    {
        public CollaborationModel(object parent) : base(parent)
        {
        }

        protected override void CreateController()
        {
            Controller=new CollaborationController(this);
        }
    }
}
