using System;

namespace RenbeTra.Automation.Command
{
    /// <summary>
    /// Data passed to a command; the payload is kept as a string.
    /// </summary>
    public interface ICommandData
    {
        string ID { get; set; }
        string Name { get; set; }
        DateTime Timestamp { get; set; }
        string Data { get; set; }
        int Level { get; set; }
    }
}
