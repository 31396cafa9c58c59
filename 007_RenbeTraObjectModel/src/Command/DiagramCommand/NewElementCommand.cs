/*
 * Undo step for a newly created element: Execute only keeps the passed ElementCommandData,
 * UnExecute removes that shape from its diagram model's shape list, and the title is "New " plus
 * the shape's name.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Command.DiagramCommand
{
    public class NewElementCommand : IUndoCommand
    {
        private ElementCommandData _Data;
        
        public void UnExecute()
        {
            _Data.ContainingDiagram.Model.ShapeList.Remove(_Data.TheShape);
        }

        public string GetTitle ()
        {
            return "New " + _Data.TheShape.Name;
        }

        public override string ToString()
        {
            return GetTitle();
        }

        public CommandData GetData ()
        {
            return _Data;
        }

        public void Execute (CommandData data)
        {
            _Data = data as ElementCommandData;
        }
    }
}
