namespace RenbeTra.ObjectModel.DeploymentDiagram
{
	/// <summary>
	/// Summary description for NodeSymbol.
	/// </summary>
	public class NodeSymbol : Base.SymbolShape
	{
		/// <summary>
		/// A node box in a deployment diagram.
		/// </summary>
		public NodeSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "Node"; }
		}
	}
}
