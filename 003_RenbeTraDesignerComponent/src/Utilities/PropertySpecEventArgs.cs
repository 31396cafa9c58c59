using System;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// The property being read or written and its value: a GetValue handler sets Value, a
	/// SetValue handler reads it.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		#region Attributes
		private PropertySpec _Property;
		private object _Value;
		#endregion Attributes

		#region Properties
		public PropertySpec Property
		{
			get { return _Property; }
		}

		public object Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		#endregion Properties

		#region Constructor
		public PropertySpecEventArgs(PropertySpec property, object value)
		{
			_Property = property;
			_Value = value;
		}
		#endregion Constructor
	}
}
