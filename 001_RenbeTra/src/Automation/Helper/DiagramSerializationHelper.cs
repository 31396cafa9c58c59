/*
 * Keeps the diagram it is created with, so it can be owned and disposed alongside the other
 * per-diagram helpers.
 */
using RenbeTra.ObjectModel;
using System;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for DiagramSerializationHelper.
	/// </summary>
	public class DiagramSerializationHelper : IDisposable
	{
		private Diagram _Diagram;

		public DiagramSerializationHelper(Diagram diagram)
		{
			_Diagram = diagram;
		}


		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		private void BuildDiagram(string fullXml)
		{
		}
	}
}
