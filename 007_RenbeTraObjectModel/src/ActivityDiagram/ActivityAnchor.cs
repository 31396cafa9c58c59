using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Anchor shape may be need another one
	/// </summary>
	public class ActivityAnchor : AnchorShape
	{
	
		/// <summary>
		/// Differs from the base only in its type, which GetAnchorType uses to choose the XML node
		/// name.
		/// </summary>
		public ActivityAnchor(ConnectorShape con, SymbolShape shape, int X, int Y, object parent) : base(con, shape, X, Y, parent)
		{
		}
	}
}
