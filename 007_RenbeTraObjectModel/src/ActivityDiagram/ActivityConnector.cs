using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.Helper;
using RenbeTra.ObjectModel.Builders;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivityConnector.
	/// </summary>
	public  class ActivityConnector : ConnectorShape
	{
		public ActivityConnector(object parent) : base(parent)
		{
		}

		#region Overrides
		public override Type AutoCreateShape(Shape from)
		{
			return typeof(ActivitySymbol);
		}

		public override string Name
		{
			get { return "Activity Connector"; }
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
