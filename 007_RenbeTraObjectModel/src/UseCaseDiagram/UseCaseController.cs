/*
 * Placement and connection rules for use-case diagrams. Every shape may be placed. A connection is
 * refused for self-links or an already connected pair, and otherwise checked against the shape
 * kinds each connector type accepts.
 */
using System;

using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class UseCaseController:ControllerBase
	{
		public UseCaseController(UseCaseModel model):base(model)
		{			
		}

		public override bool IsAllowed(Shape shape)
		{
			return true;
		}

		/// <summary>
		/// Direction matters: with ActorUseCaseConnector, actor to use case passes but use case to
		/// actor fails. Include and Extend need use cases at both ends, and any other connector
		/// type is allowed.
		/// </summary>
		public override bool IsConnectionAllowed(SymbolShape fromShape,
			SymbolShape toShape,Type connectorType)
		{
			// Rejects a shape connected to itself.
			if(fromShape == toShape)
				return false;

			else if(IsSameConnectorExists(fromShape,toShape,connectorType))
				return false;

			else if(connectorType == typeof(ActorUseCaseConnector))
			{
				if(fromShape is UseCaseSymbol && toShape is UseCaseSymbol)
					return false;
				else if(fromShape is ActorSymbol && toShape is ActorSymbol)
					return false;
				else if(fromShape is UseCaseSymbol && toShape is ActorSymbol)
					return false;
				else
					return true;
			}
			else if(connectorType == typeof(IncludeConnector))
			{
				if(fromShape is UseCaseSymbol && toShape is UseCaseSymbol)
					return true;
				else
					return false;
			}
			else if(connectorType == typeof(ExtendConnector))
			{
				if(fromShape is UseCaseSymbol && toShape is UseCaseSymbol)
					return true;
				else
					return false;
			}
			else
				return true;
		}
		
		/// <summary>
		/// Matches a connector between the pair in either direction, and connectorType is not
		/// compared, so any existing link between A and B blocks a new one of any type.
		/// </summary>
		public override bool IsSameConnectorExists(SymbolShape fromShape,SymbolShape toShape,
			Type connectorType)
		{
			foreach(Shape sh in _Model.ShapeList)
			{
				if(sh is ConnectorShape)
				{
					ConnectorShape con = (ConnectorShape)sh;

					if(con.StartAnchor.Shape == fromShape && con.EndAnchor.Shape == toShape)
						return true;

					else if(con.EndAnchor.Shape == fromShape && con.StartAnchor.Shape == toShape)
						return true;
				
				}
			}

			return false;
		}	
	}
}
