/*
 * Base packet: SourceID, PacketType and Timestamp are stored as headers so they travel with the
 * message, and Data views the body as UTF-8 text. A new packet records its own runtime type, which
 * PacketFactory reads on the other side to rebuild the same subclass.
 */
using System;
using System.Text;

namespace RenbeTra.Network.Framework
{
	public class Packet : BiDirectionalConnection.HttpMessage
	{
		public const string SOURCE_ID = "SourceID";
		public string SourceId 
		{
			get 
			{ 
				return (string)Headers[SOURCE_ID]; 
			}
			set
			{
				Headers[SOURCE_ID] = value;
			}
		}
		
		public const string PACKET_TYPE = "PacketType";
		public string PacketType
		{
			get 
			{ 
				return (string)Headers[PACKET_TYPE]; 
			}
			set
			{
				Headers[PACKET_TYPE] = value;
			}
		}

		public const string TIME_STAMP = "Timestamp";
		public string Timestamp
		{
			get 
			{ 
				return (string)Headers[TIME_STAMP]; 
			}
			set
			{
				Headers[TIME_STAMP] = value;
			}
		}

		public string Data
		{
			get
			{
				return (string)System.Text.Encoding.UTF8.GetString(this.Body);
			}
			set
			{
				this.Body = Encoding.UTF8.GetBytes(value);
			}		
		}
		
		public Packet(): base()
		{
			this.PacketType = this.GetType().AssemblyQualifiedName;
			this.Timestamp = DateTime.Now.ToString();
		}
		/// <summary>
		/// Copies the start-line fields, body, Correlation-Id and the three packet headers; other
		/// headers are not copied, so subclasses copy their own.
		/// </summary>
		public Packet(BiDirectionalConnection.HttpMessage msg)
		{
			Verb = msg.Verb;
			RequestUri = msg.RequestUri;
			Version = msg.Version;
			Reason = msg.Reason;
			Status = msg.Status;
			Body = msg.Body;
			this.CorrelationID = msg.CorrelationID;
			this.SourceId = (string)msg.Headers[SOURCE_ID];
			this.PacketType = (string)msg.Headers[PACKET_TYPE];
			this.Timestamp = (string)msg.Headers[TIME_STAMP];
		}
		
	}
}
