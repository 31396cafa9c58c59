/*
 * Runs copy and then delete inside a single diagram update named "Cut". Setting Level to 2 makes
 * DeleteCommand skip its own update, so only one undo step is recorded.
 */
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands
{
	/// <summary>
	/// Summary description for CutCommand.
	/// </summary>
	public class CutCommand : ICommand
	{
		public void Execute(ICommandData data)
		{
			DiagramCommandData dcd = data as DiagramCommandData;
			data.Name = typeof(CutCommand).FullName;
			data.Level = 2;
			dcd.Diagram.BeginUpdate("Cut");
			CommandFacade.Execute(typeof(CopyCommand).FullName, dcd);
			CommandFacade.Execute(typeof(DeleteCommand).FullName, dcd);
			dcd.Diagram.EndUpdate();
		}
	}
}
