/*
 * Callback signature receiving the item, for undo-state notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemUndoStateHandler(ItemBase item);
}
