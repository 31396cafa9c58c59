/*
 * Abstract base for shape designers. It wraps a Shape, forwards its Selected state to that shape,
 * and reacts to the shape's change and select events. A change event for its own shape first runs
 * the subclass's ShapeChanged, so cached geometry is fresh. It then repaints the designer surface
 * and forwards the change type to its own listeners. A select event adds a tracker for this
 * designer on the host, and a deselect removes it. PropertyBag exposes the shape's title as a
 * single Title property.
 */
using System;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Events;
using System.Drawing;
using RenbeTra.Designer.Component.Editors;

namespace RenbeTra.Designer.Component.Designers
{
using RenbeTra.Designer.Component.Utilities;using RenbeTra.Designer.Component.Interfaces;using RenbeTra.ObjectModel.Base;
	public abstract class ShapeDesigner : ItemBase, IHostedComponent, IRenderer
	{
		private const string TITLE="Title";
		private const string CATEGORY="Appearance";
		#region Attributes
		private Shape _Shape;
		private bool _Highlight;
		private IDesignerHost _Host;
		PropertyBag _PropertyBag;
		#endregion Attributes 

		#region Properties

		public Shape Shape
		{
			get { return _Shape;}
			set { _Shape = value; }
		}

		public bool Highlight
		{
			get { return _Highlight;}
			set { _Highlight = value; }
		}

		#endregion Properties 
		
		#region Constructor
		public ShapeDesigner(Shape shape, object parent):base(parent)
		{
			Shape=shape;
			BindToShape();
			// CreatePropertyBag is virtual and runs from this constructor. An override therefore
			// runs before the subclass's constructor body and sees that subclass's fields unset.
			CreatePropertyBag();
		}
		#endregion Constructor

		#region IRenderer Interface
		public IDesignerHost Host
		{
			get 
			{
				return _Host;
			}
			set
			{
				_Host = value;
				// The setter repaints at once through the new host, so it must not be given null.
				Invalidate(RenderingSurfaceEnum.DesignerSurface);
			}
		}
		#endregion IRenderer Interface
		
		#region Selected implementation
		public override bool Selected
		{
			get
			{
				return Shape.Selected;
			}
			set
			{
				Shape.Selected = value;
			}
		}

		private void BindToShape()
		{
			Shape.OnChange += new ItemChangeHandler(_Shape_OnChange);
			Shape.OnSelect += new ItemSelectHandler(_Shape_OnSelect);
		}

		public virtual void Invalidate(RenderingSurfaceEnum surface)
		{
			_Host.Invalidate(surface);
		}

		private void _Shape_OnChange(ItemBase item, string changeType)
		{
			// Events whose item is some other object are ignored.
			if(item == _Shape)
			{
				ShapeChanged(changeType);
				Invalidate(RenderingSurfaceEnum.DesignerSurface);
				NotifyChange(changeType);
			}
		}

		private void _Shape_OnSelect(ItemBase item)
		{
			// Reads Shape.Selected rather than the event argument to decide between adding and
			// removing the tracker.
			if(Shape.Selected)
				_Host.Trackers.Add(_Host.Trackers.New(this));
			else
				_Host.Trackers.RemoveFor(this);
		}
		#endregion Selected implement

		protected abstract void ShapeChanged(string changeType);

		#region Drawing methods
		public abstract bool HitTest(Point position);

		public abstract void Render(Graphics g);
		#endregion Drawing methods

		#region Designer/Component methods
		protected virtual void CreatePropertyBag()
		{
			PropertyBag bag = new PropertyBag();
			
			bag.DefaultProperty = TITLE ;
			
			// The spec's default value is the title at creation time. Later reads go through
			// propBag_GetValue, which returns the current title.
			PropertySpec titlePropSpec = new PropertySpec(TITLE, typeof(string), CATEGORY,"Title of the actor",Shape.Title);
			bag.Properties.Add(titlePropSpec);
			bag.GetValue += new PropertySpecEventHandler(propBag_GetValue) ;
			bag.SetValue += new PropertySpecEventHandler(propBag_SetValue) ;

			_PropertyBag = bag;

		}

		public PropertyBag PropertyBag 
		{
			get { return _PropertyBag ;}
		}
		
		protected virtual void propBag_GetValue(object sender, PropertySpecEventArgs e)
		{
			if (TITLE == e.Property.Name )
  		          e.Value = Shape.Title ;
		}

		protected virtual void propBag_SetValue(object sender, PropertySpecEventArgs e)
		{
			if (TITLE == e.Property.Name )
			{
				// A blank or whitespace-only title is ignored, but listeners are still notified
				// with TITLE. A title taken is recorded on the model, as an editor's is.
				string aux = (string) e.Value ;
				if(aux.Trim().Length>0)
				{
					_Host.CurrentModel.BeginUpdate(TITLE);
					Shape.Title = aux ;
					_Host.CurrentModel.EndUpdate();
				}
				Shape.NotifyChange(TITLE);
			}
		}

		public virtual IShapeEditor CreateEditor()
		{
			// Returns null unless a subclass overrides it. The anchor, connector and symbol
			// designers return an EditorBase.
			return null;
		}

		#endregion Designer/Component methods
		
		
	}
}
