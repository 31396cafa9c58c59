using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
	/// <summary>
	/// A document tab showing one diagram.
	/// </summary>
	public class Tab : ItemBase
	{
		private string _Name;
		private readonly Diagram _Diagram;

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		public Diagram Diagram
		{
			get { return _Diagram; }
		}

		public Tab(string name, Diagram diagram, object parent)
			: base(parent)
		{
			_Name = name;
			_Diagram = diagram;
		}
	}
}
