/*
 * Callback signature that receives only the collection, used for clear notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void CollectionClearHandler(CollectionBase collection);
}
