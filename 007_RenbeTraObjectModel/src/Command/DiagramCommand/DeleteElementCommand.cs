/*
 * Holds the data for deleting a diagram element. Execute only keeps the passed data cast to
 * ElementCommandData, and the other members read it, so Execute must come first; data of any other
 * CommandData type leaves the field null.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Command.DiagramCommand
{
    public class DeleteElementCommand 
    {
        private ElementCommandData _Data;
        
        /// <summary>
        /// Undo puts the stored shape back into its diagram's model.
        /// </summary>
        public void UnExecute()
        {
            _Data.ContainingDiagram.Model.ShapeList.Add(_Data.TheShape);
        }

        public string GetTitle ()
        {
            return "Delete " + _Data.TheShape.Name;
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
