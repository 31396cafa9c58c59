/*
 * Adds selection tracking to CollectionBase. It hooks each added item's select event, mirrors
 * selected items into SelectedItems and keeps one current item in _Selected. An item's select
 * event reaches item_OnSelect, which adds to or clears SelectedItems. That collection's add, clear
 * and remove events then set _Selected and raise OnSelectionChanged. In multi-select mode the most
 * recently added item becomes current, while single-select goes through the Selected setter, which
 * clears SelectedItems before adding.
 */
using System;
using System.Collections;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for SelectableCollectionBase.
	/// </summary>
	public abstract class SelectableCollectionBase : CollectionBase
	{
		public event SelectionChangeHandler OnSelectionChanged;
		public void NotifySelectionChanged(ItemBase selectedItem)
		{
			if (OnSelectionChanged != null)
				OnSelectionChanged(this, selectedItem);
		}

		/// <summary>
		/// Gets/Sets the selected item
		/// </summary>
		public ItemBase Selected
		{
			get
			{
				return _Selected;
			}
			set
			{
				// Assigning the current item again does nothing. For a new item, SelectedItems is
				// cleared (notifying null) and refilled with it, whose add event already sets
				// _Selected before the item's own flag is raised.
				if (value != _Selected)//Changed
				{
					if (value == null)
						SelectedItems.Clear();
					else
					{
						if (!SelectedItems.Contains(value))
						{
							SelectedItems.Clear();
							SelectedItems.Add(value);
						}
						if (!value.Selected)
							value.Selected = true;
					}
					_Selected = value;
				}
			}
		}
		
		/// <summary>
		/// This handler drives the selection. The base Add separately hooks the item's events for
		/// forwarding.
		/// </summary>
		protected override int Add(ItemBase item)
		{
			item.OnSelect +=new ItemSelectHandler(item_OnSelect);
			return base.Add (item);
		}

		/// <summary>
		/// Contains is checked before the base removes the item, so the handler is detached only
		/// from items that were in the list.
		/// </summary>
		protected override void Remove(ItemBase item)
		{
			bool contained = Contains(item);
			base.Remove (item);
			if (contained)
				item.OnSelect -=new ItemSelectHandler(item_OnSelect);
		}

		private void item_OnSelect(ItemBase item)
		{
			// Only items owned by this collection change its selection. The base Add sets Parent
			// to this only when the item had none.
			if (item.Parent != this)
				return;
			// In multi-select mode a selected item is added once, with the Contains check skipping
			// duplicates, and a deselected one is removed.
			if (MultiSelect)
			{
				if (item.Selected)
				{
					if (!SelectedItems.Contains(item))
						SelectedItems.Add(item);
				}
				else
					SelectedItems.Remove(item);
			}
			else
			{
				// In single-select mode a deselect clears the selection only when the item is
				// among the selected ones.
				if (item.Selected)
					Selected  = item;
				else
					if (SelectedItems.Contains(item))
					SelectedItems.Clear();
			}
		}

		public void Clear()
		{
			// Clear hides rather than overrides the base method, so a call through a
			// CollectionBase reference skips resetting the selection here.
			Selected  = null;
			base.Clear();
		}

		private bool _MultiSelect=true;
		public bool MultiSelect
		{
			get { return _MultiSelect; }
			set { _MultiSelect = value; }
		}

		protected SelectableCollectionBase(bool multiSelect, object parent) : base(parent)
		{
			MultiSelect = multiSelect;
			// SelectedItems and its event hooks are set up in the constructor, before any item can
			// be added or selected.
			SelectedItems = new SelectedItemCollection(this);
			SelectedItems.OnItemCollectionAdd+=new CollectionAddHandler(SelectedItems_OnAdd);
			SelectedItems.OnItemCollectionClear+=new CollectionClearHandler(SelectedItems_OnClear);
			SelectedItems.OnItemCollectionRemove+=new CollectionRemoveHandler(SelectedItems_OnRemove);
		}

		public readonly SelectedItemCollection SelectedItems;
		private ItemBase _Selected;

		private void SelectedItems_OnAdd(CollectionBase collection, ItemBase item)
		{
			if (collection == SelectedItems)
			{
				_Selected = item;
				NotifySelectionChanged(item);
			}
		}

		private void SelectedItems_OnClear(CollectionBase collection)
		{
			if (collection == SelectedItems)
			{
				_Selected = null;
				NotifySelectionChanged(null);
			}
		}

		private void SelectedItems_OnRemove(CollectionBase collection, ItemBase item)
		{
			if (collection == SelectedItems)
			{
				
					// Removal clears the item's flag. If the current item left, multi-select falls
					// back to the last remaining one: with A, B, C selected and C removed, B
					// becomes current.
					if (item.Selected)
					{
						item.Selected = false;
						NotifySelectionChanged(item);
					}

					if (Selected == item)
						if (MultiSelect)
						{
							if (SelectedItems.Count > 0)
								_Selected = SelectedItems[SelectedItems.Count - 1];
							else
								_Selected = null;
							NotifySelectionChanged(_Selected);
						}
						else
						{
							_Selected = null;
							NotifySelectionChanged(item);
						}
			}
		}
	}
}
