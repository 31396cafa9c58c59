/*
 * Callback signature receiving the item, for redo-state notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemRedoStateHandler(ItemBase item);
}
