/*
 * Callback signature receiving the item, for show notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemShowHandler(ItemBase item);
	
}
