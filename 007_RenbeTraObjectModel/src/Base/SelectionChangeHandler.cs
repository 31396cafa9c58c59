/*
 * Callback signature receiving a collection and the item now selected in it.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void SelectionChangeHandler(CollectionBase collection,ItemBase item);
}
