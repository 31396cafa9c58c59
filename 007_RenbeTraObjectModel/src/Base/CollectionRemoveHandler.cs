/*
 * Callback signature receiving a collection and the item removed from it.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void CollectionRemoveHandler(CollectionBase collection,ItemBase item);
}
