/*
 * Callback signature receiving the item whose update has finished.
 */
namespace RenbeTra.ObjectModel.Base
{
	public delegate void ItemEndUpdateHandler(ItemBase item);
}
