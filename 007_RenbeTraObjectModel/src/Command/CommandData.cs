using System;

namespace RenbeTra.ObjectModel.Command
{
    /// <summary>
    /// This class is created to save the input/output data of the command.
    /// </summary>
    public class CommandData
    {
        private Guid _UniqueID;
        private string _Title;

        public Guid UniqueId
        {
            get { return _UniqueID; }
            set { _UniqueID = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public CommandData (string title)
        {
            _Title = title;
            _UniqueID= Guid.NewGuid();
        }
    }
}
