/*
 * Class diagram rules: every shape is allowed, any two distinct symbols may be connected, and an
 * existing same connector is never reported.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for ClassDiagramController.
	/// </summary>
	public class ClassDiagramController : ControllerBase
	{
		public ClassDiagramController(ClassDiagramModel model) : base(model) {}

		public override bool IsAllowed(Shape shape)
		{
			return true;
		}
		public override bool IsConnectionAllowed(SymbolShape fromShape, SymbolShape toShape, Type connectorType)
		{
			// This is a reference comparison, so two separate symbols with equal content still
			// count as distinct.
			if (object.ReferenceEquals(fromShape,toShape))
				return false;
			else
				return true;
		}

		public override bool IsSameConnectorExists(SymbolShape fromShape, SymbolShape toShape, Type connectorType)
		{
			return false;
		}

	}
}
