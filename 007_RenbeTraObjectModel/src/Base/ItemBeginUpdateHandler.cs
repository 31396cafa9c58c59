/*
 * Callback signature taking the item and a name string, for begin-update notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemBeginUpdateHandler(ItemBase item,string name);
}
