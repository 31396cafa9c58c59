/*
 * Common base for diagram items: it keeps visible, enabled, selected and dirty flags, a weak link
 * to its parent and a stack of State snapshots, and it raises change, select, show, detach,
 * undo/redo and update events. ListenChildItem and ListenCollection let a parent subscribe to a
 * child item or collection and re-raise that child's events as its own, passing the original item
 * along, so one listener at the top sees events from everything below. ToXml and FromXml save and
 * restore the visible, selected and enabled flags; IsDirty is not saved.
 */
using System;
using System.Collections;
using System.Xml;
using RenbeTra.ObjectModel.State;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for ItemBase.
	/// </summary>
	public abstract class ItemBase : IXml, IDisposable
	{
		#region Event and delegate

		//Notification
		public const string NOTIFICATION_PROPERTY_CHANGE ="Property Change";
		public virtual event ItemBeginUpdateHandler OnBeginUpdate;
		public virtual event ItemEndUpdateHandler OnEndUpdate;
		public virtual event ItemUndoStateHandler OnUndoState;
		public virtual event ItemRedoStateHandler OnRedoState;
		public virtual event ItemSelectHandler OnSelect;
		public virtual event ItemChangeHandler OnChange;
		public virtual event ItemDetachHandler OnDetach;
		public virtual event ItemShowHandler OnShow;

		#endregion

		#region Internal Data
		private bool _Selected = false;
		private bool _IsDirty =false;
		/// <summary>
		/// A weak reference, so holding an item does not keep its parent alive; Parent reads null
		/// once the target has been collected.
		/// </summary>
		private System.WeakReference _Parent =null;
		private bool _Visible =true;
		private bool _Enabled =true;
		/// <summary>
		/// Stack of State snapshots used by StoreState, RestoreState and LastState, with the newest
		/// on top.
		/// </summary>
		public Stack States = new Stack();
		#endregion

		#region Properties

		public bool Visible
		{
			get { return( _Visible); }
			set 
			{
				// Only a real change acts, and only turning the item visible raises OnShow through
				// Show; hiding it raises no event.
				if (_Visible != value)
				{
					_Visible = value;
					if (value) Show();
				}
			}
		}

		public bool Enabled
		{
			get	{return _Enabled;}
			set	{_Enabled = value;}
		}
		
		public object Parent
		{
			get { if (_Parent.IsAlive) return _Parent.Target; else return null;}
			set { _Parent = new WeakReference(value);}
		}	

		public virtual bool IsDirty
		{
			get	{return _IsDirty;}
			set { _IsDirty = value;}
		}

		public virtual bool Selected
		{
			get	{return _Selected;	}
			set	
			{
				bool oldSelected = _Selected;
				_Selected = value;

				// OnSelect fires only when the value actually changes, so assigning the same value
				// again is silent.
				if (_Selected != oldSelected)	NotifySelect();
			} 
		}
	
		#endregion

		/// <summary>
		/// Initialize this instance with the supservient container that onws this.
		/// </summary>
		/// <param name="parent"></param>
		protected ItemBase(object parent)
		{
			Parent = parent;		// Initial parentage.
		}


		#region Virtual Methods
		/// <summary>
		/// Shows this instance.
		/// </summary>
		public virtual void Show()
		{
			// Show raises OnShow even when the item was already visible.
			if (! _Visible) _Visible = true;

			NotifyShow(this);
		}

		/// <summary>
		/// Disposes of this instance.
		/// </summary>
		public virtual void Dispose()
		{
			// Disposal only raises OnDetach so listeners can drop the item; nothing else is
			// released here.
			NotifyDetach();
		}
		#endregion


		#region Notification handlers

		/// <summary>
		/// Notifies the select.
		/// </summary>
		/// <param name="item">The item.</param>
		protected virtual void NotifySelect(ItemBase item)
		{
			if(OnSelect != null)
				OnSelect(item);
		}

		public virtual void NotifySelect()
		{
			NotifySelect(this);
		}

		/// <summary>
		/// Notifies the change.
		/// </summary>
		/// <param name="changeType">Type of the change.</param>
		public virtual void NotifyChange(string changeType)
		{
			NotifyChange(this, changeType);
		}

		/// <summary>
		/// Notifies the change.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="changeType">Type of the change.</param>
		protected virtual void NotifyChange(ItemBase item, string changeType)
		{
			if(OnChange != null)
				OnChange(item, changeType);
		}
		public virtual void NotifyDetach()
		{
			NotifyDetach(this);
		}
		/// <summary>
		/// Notifies the detach.
		/// </summary>
		/// <param name="item">The item.</param>
		protected virtual void NotifyDetach(ItemBase item)
		{
			if(OnDetach != null)
				OnDetach(item);
		}

		/// <summary>
		/// Notifies the show event.
		/// </summary>
		protected virtual void NotifyShow()
		{
			NotifyShow(this);
		}

		/// <summary>
		/// Notifies the show.
		/// </summary>
		/// <param name="item">The item.</param>
		protected virtual void NotifyShow(ItemBase item)
		{
			if(OnShow != null)
				OnShow(item);
		}

		#endregion

		#region Collection events

		public event CollectionAddHandler OnCollectionAdd;
		public event CollectionRemoveHandler OnCollectionRemove;
		public event CollectionClearHandler OnCollectionClear;
		public event SelectionChangeHandler OnSelectionChanged;

		/// <summary>
		/// Subscribes this item to a collection's events and re-raises each one from this item with
		/// the original item attached, so events climb through nested collections and items to a
		/// single top-level listener.
		/// </summary>
		protected void ListenCollection(CollectionBase collection)
		{
			collection.OnItemCollectionAdd += new CollectionAddHandler(collection_OnAdd);
			collection.OnItemChange += new ItemChangeHandler(collection_OnChange);
			collection.OnItemCollectionClear += new CollectionClearHandler(collection_OnClear);
			collection.OnItemDetach += new ItemDetachHandler(collection_OnDetach);
			collection.OnItemCollectionRemove += new CollectionRemoveHandler(collection_OnRemove);
			collection.OnItemShow += new ItemShowHandler(collection_OnShow);
			collection.OnItemCollectionSelectionChanged += new SelectionChangeHandler(collection_OnSelectionChanged);
			// Begin-update events from the collection go to item_OnRecordState, which re-raises
			// them as OnBeginUpdate along with the name.
			collection.OnItemBeginUpdate += new ItemBeginUpdateHandler(item_OnRecordState);
			collection.OnItemEndUpdate += new ItemEndUpdateHandler(item_OnEndUpdate);
		}

		protected void ListenCollection(SelectableCollectionBase collection)
		{
			ListenCollection((CollectionBase)collection);
			// The selectable overload also subscribes the collection's own OnSelectionChanged and
			// relays it through the same handler as its item selection event.
			collection.OnSelectionChanged += new SelectionChangeHandler(collection_OnSelectionChanged);
		}

		private void collection_OnAdd(CollectionBase collection, ItemBase item)
		{
			if(OnCollectionAdd != null)
				OnCollectionAdd(collection, item);
		}

		/// <summary>
		/// Unlike item_OnChange, this handler raises OnChange directly, so an override of
		/// NotifyChange(ItemBase, string) does not see changes that come from collections.
		/// </summary>
		private void collection_OnChange(ItemBase item, string changeType)
		{
			if(OnChange != null)
				OnChange(item, changeType);
		}

		private void collection_OnClear(CollectionBase collection)
		{
			if(OnCollectionClear != null)
				OnCollectionClear(collection);
		}

		private void collection_OnDetach(ItemBase item)
		{
			if(OnDetach != null)
				OnDetach(item);
		}

		private void collection_OnRemove(CollectionBase collection, ItemBase item)
		{
			if(OnCollectionRemove != null)
				OnCollectionRemove(collection, item);
		}

		private void collection_OnShow(ItemBase item)
		{
			if(OnShow != null)
				OnShow(item);
		}

		private void collection_OnSelectionChanged(CollectionBase collection, ItemBase item)
		{
			if(OnSelectionChanged != null)
				OnSelectionChanged(collection, item);
		}
		#endregion

		#region Child item events
		/// <summary>
		/// Hooks a single child item. Change, detach, select and show pass through the virtual
		/// Notify methods, while undo, redo, update and collection events are raised directly.
		/// </summary>
		protected void ListenChildItem(ItemBase item)
		{
			item.OnChange += new ItemChangeHandler(item_OnChange);
			item.OnDetach += new ItemDetachHandler(item_OnDetach);
			item.OnSelect += new ItemSelectHandler(item_OnSelect);
			item.OnShow += new ItemShowHandler(item_OnShow);
			item.OnUndoState += new ItemUndoStateHandler(item_OnUndoState);
			item.OnRedoState += new ItemRedoStateHandler(item_OnRedoState);
			item.OnBeginUpdate += new ItemBeginUpdateHandler(item_OnRecordState);
			item.OnEndUpdate += new ItemEndUpdateHandler(item_OnEndUpdate);
			item.OnCollectionAdd += new CollectionAddHandler(collection_OnAdd);
			item.OnCollectionClear += new CollectionClearHandler(collection_OnClear);
			item.OnCollectionRemove += new CollectionRemoveHandler(collection_OnRemove);
			item.OnSelectionChanged += new SelectionChangeHandler(collection_OnSelectionChanged);
		}

		private void item_OnChange(ItemBase item, string changeType)
		{
			NotifyChange(item, changeType);
		}

		private void item_OnDetach(ItemBase item)
		{
			NotifyDetach(item);
		}

		private void item_OnSelect(ItemBase item)
		{
			NotifySelect(item);
		}

		private void item_OnShow(ItemBase item)
		{
			NotifyShow(item);
		}

		#endregion

		#region IO

		public virtual bool ToXml(XmlElement element)
		{
			// The three flags are written as "True"/"False" text inside a general child node,
			// which FromXml reads back with Convert.ToBoolean.
			XmlElement generalElement = RenbeTra.ObjectModel.Helper.NodeHelper.CreateGeneralNode(element);

			// Save visible state
			RenbeTra.ObjectModel.Helper.NodeHelper.AddTextElement( generalElement.OwnerDocument, generalElement, "visible", Visible.ToString());
			// Save Selection state
			RenbeTra.ObjectModel.Helper.NodeHelper.AddTextElement( generalElement.OwnerDocument, generalElement, "selected", Selected.ToString());
			// Save enabled state
			RenbeTra.ObjectModel.Helper.NodeHelper.AddTextElement( generalElement.OwnerDocument, generalElement, "enabled", Enabled.ToString());
			element.AppendChild( generalElement );

			return true;
		}

		public virtual bool FromXml(XmlElement element)
		{
			XmlElement generalElement = RenbeTra.ObjectModel.Helper.NodeHelper.GetGeneralNode(element);

			// Restoring goes through the property setters, so loading Visible true onto a hidden
			// item raises OnShow, and a changed Selected value raises OnSelect.
			Visible = Convert.ToBoolean(RenbeTra.ObjectModel.Helper.NodeHelper.GetTextElement(generalElement, "visible").InnerText);
			Enabled = Convert.ToBoolean(RenbeTra.ObjectModel.Helper.NodeHelper.GetTextElement(generalElement, "enabled").InnerText);
			Selected = Convert.ToBoolean(RenbeTra.ObjectModel.Helper.NodeHelper.GetTextElement(generalElement, "selected").InnerText);

			return true;
		}
		#endregion

		#region Undo manager & Command pattern support


		/// <summary>
		/// Undo and Redo change nothing themselves; they only raise events for listeners up the
		/// chain to act on.
		/// </summary>
		public virtual void Undo()
		{
			if (OnUndoState != null)
				OnUndoState(this);
		}

		public virtual void Redo()
		{
			if (OnRedoState != null)
				OnRedoState(this);
		}

		/// <summary>
		/// The update name travels only with the begin event; the end event carries just the item.
		/// </summary>
		public virtual void BeginUpdate(string name)
		{
			if (OnBeginUpdate != null)
				OnBeginUpdate(this, name);
		}

		public virtual void EndUpdate()
		{
			if (OnEndUpdate != null)
				OnEndUpdate(this);
		}
		#endregion


		#region State handlers
		/// <summary>
		/// Stores the state.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="id">The id.</param>
		/// <returns></returns>
		public virtual RenbeTra.ObjectModel.State.State StoreState(string name, int id)
		{
			// Pushes a new State built from name and id, and returns the same object that
			// RestoreState will later pop.
			RenbeTra.ObjectModel.State.State state = new RenbeTra.ObjectModel.State.State(name, id);
			States.Push(state);
			return state;
		}

		/// <summary>
		/// Restores the state.
		/// </summary>
		/// <returns></returns>
		public virtual RenbeTra.ObjectModel.State.State RestoreState()
		{
			// Stack.Pop throws InvalidOperationException on an empty stack, so each RestoreState
			// needs an earlier StoreState; an entry that is not a State comes back as null from
			// the as cast.
			RenbeTra.ObjectModel.State.State state = States.Pop() as RenbeTra.ObjectModel.State.State;
			return state;
		}

		/// <summary>
		/// Lasts the state.
		/// </summary>
		/// <returns></returns>
		public virtual RenbeTra.ObjectModel.State.State LastState()
		{
			// Works like RestoreState but leaves the entry on the stack; Peek also throws when the
			// stack is empty.
			RenbeTra.ObjectModel.State.State state = States.Peek() as RenbeTra.ObjectModel.State.State;
			return state;
		}
		#endregion

		#region Child item state handlers
		private void item_OnUndoState(ItemBase item)
		{
			if(OnUndoState != null)
				OnUndoState(item);
		}

		private void item_OnRedoState(ItemBase item)
		{
			if(OnRedoState != null)
				OnRedoState(item);
		}

		private void item_OnRecordState(ItemBase item, string name)
		{
			if (OnBeginUpdate != null)
				OnBeginUpdate(item, name);
		}

		private void item_OnEndUpdate(ItemBase item)
		{
			if(OnEndUpdate != null)
				OnEndUpdate(item);
		}
		#endregion
	}
}
