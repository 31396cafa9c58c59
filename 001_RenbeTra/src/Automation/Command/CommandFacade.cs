namespace RenbeTra.Automation.Command
{
	/// <summary>
	/// Summary description for CommandFacade.
	/// </summary>
	public class CommandFacade
	{
		/// <summary>
		/// Resolves the command from its full type name and runs it with the given data.
		/// </summary>
		public static void Execute(string commandName, ICommandData data)
		{
			ICommand command = CommandFactory.Make(commandName);
			command.Execute(data);
		}
	}
}
