/*
 * Response packets: an empty verb makes IsResponse true, so Connection routes them to the waiting
 * sender; GenericSuccessPacket adds status 200 and reason OK.
 */
using System;

namespace RenbeTra.Network.Framework
{
	public class PacketResponse : Packet
	{
		public PacketResponse() : base() 
		{
			Verb = string.Empty;
			Version = "HTTP/1.1";
			Status = "200";
		}
		public PacketResponse(BiDirectionalConnection.HttpMessage msg) : base(msg) {}
	}

	public class GenericSuccessPacket : PacketResponse
	{
		public const string REASON = "OK";
		public const string STATUS = "200"; 
		public GenericSuccessPacket() : base()
		{
			Reason = REASON;
			Status = STATUS;
		}
		public GenericSuccessPacket(BiDirectionalConnection.HttpMessage msg) : base(msg) {}
	}

	
}
