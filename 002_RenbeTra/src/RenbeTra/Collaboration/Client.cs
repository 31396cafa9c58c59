/*
 * Wraps one collaboration connection for a diagram project and turns its traffic into events.
 * Start connects under a per-instance GUID and the given name, registers OnReceive and
 * OnClientClosed with the connection, then asks the peer for its ID and for the participant list.
 * Incoming requests are dispatched by packet type in OnReceive, and every request gets a response
 * packet. Diagram update, undo and redo requests are forwarded to the DiagramSynchronizer.
 * Outgoing changes take the reverse path: after AttachProject, each packet the synchronizer raises
 * is sent over the connection. DownloadProject and sending both use the connection created by
 * Start, so Start has to run first.
 */
using System;
using Wildgrape.Aqua.Controls;
using RenbeTra.Automation;
using System.IO;
using RenbeTra.Network.Framework;
using RenbeTra.Collaboration.Packets;

namespace RenbeTra.Collaboration
{
	public class Client
	{
		public event ConnectionClosedHandler	OnConnectionClosed;
		public event ParticipantAddHandler		OnParticipantAdd;
		public event ParticipantRemoveHandler	OnParticipantRemove;
		public event InvalidDataReceiveHandler	OnInvalidData;
		public event ParticipantListReceiveHandler OnParticipantListReceive;
		public event WorkStartHandler OnWorkStart;
		public event WorkEndHandler OnWorkEnd;

		/// <summary>
		/// Generated once in the constructor and passed to every connection Start creates, so
		/// reconnecting with the same instance reuses the same ID.
		/// </summary>
		string _UniqueID;

		RenbeTra.Network.Framework.CollaborationClient _Client;

		DiagramSynchronizer _Synchronizer;

		public Client()
		{
			_UniqueID = Guid.NewGuid().ToString();
		}

		#region Start/Stop

		public void Start(string destination, int port, string name)
		{
			OnWorkStart("Connecting...");
			_Client = new CollaborationClient(destination, port, _UniqueID, name);
			_Client.Connect(new PacketReceiveHandler(OnReceive), new ClientClosedHandler(OnClientClosed));

			// Waits one second after Connect before the first request, so Start blocks the caller
			// for at least two seconds in total.
			System.Threading.Thread.Sleep(1000);

			// SendPacket returns the reply, which is cast to the expected response type; a reply
			// of any other type throws InvalidCastException here.
			PacketAskForIDResponse idPacket = (PacketAskForIDResponse) _Client.SendPacket(new PacketAskForID());
			OnParticipantAdd(idPacket.ClientId, idPacket.Name);

			System.Threading.Thread.Sleep(1000);

			PacketGetParticipantListResponse packet = (PacketGetParticipantListResponse) _Client.SendPacket(new PacketGetParticipantList());
			// Participants is a flat list that alternates name and ID, as built by the response's
			// message constructor.
			OnParticipantListReceive(packet.Participants);
			
			OnWorkEnd("Connected.");
		}

		public void AttachProject()
		{
			_Synchronizer = new DiagramSynchronizer();
			_Synchronizer.OnSendDiagram += new SendDiagram(_Synchronizer_OnSendDiagram);
			_Synchronizer.BindProject();
		}

		public void DetachProject()
		{
			// Needed because Stop calls this even when AttachProject never ran.
			if (_Synchronizer == null) return;
			// A new delegate for the same target and method compares equal, so this removes the
			// handler added in AttachProject.
			_Synchronizer.OnSendDiagram -= new SendDiagram(_Synchronizer_OnSendDiagram);
			_Synchronizer.ReleaseProject();
		}

		/// <summary>
		/// Called by the connection when it closes; x is passed on to subscribers before Stop
		/// disposes the connection and detaches the project.
		/// </summary>
		void OnClientClosed(CollaborationClient client,  Exception x)
		{
			if (OnConnectionClosed != null) OnConnectionClosed(x);
			OnWorkEnd("Disconnected.");
			Stop();
		}

		#endregion

		#region On Receive

		/// <summary>
		/// The first matching type wins. Any unrecognised packet still gets a GenericSuccessPacket,
		/// so the peer always receives a reply.
		/// </summary>
		void OnReceive(Packet requestPacket, out Packet responsePacket)
		{
			if (requestPacket is PacketParticipantAdded)
				responsePacket = HandleParticipantAddRequest(requestPacket);

			else			
				if (requestPacket is PacketParticipantRemoved)
				responsePacket = HandleParticipantRemoveRequest(requestPacket);

			else				
				if (requestPacket is PacketAskForID)
				responsePacket = HandleIDRequest();

			else				
				if (requestPacket is InvalidRequestPacket)
				responsePacket = HandleInvalidRequest(requestPacket);

			else
				if (requestPacket is PacketDiagramUpdateRequest)
				responsePacket = HandleDiagramUpdateRequest(requestPacket);
			else
				if (requestPacket is PacketUndoDiagramState)
				responsePacket = HandleUndoRequest(requestPacket);
			else
				if (requestPacket is PacketRedoDiagramState)
				responsePacket = HandleRedoRequest(requestPacket);
			else
				responsePacket = new GenericSuccessPacket();
		}

		/// <summary>
		/// Uses _Synchronizer, which exists only after AttachProject.
		/// </summary>
		Packet HandleRedoRequest(Packet requestPacket)
		{
			_Synchronizer.RedoDiagramState((PacketRedoDiagramState) requestPacket);
			Packet packet = new GenericSuccessPacket();
			return packet;
		}


		Packet HandleUndoRequest(Packet requestPacket)
		{
			_Synchronizer.UndoDiagramState((PacketUndoDiagramState) requestPacket);
			Packet packet = new GenericSuccessPacket();
			return packet;
		}

		Packet HandleDiagramUpdateRequest(Packet requestPacket)
		{
			Packet packet;
			PacketDiagramUpdateRequest request = requestPacket as PacketDiagramUpdateRequest;
			
			_Synchronizer.UpdateDiagram(request);
			packet = new GenericSuccessPacket();
			
			return packet;	
		}

		Packet HandleInvalidRequest(Packet requestPacket)
		{
			Packet packet;
			InvalidRequestPacket request = requestPacket as InvalidRequestPacket;
			OnInvalidData(request.ErrorMessage);

			packet = new GenericSuccessPacket();

			return packet;	
		}

		/// <summary>
		/// Answers the peer's ID query with the same kind of data Start asks the peer for.
		/// </summary>
		Packet HandleIDRequest()
		{
			Packet packet = new PacketAskForIDResponse(_Client.UniqueId, _Client.Name);
			return packet;	
		}

		Packet HandleParticipantRemoveRequest(Packet requestPacket)
		{
			Packet packet;
			PacketParticipantRemoved request = requestPacket as PacketParticipantRemoved;
			OnParticipantRemove(request.ParticipantID, request.ParticipantName);
			packet = new GenericSuccessPacket();
			
			return packet;		
		}

		Packet HandleParticipantAddRequest(Packet requestPacket)
		{
			Packet packet;
			PacketParticipantAdded request = requestPacket as PacketParticipantAdded;
			OnParticipantAdd(request.ParticipantID, request.ParticipantName);
			packet = new GenericSuccessPacket();
			
			return packet;		
		}
		#endregion

		/// <summary>
		/// Each step has its own try block, so a failing dispose cannot skip the detach, and
		/// OnWorkEnd is raised in every case.
		/// </summary>
		public void Stop()
		{
			try
			{
				_Client.Dispose();
			}
			catch
			{}

			try
			{
				DetachProject();
			}
			catch
			{}

			OnWorkEnd("Stopped.");
		}

		public bool DownloadProject()
		{
			OnWorkStart("Downloading project...");

			PacketGetProject reqPacket = new PacketGetProject();
			PacketGetProjectResponse resPacket = (PacketGetProjectResponse) _Client.SendPacket(reqPacket);

			// The project text from the response body is written to a fresh temporary file and
			// opened from there.
			string fileName = Path.GetTempFileName();
			StreamWriter writer = File.CreateText(fileName);
			writer.Write(resPacket.Data);
			writer.Close();

			// The open result decides the return value, and OnWorkEnd is raised whether the open
			// succeeded or not.
			bool isOpen = _Application.Open(fileName);

			OnWorkEnd("Project Downloaded.");
			
			if (isOpen)
			{
				//Load current diagram if available.
				var openDiagram = _Application.Project.Diagrams[resPacket.CurrentDiagramName];

				if (openDiagram != null)
					openDiagram.Show();
				
				return true;
			}
			else
				return false;
		}

		private void _Synchronizer_OnSendDiagram(Packet packet)
		{
			OnWorkStart("Sending Data...");
			// The reply is cast to PacketResponse but not otherwise used.
			PacketResponse response = (PacketResponse) _Client.SendPacket(packet);
			OnWorkEnd("Data Sent.");
		}

	}
}
