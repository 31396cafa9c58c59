/*
 * Callback signature receiving only the item, for detach notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemDetachHandler(ItemBase item);
}
