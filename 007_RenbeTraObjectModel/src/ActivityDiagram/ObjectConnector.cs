using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.Helper;
using RenbeTra.ObjectModel.Builders;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ObjectConnector.
	/// </summary>
	public class ObjectConnector: ConnectorShape
	{
		public ObjectConnector(object parent) : base(parent)
		{
		}

		#region Overrides

		public override Type AutoCreateShape(Shape from)
		{
			return typeof(ObjectSymbol);
		}

		public override string Name
		{
			get { return "Object Connector"; }
		}

		/// <summary>
		/// Gets the type of the anchor.
		/// </summary>
		/// <returns></returns>
		public override System.Type GetAnchorType()
		{
			return typeof (ActivityAnchor);
		}
		#endregion
	}
}
