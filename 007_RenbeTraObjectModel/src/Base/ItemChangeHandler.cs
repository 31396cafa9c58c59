/*
 * Callback signature carrying an item and a string naming the kind of change.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemChangeHandler(ItemBase item,string changeType);
}
