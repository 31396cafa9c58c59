using System;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for Controller.
	/// </summary>
	public abstract class ControllerBase
	{
		#region Internal data
		//must be have a ref to BaseShapeCollection because the controllers need it to automatic
		//add connectors in continued working

		protected Model _Model;		// The diagram model.
		#endregion

		#region Properties

		#endregion

		/// <summary>
		/// Initialize this instance with the model
		/// </summary>
		/// <param name="model"></param>
		protected ControllerBase(Model model)
		{
			_Model = model;
		}

		#region Virtuals
		/// <summary>
		/// Decides whether the shape may be placed on this kind of diagram.
		/// </summary>
		public abstract  bool IsAllowed(Shape shape);

		/// <summary>
		/// Determines whether [is connection allowed] [the specified from shape].
		/// </summary>
		/// <param name="fromShape">From shape.</param>
		/// <param name="toShape">To shape.</param>
		/// <param name="connectorType">Type of the connector.</param>
		/// <returns>
		/// 	<c>true</c> if [is connection allowed] [the specified from shape]; otherwise, <c>false</c>.
		/// </returns>
		public abstract bool IsConnectionAllowed(SymbolShape fromShape, SymbolShape toShape, Type connectorType);

		/// <summary>
		/// Determines whether [is same connector existing] [the specified from shape].
		/// </summary>
		/// <param name="fromShape">From shape.</param>
		/// <param name="toShape">To shape.</param>
		/// <param name="connectorType">Type of the connector.</param>
		/// <returns>
		/// 	<c>true</c> if [is same connector existing] [the specified from shape]; otherwise, <c>false</c>.
		/// </returns>
		public abstract bool IsSameConnectorExists(SymbolShape fromShape, SymbolShape toShape, Type connectorType);

		#endregion
	}
}
