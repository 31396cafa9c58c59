/*
 * Top-level item holding a project's name, path and its DiagramCollection. The constructor
 * subscribes to the collection's change, add, remove and end-update events; each handler marks the
 * project dirty and raises its own change notification, so listeners on the project see diagram
 * edits. New resets the name, empties the collection and clears the dirty flag before announcing
 * "New".
 */
using System.Xml;
using RenbeTra.ObjectModel.Base;


namespace RenbeTra.ObjectModel
{
	public class Project:ItemBase
	{
		private string				_Name;
		private string				_Path;

		private DiagramCollection	_Collection;

		public DiagramCollection Diagrams
		{
			get
			{
				return _Collection;
			}
		}

		public string Path
		{
			get
			{
				return _Path;
			}
			set
			{
				_Path = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// Any assignment marks the project dirty, including the one made by FromXml while
				// loading.
				_Name   = value;
				IsDirty = true;
			}
		}
		
		public Project(string name):base(null)
		{
			_Name = name;

			_Collection = new DiagramCollection(this);
			// All four subscriptions must be made here, since each is the only path by which
			// diagram edits reach the project's dirty flag.
			_Collection.OnItemChange += new ItemChangeHandler(_Collection_OnChange);
			_Collection.OnItemCollectionAdd += new CollectionAddHandler(_Collection_OnAdd);
			_Collection.OnItemCollectionRemove += new CollectionRemoveHandler(_Collection_OnRemove);
			_Collection.OnItemEndUpdate	+= new ItemEndUpdateHandler(_Collection_OnItemEndUpdate);
		}

		public void New()
		{
			// IsDirty is cleared only after Clear, because the Name setter and any collection
			// events raised during Clear set it back to true.
			Name	= "Untitled Project"; 
			_Collection.Clear();
			IsDirty = false;
			NotifyChange("New");
		}

		/// <summary>
		/// Writes only the path and name attributes; diagrams are not written here and base.ToXml
		/// is not called.
		/// </summary>
		public override bool ToXml(XmlElement element)
		{
			element.SetAttribute("path",_Path);
			element.SetAttribute("name",_Name);
			
			return true;
		}

		public override bool FromXml(XmlElement element)
		{
			Name = element.GetAttribute("name");
			Path = element.GetAttribute("path");
			return true;
		}

		private void _Collection_OnChange(ItemBase item,string changeType)
		{
			IsDirty = true;
			// Forwards the original item and change type, unlike the add and remove handlers,
			// which pass only a fixed label.
			NotifyChange(item,changeType);
		}
		
		private void _Collection_OnAdd(CollectionBase collection,ItemBase item)
		{
			IsDirty = true;
			NotifyChange("Add");
		}

		private void _Collection_OnRemove(CollectionBase collection,ItemBase item)
		{
			IsDirty = true;
			NotifyChange("Remove");
		}

		private void _Collection_OnItemEndUpdate(ItemBase item)
		{
			IsDirty = true;
			NotifyChange(item,"Update");
		}
	}
}
