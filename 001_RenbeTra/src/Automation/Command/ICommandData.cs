/*
 * Defines the payload each command receives, together with its serializable base class. Commands
 * set Name to their own full type name, and Data carries text such as the copied diagram XML.
 * Level marks nesting: CutCommand sets it to 2 so that DeleteCommand does not open its own update.
 */
using System;

namespace RenbeTra.Automation.Command
{
	public interface ICommandData
	{
		string ID
		{
			get;
			set;
		}

		string Name
		{
			set;
			get;
		}

		DateTime Timestamp
		{
			set;
			get;
		}

		string Data
		{
			set;
			get;
		}

		int Level
		{
			get;
			set;
		}
	}

	[Serializable]
	public abstract class CommandDataBase : ICommandData
	{
		private string _ID;
		private string _Name;
		private DateTime _Timestamp;
		private string _Data;
		private int _Level;

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public DateTime Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; }
		}

		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		/// <summary>
		/// Each instance gets a new GUID string as its ID and the local creation time; Level starts
		/// at 0, and Name and Data at null.
		/// </summary>
		public CommandDataBase()
		{
			_ID = Guid.NewGuid().ToString();
			_Timestamp = DateTime.Now;
		}


	}
}
