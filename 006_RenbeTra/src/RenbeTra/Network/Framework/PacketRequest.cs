/*
 * Request packet kinds: PacketRequest gives a packet a POST start line so Connection treats it as
 * a request, and its subclasses add their own headers. PacketAskForIDResponse is a success reply
 * carrying a client id and name.
 */
using System;

namespace RenbeTra.Network.Framework
{
	public class PacketRequest : Packet
	{
		public const string HTTP_POST = "POST";
		public const string REQUEST_URI = "/";
		public const string REQUEST_VERSION = "HTTP/1.1";

		public PacketRequest() : base() 
		{
			Verb = HTTP_POST;
			RequestUri = REQUEST_URI;
			Version = REQUEST_VERSION;
		}
		/// <summary>
		/// This constructor form is what PacketFactory calls for received packets.
		/// </summary>
		public PacketRequest(BiDirectionalConnection.HttpMessage msg) : base(msg) {}
	}

	public class InvalidRequestPacket : PacketRequest
	{
		private const string ERROR_MESSAGE = "Error";
		/// <summary>
		/// The error text travels in an Error header.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return (string)Headers[ERROR_MESSAGE];
			}
			set
			{
				Headers[ERROR_MESSAGE] = value;
			}
		}

		public InvalidRequestPacket(string errorMessage) : base()
		{
			ErrorMessage = errorMessage;
		}
		public InvalidRequestPacket(BiDirectionalConnection.HttpMessage msg) : base(msg) {}

	}



	public class PacketAskForID : PacketRequest
	{
		public PacketAskForID() : base() {}
		public PacketAskForID(BiDirectionalConnection.HttpMessage msg) : base(msg) {}
	}
	public class PacketAskForIDResponse : GenericSuccessPacket
	{
		private const string NAME = "Name";
		public string Name
		{
			get 
			{ 
				return (string)Headers[NAME]; 
			}
			set
			{
				Headers[NAME] = value;
			}
		}

		private const string CLIENT_ID = "ClientId";
		public string ClientId
		{
			get 
			{ 
				return (string)Headers[CLIENT_ID]; 
			}
			set
			{
				Headers[CLIENT_ID] = value;
			}
		}

		public PacketAskForIDResponse(string clientID, string name) : base()
		{
			ClientId = clientID;
			Name = name;
		}
		/// <summary>
		/// Packet's copy constructor skips these headers, so they are copied here.
		/// </summary>
		public PacketAskForIDResponse(BiDirectionalConnection.HttpMessage msg) : base(msg)
		{
			ClientId = (string)msg.Headers[CLIENT_ID];
			Name = (string)msg.Headers[NAME];
		}
	}
}
