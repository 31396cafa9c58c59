/*
 * Callback signature for a collection reporting an item added to it.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void CollectionAddHandler(CollectionBase collection,ItemBase item);
}
