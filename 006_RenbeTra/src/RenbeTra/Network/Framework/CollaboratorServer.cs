/*
 * Accepts TCP peers and keeps them as CollaborationClient objects in ClientPool, keyed by the id
 * the new-client handler returns. A 500 ms timer polls the listener, and each accepted socket is
 * attached and starts reading before the handler runs, so the handler can exchange packets with
 * the newcomer. BroadcastPacket sends one packet to pooled clients in turn and reports each
 * request and reply. Disconnect stops polling, disposes the clients and stops the listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Timers;
using System.Diagnostics;
using RenbeTra.Network.Framework;

namespace RenbeTra.Network.Framework
{
	public class CollaboratorServer
	{
		private int _Port = 0;
		private const int INTERVAL = 500;
		private TcpListener _Listener = null;
		private Timer _Timer = null;
		/// <summary>
		/// Keys are client unique ids and values CollaborationClient objects; the capacity of 10 is
		/// only a starting size.
		/// </summary>
		public Hashtable ClientPool;

		private PacketReceiveHandler _PacketReceiveHandler;
		private NewClientHandler _OnNewClient;
		private ClientClosedHandler _OnClientClosed;

		private string _UniqueID;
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
		

		private string _Name; 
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


		public CollaboratorServer(int port, string uniqueID, string name, PacketReceiveHandler OnDataReceive, NewClientHandler OnNewClient, ClientClosedHandler OnClientClosed)
		{
			_Port = port;
			_PacketReceiveHandler = OnDataReceive;
			_OnNewClient = OnNewClient;
			_OnClientClosed = OnClientClosed;
			_UniqueID = uniqueID;
			_Name = name;
			ClientPool = new Hashtable(10);
		}

		public void Listen()
		{
			// Listening again tears down the old listener and every connected client.
			if (_Listener != null) 
				Disconnect();
			_Listener = new TcpListener(IPAddress.Any, _Port);
			_Listener.Start();

			_Timer = new Timer(INTERVAL);
			_Timer.AutoReset = true;
			_Timer.Elapsed += new ElapsedEventHandler(_Timer_Elapsed);
			_Timer.Start();
		}
		
		public void BroadcastPacket(Packet packet, PacketTransferHandler transferDelegate, bool sendToSource)
		{
			// A copy, so a client joining or leaving meanwhile does not end the loop.
			foreach (DictionaryEntry entry in (Hashtable)ClientPool.Clone())
			{
				string id = entry.Key as string;
				CollaborationClient client = entry.Value as CollaborationClient;
				// With sendToSource false, the client whose pool key equals the packet's SourceId
				// is skipped.
				if (sendToSource || (!sendToSource && !(id == packet.SourceId)))
				{
					// Sends are sequential and each waits for its reply; the same packet object
					// goes to every client.
					Packet p = client.SendPacket(packet);		
					transferDelegate(packet, p);
				}
			}
		}

		public void Disconnect()
		{
			if (_Timer != null)
			{
				// Polling stops first so no client is added while the pool is being emptied.
				_Timer.Stop();
				_Timer = null;
			}
			DisconnectClients();
			if (_Listener != null)
			{
				_Listener.Stop();
				_Listener = null;
			}
		}

		public void DisconnectClients()
		{
			try
			{
				foreach (CollaborationClient client in ClientPool.Values) 
				{
					client.Dispose();
				}
			}
			catch (Exception e)
			{
				Debug.WriteLine(e);
			}
			ClientPool.Clear();
		}
		
		public void Dispose()
		{
			Disconnect();
		}

		private void _Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			AcceptPendingRequest();
		}

		private void AcceptPendingRequest()
		{
			if ( _Listener.Pending() )
			{
				// The timer is paused while a connection is handled, since the handler may block
				// on the newcomer and further Elapsed events could run alongside.
				_Timer.Stop();
				
				Socket socket = _Listener.AcceptSocket();
				
				SocketAddress address = socket.RemoteEndPoint.Serialize();
				
				// Address and port here are only stored; Attach uses the accepted socket directly.
				CollaborationClient client = new CollaborationClient(address.ToString(), 0, string.Empty, string.Empty);
				client.Attach(socket, _PacketReceiveHandler, _OnClientClosed);
				string uniqueID, name;
				
				try
				{
					if (_OnNewClient(client, out uniqueID, out name))
					{
						client.UniqueId = uniqueID;
						client.Name = name;
						ClientPool.Add(uniqueID, client);
					}
					else
					{
						client.Dispose();
					}
				}
				catch (Exception)
				{
					// An id already in the pool, or a client that gave none, is refused; others may still join.
					client.Dispose();
				}
				_Timer.Start();
			}
		}
		
	}
}
