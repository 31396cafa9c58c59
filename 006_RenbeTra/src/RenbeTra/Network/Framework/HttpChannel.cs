/*
 * Wraps a Connection so the rest of the framework deals in Packets: incoming requests become typed
 * packets via PacketFactory and go to the OnDataReceive handler, whose out packet is sent back as
 * the reply, and SendData turns each reply into a typed packet the same way. The reader thread is
 * created with the channel but runs only once Start is called, after handlers are subscribed.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using BiDirectionalConnection;

namespace RenbeTra.Network.Framework
{
	public delegate void PacketReceiveHandler(Packet requestPacket, out Packet responsePacket);
	public delegate void ChannelClosedHandler(HttpChannel channel, Exception x);

	public class HttpChannel : IDisposable
	{
		private PacketReceiveHandler _PacketReceive;
		private ChannelClosedHandler _Closed;
		public event PacketReceiveHandler OnDataReceive
		{
			// Synchronized accessors lock the channel instance, so subscribing from several
			// threads does not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_PacketReceive += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_PacketReceive -= value;
			}
		}
		public event ChannelClosedHandler OnChannelClosed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_Closed += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_Closed -= value;
			}
		}

		private Connection _conn;
		private Thread _Thread;

		public HttpChannel(Socket socket)
		{
			_conn = new Connection(socket, new ProcessRequestDelegate(ProcessRequest), new ConnectionClosedDelegate(ConnectionClosedDelegate));
			_Thread = new Thread(new ThreadStart( _conn.ThreadProc));
		}

		public void Start()
		{
			_Thread.Start();
		}
		
		private void ConnectionClosedDelegate(Exception x)
		{
			if (_Closed != null)
				_Closed(this, x);
		}

		public Packet SendData(Packet data)
		{
			HttpMessage message = _conn.SendRequest(data);
			Packet packet = PacketFactory.Make(message);
			return packet;
		}

		private HttpMessage ProcessRequest(HttpMessage message)
		{
			try
			{
				Packet packet = PacketFactory.Make(message);
				Packet responsePacket = null;
				// Only the out packet is used; it becomes the reply Connection sends.
				_PacketReceive(packet, out responsePacket);
				return responsePacket;
			}
			catch (Exception e)
			{
				// A packet that cannot be typed, or a handler that throws, still gets a reply: the
				// handler is called again with an InvalidRequestPacket holding the exception text.
				Packet responsePacket = null;
				InvalidRequestPacket invalidRequestPacket = new InvalidRequestPacket( e.ToString() );
				_PacketReceive(invalidRequestPacket, out responsePacket);
				return responsePacket;
			}
		}

		public void Dispose()
		{
			if (_Thread.IsAlive)
				_Thread.Abort();
			_conn.Dispose();
		}
	}
}
