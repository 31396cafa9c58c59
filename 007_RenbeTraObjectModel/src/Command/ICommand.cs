/*
 * Command contract: a title, the data to run with, and execution.
 */
namespace RenbeTra.ObjectModel.Command
{
	public interface ICommand
	{
		string GetTitle();

		CommandData GetData();

		void Execute(CommandData data);
	}
}
