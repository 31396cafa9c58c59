using System;
using System.Collections;
using System.Windows.Forms;

using RenbeTra.Network.Framework;
using RenbeTra.Collaboration.Packets;

namespace RenbeTra.Collaboration
{
	#region Server
	/// <summary>
	/// Hosts a collaboration session: joins, leaves and diagram edits are applied locally and then
	/// sent to every connected client.
	/// </summary>
	public class Server
	{
		#region Private members
		private CollaboratorServer _Server = null;
		private DiagramSynchronizer _Synchronizer = null;
		private string _UniqueID = null;
		private string _Name = null;

		/// <summary>
		/// These handlers are invoked without null checks, so every event must have a subscriber
		/// before Start is called or the first raise throws.
		/// </summary>
		private ParticipantAddHandler _OnParticipantAdd;
		private ParticipantRemoveHandler _OnParticipantRemoved;
		private InvalidDataReceiveHandler _OnInvalidData;
		private WorkStartHandler _OnWorkStart;
		private WorkEndHandler _OnWorkEnd;
		#endregion

		#region Delegates
		private delegate void AsynchronouslyBroadcastPacketHandler(Packet packet);
		#endregion
		#region Public Events
		public event ParticipantAddHandler OnParticipantAdd
		{
			add
			{
				_OnParticipantAdd += value;
			}
			remove
			{
				_OnParticipantAdd -= value;
			}
		}
		public event ParticipantRemoveHandler OnParticipantRemoved
		{
			add
			{
				_OnParticipantRemoved += value;
			}
			remove
			{
				_OnParticipantRemoved -= value;
			}
		}
		public event InvalidDataReceiveHandler OnInvalidData
		{
			add
			{
				_OnInvalidData += value;
			}
			remove
			{
				_OnInvalidData -= value;
			}
		}
		public event WorkStartHandler OnWorkStart
		{
			add
			{
				_OnWorkStart += value;
			}
			remove
			{
				_OnWorkStart -= value;
			}
		}
		public event WorkEndHandler OnWorkEnd
		{
			add
			{
				_OnWorkEnd += value;
			}
			remove
			{
				_OnWorkEnd -= value;
			}
		}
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
		#endregion
		#region Constructors
		public Server() : base()
		{
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The synchronizer exists before the server listens, so the first request finds it.
		/// </summary>
		public void Start(int port, string name)
		{
			//Execute the event handler with the arguments specified.
			_OnWorkStart("Starting...");

			//Get a copy of the server network object.
			_UniqueID = System.Guid.NewGuid().ToString();
			_Name = name;
			// A fresh GUID is generated on each start, so restarting the server gives it a new
			// identity for clients.
			_Server = new CollaboratorServer(port, _UniqueID, name, new PacketReceiveHandler(OnDataReceive), new NewClientHandler(OnNewClient), new ClientClosedHandler(OnClientClosed));

			//Create the diagram and event synchronizers
			_Synchronizer = new DiagramSynchronizer();
			// Subscribe before BindProject so diagrams sent during binding are already broadcast.
			_Synchronizer.OnSendDiagram += new SendDiagram(_Synchronizer_OnSendDiagram);
			_Synchronizer.BindProject();

			//Start the server.
			_Server.Listen();

			//Execute the event handler with the arguments specified.
			_OnWorkEnd("Started.");
		}
		#endregion

		#region Private methods
		#region Event handlers
		/// <summary>
		/// Reports the departure locally, then tells the other collaborators which client left.
		/// </summary>
		private void OnClientClosed(CollaborationClient client, Exception x)
		{
			//Announce this client's departure to the collaborators.
			_Server.ClientPool.Remove(client.UniqueId);
			_OnParticipantRemoved(client.UniqueId, client.Name);
			Broadcast(new PacketParticipantRemoved(client.Name, client.UniqueId));
		}
		/// <summary>
		/// Returning false refuses the joinee; the add handler decides, and only accepted clients
		/// are announced to others.
		/// </summary>
		private bool OnNewClient(CollaborationClient client, out string uniqueID, out string name)
		{
			//Request the name and ID of the collaborator.
			PacketAskForID req = new PacketAskForID();
			// Blocks until the client answers; the cast throws if it replies with any other packet
			// type.
			PacketAskForIDResponse resp = (PacketAskForIDResponse)client.SendPacket(req);
			uniqueID = resp.ClientId;
			name = resp.Name;

			//Inform the other collaborators that a new joinee has arrived.
			if (_OnParticipantAdd(uniqueID, name))
			{
				Broadcast(new PacketParticipantAdded(name, uniqueID));
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Unrecognised packet types are still acknowledged with a generic success reply.
		/// </summary>
		private void OnDataReceive(Packet requestPacket, out Packet responsePacket)
		{
			if (requestPacket is InvalidRequestPacket)
				responsePacket = HandleInvalidRequest(requestPacket);
			else if (requestPacket is PacketGetParticipantList)
				responsePacket = HandleParticipantListRequest();
			else if (requestPacket is PacketAskForID)
				responsePacket = HandleIDRequest();
			else if (requestPacket is PacketGetProject)
				responsePacket = HandleProjectRequest();
			else if (requestPacket is PacketDiagramUpdateRequest)
				responsePacket = HandleDiagramUpdateRequest(requestPacket);
			else if (requestPacket is PacketUndoDiagramState)
				responsePacket = HandleDiagramUndoRequest(requestPacket);
			else if (requestPacket is PacketRedoDiagramState)
				responsePacket = HandleDiagramRedoRequest(requestPacket);
			else
				responsePacket = new GenericSuccessPacket();
		}
		#endregion
		#region Request packet handlers
		/// <summary>
		/// Applies the redo locally first so the host copy matches what is then broadcast.
		/// </summary>
		private Packet HandleDiagramRedoRequest(Packet requestPacket)
		{
			_Synchronizer.RedoDiagramState((PacketRedoDiagramState)requestPacket);
			//Return immediately with a successful transfer of the packet.
			Packet responsePacket = new GenericSuccessPacket();

			//Do the broadcast
			Broadcast(requestPacket);

			return responsePacket;
		}
		/// <summary>
		/// Applies the undo locally first so the host copy matches what is then broadcast.
		/// </summary>
		private Packet HandleDiagramUndoRequest(Packet requestPacket)
		{
			_Synchronizer.UndoDiagramState((PacketUndoDiagramState)requestPacket);
			//Return immediately with a successful transfer of the packet.
			Packet responsePacket = new GenericSuccessPacket();

			//Do the broadcast
			Broadcast(requestPacket);

			return responsePacket;
		}
		/// <summary>
		/// The reply does not wait for the broadcast, which runs on a pool thread after this
		/// returns.
		/// </summary>
		private Packet HandleDiagramUpdateRequest(Packet requestPacket)
		{
			Packet responsePacket;
			PacketDiagramUpdateRequest updatePacket = requestPacket as PacketDiagramUpdateRequest;
			
			// The as cast cannot yield null here because the dispatcher only routes this packet
			// type.
			this._Synchronizer.UpdateDiagram(updatePacket);
			//Return immediately with a successful transfer of the packet.
			responsePacket = new GenericSuccessPacket();

			//Do the broadcast
			Broadcast(requestPacket);

			return responsePacket;
		}
		private Packet HandleProjectRequest()
		{
			Packet responsePacket = _Synchronizer.GetProjectPacketHandler();
			return responsePacket;
		}
		private Packet HandleIDRequest()
		{
			// Answers with the server's own identity, the same exchange the server performs with
			// each new client.
			Packet responsePacket = new PacketAskForIDResponse(_Server.UniqueId, _Server.Name);
			return responsePacket;
		}
		/// <summary>
		/// Copies the pool values into a list so the reply carries only the clients, not their
		/// keys.
		/// </summary>
		private Packet HandleParticipantListRequest()
		{
			Packet responsePacket;
			ArrayList clients = new ArrayList();

			// A copy, as in CollaboratorServer.BroadcastPacket: clients join and leave on other threads.
			foreach(DictionaryEntry entry in (Hashtable)_Server.ClientPool.Clone())
			{
				CollaborationClient client = entry.Value as CollaborationClient;
				clients.Add(client);
			}

			responsePacket = new PacketGetParticipantListResponse(clients);
			return responsePacket;
		}
		private Packet HandleInvalidRequest(Packet requestPacket)
		{
			Packet responsePacket;
			InvalidRequestPacket dataReceiveFailurePacket = requestPacket as InvalidRequestPacket;
			_OnInvalidData(dataReceiveFailurePacket.ErrorMessage);

			//Return, no matter what
			responsePacket = new GenericSuccessPacket();
			return responsePacket;
		}
		#endregion
		#region Broadcasting methods
		/// <summary>
		/// Raises the start status on the caller's thread; the end status comes later from a pool
		/// thread, so subscribers updating the form must marshal to the UI thread.
		/// </summary>
		private void Broadcast(Packet pack)
		{
			//Display this message on the status bar/form title
			_OnWorkStart("Broadcasting...");

			//Do not wait for the packets to be sent. Do it asynchronously.
			AsynchronouslyBroadcastPacketHandler workerDelegate = new AsynchronouslyBroadcastPacketHandler(AsynchronouslyBroadcastPacket);

			//Invoke the Handler to do the work.
			workerDelegate.BeginInvoke(pack, new AsyncCallback(AsynchronousBroadcastCallback), new object());
		}
		private void AsynchronousBroadcastCallback(IAsyncResult ar)
		{
			// The callback receives only the async result, so the original delegate is recovered
			// from it to call EndInvoke.
			AsynchronouslyBroadcastPacketHandler handler = (AsynchronouslyBroadcastPacketHandler)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
			System.Threading.Thread.Sleep(500);
			// EndInvoke rethrows any exception raised while broadcasting, here on the callback
			// thread.
			handler.EndInvoke(ar);
		}
		private void AsynchronouslyBroadcastPacket(Packet packet)
		{
			// Replies from clients are ignored; the handler passed is a no-op.
			_Server.BroadcastPacket(packet, new PacketTransferHandler(TransferDelegate), false);
			_OnWorkEnd("Broadcasted.");
		}
		private void TransferDelegate(Packet requestPacket, Packet responsePacket)
		{
			//Do nothing.
			return;
		}
		#endregion

		#region Final version: internal methods
		/// <summary>
		/// Each release step is guarded separately so a failure in one still lets the other run and
		/// the stop status is always reported.
		/// </summary>
		public void Stop()
		{
			try
			{
			    _Synchronizer.ReleaseProject();
			}
			catch{}
			try
			{
				_Server.Dispose();
			}
			catch{}
			_OnWorkEnd("Stopped.");
		}
		private void _Synchronizer_OnSendDiagram(Packet packet)
		{
			Broadcast(packet);
		}
		#endregion
		#endregion
	}
	#endregion
}
