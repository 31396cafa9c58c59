/*
 * Contract for an action that runs with an ICommandData argument.
 */
namespace RenbeTra.Automation.Command
{
    public interface ICommand
    {
        void Execute(ICommandData data);
    }
}
