/*
 * Connector for class associations that stores a multiplicity and a role name for each end. Each
 * setter marks it dirty, even when the value is unchanged.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for AssociationConnector.
	/// </summary>
	public class AssociationConnector : ConnectorShape
	{
		#region Properties
		private RenbeTra.ObjectModel.Base.Multiplicity _FromMultiplicity;
		public Multiplicity FromMultiplicity 
		{
			get { return _FromMultiplicity; }
			set 
			{
				_FromMultiplicity = value;
				IsDirty=true;
			}
		}

		private RenbeTra.ObjectModel.Base.Multiplicity _ToMultiplicity;
		public Multiplicity ToMultiplicity 
		{
			get { return _ToMultiplicity; }
			set 
			{
				_ToMultiplicity = value;
				IsDirty=true;
			}
		}

		private string _FromRole;
		public string FromRole 
		{
			get { return _FromRole; }
			set 
			{
				_FromRole = value;
				IsDirty=true;
			}
		}
		private string _ToRole;
		public string ToRole 
		{
			get { return _ToRole; }
			set 
			{
				_ToRole = value;
				IsDirty=true;
			}
		}
		#endregion

		#region Overrides
		public override string Name
		{
			get { return "Association"; }
		}

		/// <summary>
		/// Whatever the source shape, the shape to create automatically is a ClassSymbol.
		/// </summary>
		public override Type AutoCreateShape(Shape from)
		{
			return typeof(ClassSymbol);
		}
		#endregion
		
		public AssociationConnector(object parent) : base(parent){}
		/// <summary>
		/// AnchorBuilder creates both anchors from this type, so every anchor built for this
		/// connector is an AssociationAnchor.
		/// </summary>
		public override Type GetAnchorType()
		{
			return typeof(AssociationAnchor);
		}
	}
}
