/*
 * Attribute that holds a Type, set by the constructor and readable or replaceable through
 * NewDrawingProvider; the connector and symbol designers use it to name their NewShapeDrawing
 * subclass.
 */
using System;

namespace RenbeTra.Designer.Component.Attributes
{
	public class NewDrawingAttribute : Attribute
	{
		#region Attributes
		private Type _NewDrawingProvider;
		#endregion Attributes

		#region Properties
		public Type NewDrawingProvider
		{
			get { return _NewDrawingProvider;}
			set { _NewDrawingProvider = value; }
		}
		#endregion Properties

		#region Constructor
		public NewDrawingAttribute(Type newDrawingProvider)
		{
			_NewDrawingProvider = newDrawingProvider;
		}
		#endregion Constructor
	}
}
