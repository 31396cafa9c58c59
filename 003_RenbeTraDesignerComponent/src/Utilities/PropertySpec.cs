using System;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// Describes one property a PropertyBag shows: its name, type, category, description and
	/// default value, plus any attributes for the grid (e.g. ReadOnly, Editor, TypeConverter).
	/// </summary>
	public class PropertySpec
	{
		#region Attributes
		private string _Name;
		private Type _Type;
		private string _Category;
		private string _Description;
		private object _DefaultValue;
		private Attribute[] _Attributes;
		#endregion Attributes

		#region Properties
		public string Name
		{
			get { return _Name; }
		}

		public Type Type
		{
			get { return _Type; }
		}

		public string Category
		{
			get { return _Category; }
		}

		public string Description
		{
			get { return _Description; }
		}

		public object DefaultValue
		{
			get { return _DefaultValue; }
		}

		public Attribute[] Attributes
		{
			get { return _Attributes; }
			set { _Attributes = value; }
		}
		#endregion Properties

		#region Constructor
		public PropertySpec(string name, Type type, string category, string description, object defaultValue)
		{
			_Name = name;
			_Type = type;
			_Category = category;
			_Description = description;
			_DefaultValue = defaultValue;
		}
		#endregion Constructor
	}
}
