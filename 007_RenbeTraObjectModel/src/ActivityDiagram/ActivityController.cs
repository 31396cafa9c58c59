using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivityController.
	/// </summary>
	public class ActivityController : ControllerBase
	{
		public ActivityController(Model model) : base(model)
		{
		}

		#region Overrides
		public override bool IsAllowed(Shape shape)
		{
			// Activity diagrams accept any shape.
			return true;
		}

		public override bool IsConnectionAllowed(SymbolShape fromShape,
			SymbolShape toShape, System.Type connectorType)
		{
			return true;
		}

		public override bool IsSameConnectorExists(SymbolShape fromShape ,
			SymbolShape toShape, System.Type connectorType)
		{
			// True only when a connector of this type already runs from the one symbol to the other.
			foreach (Shape shape in _Model.ShapeList)
			{
				ConnectorShape conn = shape as ConnectorShape;
				if (conn != null && conn.GetType() == connectorType
					&& conn.StartAnchor.Shape == fromShape && conn.EndAnchor.Shape == toShape)
					return true;
			}
			return false;
		}
		#endregion
	}
}
