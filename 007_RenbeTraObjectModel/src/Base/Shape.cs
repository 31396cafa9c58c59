using System;
using System.Xml;
using RenbeTra.ObjectModel.Helper;


namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for ShapeBase.
	/// </summary>
	public abstract class Shape : ItemBase
	{
		#region Internal data
		private string _ID;
		private string _Title;
		private int _X;
		private int _Y;
		#endregion

		#region Properties

		public abstract string Name{get;}

		/// <summary>
		/// Initialize this instance with the object that will contain this.
		/// </summary>
		/// <param name="parent"></param>
		protected Shape( object parent ) : base(parent)
		{
			// A new GUID for every shape; FromXml replaces it so that connectors can find saved
			// shapes by ID.
			_ID = System.Guid.NewGuid().ToString("D");;
			_Title =	"Untitled";
		}

		public virtual int X
		{
			get { return _X; }
			set 
			{
				_X = value;
				// Any coordinate or title change marks the shape dirty, even when the value is the
				// same.
				IsDirty = true;
			}
		}

		public virtual int Y
		{
			get { return _Y; }
			set 
			{
				_Y = value;
				IsDirty = true;
			}
		}

		public virtual string Title
		{
			get { return _Title; }
			set 
			{
				_Title = value;
				IsDirty = true;
			}
		}
		public string ID
		{
			get	{return _ID;}
			set	{_ID = value;}
		}
		#endregion

		#region Virtuals

		/// <summary>
		/// Null means no follow-on shape is suggested.
		/// </summary>
		public virtual Type NextProbableShape()
		{
			return null;
		}

		/// <summary>
		/// Get the parent as a ShapeList
		/// The Parent property type is object, so safely access the parent object as ShapeList
		/// </summary>
		protected ShapeList BaseList
		{
			get 
			{ 
				// Null when the parent is not a ShapeList, for example when the parent is a model
				// or an anchor list.
				if (Parent is ShapeList) 
					return (ShapeList)Parent; 
				else 
					return null;
			}
		}
		#endregion


		public override bool ToXml(XmlElement element)
		{
			// Attributes are written before the base adds the general node, and FromXml reads them
			// in the same form.
			element.SetAttribute("id", _ID);
			element.SetAttribute("title", Title);
			element.SetAttribute("x", X.ToString());
			element.SetAttribute("y", Y.ToString());

			return base.ToXml(element);
		}

		public override bool FromXml(XmlElement element)
		{
			base.FromXml(element);
			_ID = element.GetAttribute("id");
			_Title = element.GetAttribute("title");
			// X and Y go through the setters, so a freshly loaded shape is marked dirty.
			X = Convert.ToInt32(element.GetAttribute("x"));
			Y = Convert.ToInt32(element.GetAttribute("y"));

			return true;
		}
	}
}
