/*
 * Callback signature receiving the item that was selected.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemSelectHandler(ItemBase item);
}
