/*
 * Contract for a component that is loaded and later unloaded.
 */
namespace RenbeTra.Automation.Plugin
{
    public interface IPlugin
    {
        void Load();

        void Unload();
    }
}
