/*
 * A request packet carrying a string as its UTF-8 body.
 */
namespace RenbeTra.Network.Framework
{
	public class TextPacket : PacketRequest
	{
		public TextPacket(BiDirectionalConnection.HttpMessage msg) : base(msg) {}
		public TextPacket(string text) : base()
		{
			Data = text;
		}
	}
}
