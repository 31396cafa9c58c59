/*
 * Command data tied to one diagram. The diagram reference is left out of serialization, so only
 * the inherited fields are serialized.
 */
using RenbeTra.ObjectModel;
using System;

namespace RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands
{
	[Serializable]
	public class DiagramCommandData : CommandDataBase
	{
		[NonSerialized]
		protected Diagram _Diagram;

		public Diagram Diagram
		{
			get { return _Diagram; }
		}

		public DiagramCommandData(Diagram diagram)
		{
			_Diagram = diagram;
		}

	}
}
