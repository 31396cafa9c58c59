/*
 * Client end of a collaboration link: it owns one HttpChannel over a TCP socket, either dialled by
 * Connect or handed in by a listener through Attach. Incoming packets go straight to the receive
 * handler passed to Attach, and channel closure is passed on to the client-closed handler with
 * this client as sender. SendPacket blocks until the peer replies.
 */
using System;
using System.Net;
using System.Net.Sockets;
using RenbeTra.Network.Framework;

namespace RenbeTra.Network.Framework
{
	public class CollaborationClient : IDisposable
	{
		private string _DestinationAddress = string.Empty;
		private int _Port = 0;
		/// <summary>
		/// Replaced by the constructor's uniqueID; stamped as SourceId on outgoing packets that
		/// lack one.
		/// </summary>
		private string _UniqueID = Guid.NewGuid().ToString();
		private string _Name = string.Empty;
		private ClientClosedHandler _OnClientClosed;
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		public string UniqueId
		{
			get
			{
				return _UniqueID;
			}
			set
			{
				_UniqueID = value;
			}
		}
		public string DestinationAddress
		{
			get
			{
				return _DestinationAddress;
			}
			set
			{
				_DestinationAddress = value;
			}
		}
		public int Port
		{
			get
			{
				return _Port;
			}
			set
			{
				_Port = value;
			}
		}


		public CollaborationClient(string destinationAddress, int port, string uniqueID, string name)
		{
			_DestinationAddress = destinationAddress;
			_Port = port;
			_UniqueID = uniqueID;
			_Name = name;
		}

		private HttpChannel _Channel = null;
		public void Connect(PacketReceiveHandler OnReceive, ClientClosedHandler OnClientClosed)
		{
			// Reconnecting drops any previous channel first.
			if (_Channel != null) _Channel.Dispose();
			
			Socket s = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			
			IPHostEntry hostEntry = Dns.GetHostByName(_DestinationAddress);
			IPAddress[] address = hostEntry.AddressList;
			// Only the first address DNS returns is tried, over IPv4 TCP.
			IPEndPoint endPoint = new IPEndPoint(address[0], _Port);
			
			s.Connect(endPoint);
			Attach(s, OnReceive, OnClientClosed);
		}
		
		public void Attach(Socket socket, PacketReceiveHandler OnReceive, ClientClosedHandler OnClientClosed)
		{
			_OnClientClosed = OnClientClosed;
			_Channel = new HttpChannel(socket);
			_Channel.OnDataReceive += OnReceive;
			_Channel.OnChannelClosed += new ChannelClosedHandler(_Channel_OnOnChannelClosed);
			_Channel.Start();
		}
		
		private void _Channel_OnOnChannelClosed(HttpChannel channel, Exception x)
		{
			_OnClientClosed(this, x);
		}

		public Packet SendPacket(Packet packet)
		{
			// Only a missing SourceId is filled, so a packet relayed from another client keeps its
			// origin.
			if (packet.SourceId == null)
				packet.SourceId = _UniqueID;
			Packet response = _Channel.SendData(packet);
			return response;
		}

		public void Disconnect()
		{
			try
			{
				if (_Channel != null)
				{
					// Unsubscribing before Dispose means a deliberate disconnect does not reach
					// the client-closed handler.
					_Channel.OnChannelClosed -= new ChannelClosedHandler(_Channel_OnOnChannelClosed);
					_Channel.Dispose();
					_Channel = null;
				}
			}
			catch{}
		}
		
		public void Dispose()
		{
			Disconnect();
		}
		
	}
}
