/*
 * Plain CollectionBase list of selected items with public Add, Remove and indexer.
 * SelectableCollectionBase listens to its add, remove and clear events.
 */
namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for SelectedItemCollection.
	/// </summary>
	public class SelectedItemCollection : RenbeTra.ObjectModel.Base.CollectionBase
	{
		public SelectedItemCollection(object parent) : base(parent) {}
		public int Add(ItemBase item)
		{ return base.Add(item); }
		public void Remove(ItemBase item) 
		{ base.Remove(item); }
		public ItemBase this[int index]
		{ 
			get{ return  base[index]; } 
			set{ base[index] = value; }
		}

	}
}
