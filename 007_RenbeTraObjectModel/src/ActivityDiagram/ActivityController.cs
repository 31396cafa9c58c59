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
			// Always true, so every pair of symbols reports that the connector already exists.
			return true;
		}
		#endregion
	}
}
