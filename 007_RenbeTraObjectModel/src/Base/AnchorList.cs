/*
 * Typed list of AnchorShape items over CollectionBase, so each add or remove goes through the
 * base's event hookup, dirty flag and notifications.
 */
namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for AnchorList.
	/// </summary>
	public class AnchorList : CollectionBase
	{
		public AnchorList(object parent) : base(parent)
		{}
		public int Add(AnchorShape AnchorShape)
		{ return base.Add(AnchorShape); }
		public void Remove(AnchorShape AnchorShape) 
		{ base.Remove(AnchorShape); }
		public AnchorShape this[int index]
		{ get{ return (AnchorShape) base[index]; } }
	}
}
