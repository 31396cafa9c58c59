/*
 * Command that can also reverse its effect after being executed.
 */
namespace RenbeTra.ObjectModel.Command
{
	public interface IUndoCommand:ICommand
	{
		void UnExecute();
	}
}
