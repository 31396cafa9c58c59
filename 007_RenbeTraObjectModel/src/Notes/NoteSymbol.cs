using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Notes
{
    /// <summary>
    /// Note class. Use this to add a note to a diagram, and to add Text to the diagram.
    /// <seealso cref="NoteConnector"/>
    /// </summary>
    public class NoteSymbol : RectangleShape
    {
        /// <summary>
        /// Shows a free-text note box that NoteConnector links to.
        /// </summary>
        public NoteSymbol(object parent) : base(parent)
        {
        }
    }
}
