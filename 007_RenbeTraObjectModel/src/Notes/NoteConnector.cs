using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Notes
{
    /// <summary>
    /// Note connector class. Use the <c>NoteSymbol</c> class to create a connection between a note 
    ///	and a diagram object.
    /// </summary>
    public class NoteConnector : ConnectorShape
    {

        public override string Name
        {
            get { return "Note connector"; }
        }

        public NoteConnector(object parent) : base(parent)
        {
        }
        
        /// <summary>
        /// A note is created at the free end, whatever the source shape is.
        /// </summary>
        public override Type AutoCreateShape(Shape from)
        {
            return typeof (NoteSymbol);
        }

        /// <returns>The anchor type that a connector must create</returns>
        public override Type GetAnchorType()
        {
            return typeof (NoteAnchor);
        }

    }
}
