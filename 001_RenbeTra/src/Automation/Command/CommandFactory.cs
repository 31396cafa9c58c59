/*
 * Makes a new command by resolving the given type name with Type.GetType and calling its
 * parameterless constructor.
 */
using System;

namespace RenbeTra.Automation.Command
{
	/// <summary>
	/// Summary description for CommandFactory.
	/// </summary>
	public class CommandFactory
	{
		public static ICommand Make(string commandType)
		{
			Type type = Type.GetType(commandType);
			ICommand command = (ICommand)Activator.CreateInstance(type);
			return command;
		}
	}
}
