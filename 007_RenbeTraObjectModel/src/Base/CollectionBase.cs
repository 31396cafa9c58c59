using System;
using System.Collections;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// A list of items. Also applies to all collection inside SymbolShape
	/// </summary>
	public abstract class CollectionBase : System.Collections.CollectionBase
	{
		/// <summary>
		/// Each of these events re-raises the matching event of any item added through Add, so a
		/// listener here hears every child and, through the child's own collections, every
		/// grandchild.
		/// </summary>
		public event ItemChangeHandler OnItemChange;
		public event ItemDetachHandler OnItemDetach;
		public event ItemShowHandler OnItemShow;
		public event ItemSelectHandler OnItemSelect;
		public event ItemUndoStateHandler OnItemUndo;
		public event ItemRedoStateHandler OnItemRedo;
		public event ItemBeginUpdateHandler OnItemBeginUpdate;
		public event ItemEndUpdateHandler OnItemEndUpdate;
		public event CollectionAddHandler OnItemCollectionAdd;
		public event CollectionRemoveHandler OnItemCollectionRemove;
		public event CollectionClearHandler OnItemCollectionClear;
		
		/// <summary>
		/// Fired when an item in the collection reports a change of its selection.
		/// </summary>
		public event SelectionChangeHandler OnItemCollectionSelectionChanged;

		private bool _IsDirty=false;
		/// <summary>
		/// The parent is held weakly so that a collection never keeps its owner alive; Parent
		/// returns null once the owner is collected.
		/// </summary>
		private WeakReference _Parent = null;

		/// <summary>
		/// Gets/Sets the parent of this CollectionBase. Only use weak reference to store the parent. 
		/// </summary>
		public object Parent
		{
			get
			{
				// _Parent is set in the constructor, so it is never null here, even when the
				// parent passed in was null.
				if (_Parent.IsAlive)
					return _Parent.Target;
				else
					return null;
			}
			set
			{
				_Parent = new WeakReference(value);
			}
		}
		/// <summary>
		/// Gets/sets whether the collection is updated after clicking save and the document is saved into disk
		/// </summary>
		public bool IsDirty
		{
			get { return _IsDirty; }
			set { _IsDirty = value; }
		}

		/// <summary>
		/// Creates the collection with the given parent.
		/// </summary>
		/// <param name="parent">The owner of the collection.</param>
		protected CollectionBase(object parent)
		{
			Parent = parent;
		}
		/// <summary>
		/// Adds the item, hooks its events and claims it as parent only if it has none, so an item
		/// already owned elsewhere keeps its first parent. Listeners are attached before the add
		/// event fires.
		/// </summary>
		protected virtual int Add(ItemBase item)
		{
			ListenChildItem(item);
			if (item.Parent == null)
				item.Parent = this;
			IsDirty = true;
			int index = this.List.Add(item);
			if (OnItemCollectionAdd != null)
				this.OnItemCollectionAdd(this, item);
			return index;
		}

		/// <summary>
		/// Remove the item from the list.
		/// </summary>
		/// <param name="item"></param>
		protected virtual void Remove(ItemBase item)
		{
			// Removing an item that is not in the list does nothing: no dirty flag and no remove
			// event. The item's event handlers are detached after the remove event.
			if (this.List.Contains(item))
			{
				IsDirty = true;
				this.List.Remove(item);
				if (OnItemCollectionRemove != null)
					OnItemCollectionRemove(this, item);
				UnlistenChildItem(item);
			}
		}

		/// <summary>
		/// Collects every connector attached to the symbol through an anchor, plus all anchors of
		/// those connectors, then removes them from the list with no remove events.
		/// </summary>
		private void ClearAllConnectedConnectors(SymbolShape symbol)
		{
			//Find all anchors that are connected to the this symbol
			ArrayList removeList = new ArrayList();
			foreach (ItemBase item in List)
			{
				if (item is AnchorShape)
				{
					AnchorShape anchor = (AnchorShape) item;
					if (anchor.Shape == symbol)
					{
						GetTheAnchorsConnectedToConnector(anchor.Connector, removeList);
						removeList.Add(anchor.Connector);
					}
				}
			}
			//Remove all those marked to remove symbol
			foreach (ItemBase item in removeList)
				this.List.Remove(item);

		}
		private void GetTheAnchorsConnectedToConnector(ConnectorShape connector, ArrayList removeList)
		{
			//Find all anchors that are connected to the this symbol
			
			foreach (ItemBase item in List)
			{
				if (item is AnchorShape)
				{
					AnchorShape anchor = (AnchorShape) item;
					if (anchor.Connector == connector)
						removeList.Add(anchor);
				}
			}
		}
		/// <summary>
		/// Removes from the end so that indices stay valid, and goes through Remove so that each
		/// item raises its own remove event before the single clear event.
		/// </summary>
		public void Clear()
		{
			while (this.List.Count > 0)
			{
				ItemBase item = this[this.List.Count-1];
				this.Remove(item);
			}
			if (OnItemCollectionClear != null)
				OnItemCollectionClear(this);
		}
		public bool Contains(ItemBase item) { return this.List.Contains(item); }

		protected ItemBase this[int index]
		{
			get { return (ItemBase) this.List[index]; }
			set { this.List[index] = value; }
		}
		internal ItemBase ItemAt(int index)
		{
			return this[index];
		}
		public int IndexOf(ItemBase item) { return this.List.IndexOf(item); }
		/// <summary>
		/// Appends the items from index to the end onto col's inner list, bypassing col's Add, so
		/// no events fire, no listeners are hooked and the dirty flag is not set. With Count 5 and
		/// index 2, three items are copied.
		/// </summary>
		public void CopyTo(CollectionBase col, int index)
		{
			ItemBase [] temp = new ItemBase[this.Count-index];
			InnerList.CopyTo(index, temp, 0, temp.Length);
			col.InnerList.AddRange(temp);
		}

		#region ListenToItem
		private void item_OnShow(ItemBase item)
		{
			if (OnItemShow != null)
				OnItemShow(item);
		}
		private void item_OnChange(ItemBase item, string changeType)
		{
			if (OnItemChange != null)
				OnItemChange(item, changeType);
		}
		private void item_OnDetach(ItemBase item)
		{
			if (OnItemDetach != null)
				OnItemDetach(item);
		}
		/// <summary>
		/// Calling this twice for the same item attaches every handler twice, and each event then
		/// reaches the listeners twice.
		/// </summary>
		protected void ListenChildItem(ItemBase item)
		{
			item.OnChange += new ItemChangeHandler(item_OnChange);
			item.OnDetach += new ItemDetachHandler(item_OnDetach);
			item.OnSelect += new ItemSelectHandler(item_OnSelect);
			item.OnShow +=new ItemShowHandler(item_OnShow);
			item.OnBeginUpdate +=new ItemBeginUpdateHandler(item_OnBeginUpdate);
			item.OnEndUpdate +=new ItemEndUpdateHandler(item_OnEndUpdate);
			item.OnUndoState +=new ItemUndoStateHandler(item_OnUndoState);
			item.OnRedoState +=new ItemRedoStateHandler(item_OnRedoState);
			item.OnCollectionAdd +=new CollectionAddHandler(item_OnCollectionAdd);
			item.OnCollectionClear +=new CollectionClearHandler(item_OnCollectionClear);
			item.OnCollectionRemove +=new CollectionRemoveHandler(item_OnCollectionRemove);
			item.OnSelectionChanged +=new SelectionChangeHandler(item_OnSelectionChanged);
		}
		private void UnlistenChildItem(ItemBase item)
		{
			item.OnChange -= new ItemChangeHandler(item_OnChange);
			item.OnDetach -= new ItemDetachHandler(item_OnDetach);
			item.OnSelect -= new ItemSelectHandler(item_OnSelect);
			item.OnShow -=new ItemShowHandler(item_OnShow);
			item.OnBeginUpdate -=new ItemBeginUpdateHandler(item_OnBeginUpdate);
			item.OnEndUpdate -=new ItemEndUpdateHandler(item_OnEndUpdate);
			item.OnUndoState -=new ItemUndoStateHandler(item_OnUndoState);
			item.OnRedoState -=new ItemRedoStateHandler(item_OnRedoState);
			item.OnCollectionAdd -=new CollectionAddHandler(item_OnCollectionAdd);
			item.OnCollectionClear -=new CollectionClearHandler(item_OnCollectionClear);
			item.OnCollectionRemove -=new CollectionRemoveHandler(item_OnCollectionRemove);
			item.OnSelectionChanged -=new SelectionChangeHandler(item_OnSelectionChanged);
		}
		private void item_OnSelect(ItemBase item)
		{
			if (OnItemSelect != null)
				OnItemSelect(item);
		}
		private void item_OnCollectionAdd(CollectionBase collection, ItemBase item)
		{
			if (OnItemCollectionAdd != null)
				OnItemCollectionAdd(collection, item);
		}
		private void item_OnCollectionClear(CollectionBase collection)
		{
			if (OnItemCollectionClear != null)
				OnItemCollectionClear(collection);
		}
		private void item_OnCollectionRemove(CollectionBase collection, ItemBase item)
		{
			if (OnItemCollectionRemove != null)
				OnItemCollectionRemove(collection, item);
		}
		private void item_OnSelectionChanged(CollectionBase collection, ItemBase item)
		{
			if (OnItemCollectionSelectionChanged != null)
				OnItemCollectionSelectionChanged(collection, item);
		}
		private void item_OnBeginUpdate(ItemBase item, string name)
		{
			if (OnItemBeginUpdate != null)
				OnItemBeginUpdate(item, name);
		}
		private void item_OnUndoState(ItemBase item)
		{
			if (OnItemUndo != null)
				OnItemUndo(item);
		}
		private void item_OnRedoState(ItemBase item)
		{
			if (OnItemRedo != null)
				OnItemRedo(item);
		}
		private void item_OnEndUpdate(ItemBase item)
		{
			if (OnItemEndUpdate != null)
				OnItemEndUpdate(item);
		}
		#endregion

		/// <summary>
		/// Set by CollectionEnumerator and never reset by the code here.
		/// </summary>
		internal bool IsEnumerating = false;

	}

}
