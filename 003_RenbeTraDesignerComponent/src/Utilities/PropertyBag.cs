using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// An object a PropertyGrid shows with one property per PropertySpec in Properties. The
	/// values are not stored here: reading a property raises GetValue, writing it raises SetValue.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		#region Attributes
		private string _DefaultProperty;
		private List<PropertySpec> _Properties = new List<PropertySpec>();
		#endregion Attributes

		#region Events
		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;
		#endregion Events

		#region Properties
		/// <summary>
		/// Name of the property the grid selects first.
		/// </summary>
		public string DefaultProperty
		{
			get { return _DefaultProperty; }
			set { _DefaultProperty = value; }
		}

		public List<PropertySpec> Properties
		{
			get { return _Properties; }
		}
		#endregion Properties

		#region Value events
		/// <summary>
		/// Asks the GetValue handlers for the value; without an answer it is the spec's default.
		/// </summary>
		protected virtual object OnGetValue(PropertySpec property)
		{
			PropertySpecEventArgs e = new PropertySpecEventArgs(property, property.DefaultValue);
			if (GetValue != null)
				GetValue(this, e);
			return e.Value;
		}

		protected virtual void OnSetValue(PropertySpec property, object value)
		{
			if (SetValue != null)
				SetValue(this, new PropertySpecEventArgs(property, value));
		}
		#endregion Value events

		#region ICustomTypeDescriptor Implementation
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] descriptors = new PropertyDescriptor[_Properties.Count];
			for (int i = 0; i < _Properties.Count; i++)
				descriptors[i] = new PropertySpecDescriptor(_Properties[i], this);
			return new PropertyDescriptorCollection(descriptors);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(new Attribute[0]);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return _DefaultProperty == null ? null : GetProperties().Find(_DefaultProperty, false);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}
		#endregion ICustomTypeDescriptor Implementation

		/// <summary>
		/// One spec as a grid property: its category, description and extra attributes describe
		/// it, and its value goes through the bag's GetValue and SetValue events.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertySpec _Spec;
			private PropertyBag _Bag;

			public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag)
				: base(spec.Name, BuildAttributes(spec))
			{
				_Spec = spec;
				_Bag = bag;
			}

			private static Attribute[] BuildAttributes(PropertySpec spec)
			{
				ArrayList attributes = new ArrayList();
				if (spec.Category != null)
					attributes.Add(new CategoryAttribute(spec.Category));
				if (spec.Description != null)
					attributes.Add(new DescriptionAttribute(spec.Description));
				if (spec.Attributes != null)
					attributes.AddRange(spec.Attributes);
				return (Attribute[])attributes.ToArray(typeof(Attribute));
			}

			public override Type ComponentType
			{
				get { return typeof(PropertyBag); }
			}

			public override bool IsReadOnly
			{
				get { return ReadOnlyAttribute.Yes.Equals(Attributes[typeof(ReadOnlyAttribute)]); }
			}

			public override Type PropertyType
			{
				get { return _Spec.Type; }
			}

			public override object GetValue(object component)
			{
				return _Bag.OnGetValue(_Spec);
			}

			public override void SetValue(object component, object value)
			{
				_Bag.OnSetValue(_Spec, value);
				OnValueChanged(component, EventArgs.Empty);
			}

			/// <summary>
			/// A writable property whose value differs from the spec's default can be reset to it.
			/// </summary>
			public override bool CanResetValue(object component)
			{
				return !IsReadOnly && _Spec.DefaultValue != null && !_Spec.DefaultValue.Equals(GetValue(component));
			}

			public override void ResetValue(object component)
			{
				SetValue(component, _Spec.DefaultValue);
			}

			/// <summary>
			/// True when the value differs from the default; the grid shows such values in bold.
			/// </summary>
			public override bool ShouldSerializeValue(object component)
			{
				object value = GetValue(component);
				if (_Spec.DefaultValue == null)
					return value != null;
				return !_Spec.DefaultValue.Equals(value);
			}
		}
	}
}
