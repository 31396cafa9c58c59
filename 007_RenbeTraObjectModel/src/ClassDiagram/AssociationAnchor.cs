using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for AssociationAnchor.
	/// </summary>
	public class AssociationAnchor : AnchorShape
	{

		public AssociationAnchor(ConnectorShape con, SymbolShape shape, int X , int Y, object parent) : base(con, shape, X, Y, parent)
		{}

		#region Properties

		/// <summary>
		/// Neither Type nor Multiplicity marks the anchor dirty when it is set.
		/// </summary>
		private ClassDiagramAnchorTypeEnum _Type;
		public ClassDiagramAnchorTypeEnum Type
		{
			get { return  _Type ;}
			set { _Type   = value;}
		}

		/// <summary>
		/// Multiplicity of this anchor.
		/// </summary>
		private int _Multiplicity;
		/// <summary>
		/// Multiplicity of this anchor.
		/// </summary>
		public int Multiplicity
		{
			get { return _Multiplicity; }
			set { _Multiplicity = value; }
		}

		#endregion
	}
}
