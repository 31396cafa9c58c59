/*
 * Defines the packet types exchanged by the collaboration client and its peer. Each type keeps its
 * fields as named entries in the base packet's Headers, with bulk content in Data. Most types have
 * two constructors: one builds an outgoing packet from values, and one rebuilds a received packet
 * from an HttpMessage by passing it to the base and copying the headers back through the property
 * setters. The participant list travels in Data as CR-separated name/ID pairs. The added/removed
 * and undo/redo pairs share the same layout and differ only by type, which receivers dispatch on.
 */
using System;
using System.Collections;
using Wildgrape.Aqua.Controls;
using BiDirectionalConnection;
using RenbeTra.Network.Framework;

namespace RenbeTra.Collaboration.Packets
{
	#region PacketRedo

	public class PacketRedoDiagramState : PacketRequest
	{
		/// <summary>
		/// The same key string is used by the other diagram packets, so the diagram name travels
		/// under one header name.
		/// </summary>
		const string DIAGRAM_NAME		= "DiagramName";

		public string DiagramName
		{
			get{ return (string) Headers[DIAGRAM_NAME]; }
			set{ Headers[DIAGRAM_NAME] = value; }
		}

		public PacketRedoDiagramState(string diagramName)
		{
			DiagramName = diagramName;
		}

		public PacketRedoDiagramState(HttpMessage msg) : base(msg)
		{
			DiagramName = (string) msg.Headers[DIAGRAM_NAME];
		}

	}
	#endregion

	#region PacketDiagram

	public class PacketDiagramUpdateRequest : PacketRequest
	{
		const string DIAGRAM_NAME		= "DiagramName";
		const string DIAGRAM_LAST_STATE	= "DiagramLastState";

		public string DiagramName
		{
			get{ return (string) Headers[DIAGRAM_NAME]; }
			set{ Headers[DIAGRAM_NAME] = value; }
		}

		public string DiagramLastState
		{
			get{ return (string) Headers[DIAGRAM_LAST_STATE]; }
			set{ Headers[DIAGRAM_LAST_STATE] = value; }
		}

		public PacketDiagramUpdateRequest(string diagramName, string diagramLastState, string diagramContent)
		{
			DiagramName = diagramName;
			DiagramLastState = diagramLastState;
			// The diagram content goes in the Data body rather than in a header.
			Data = diagramContent;
		}

		public PacketDiagramUpdateRequest(HttpMessage msg) : base(msg)
		{
			DiagramName = (string) msg.Headers[DIAGRAM_NAME];
			DiagramLastState = (string) msg.Headers[DIAGRAM_LAST_STATE];
		}

	}

	#endregion

	#region PacketParticipantList

	public class PacketGetParticipantList : PacketRequest
	{	
		public PacketGetParticipantList()
		{}

		public PacketGetParticipantList(HttpMessage msg) : base (msg)
		{}
	}

	public class PacketGetParticipantListResponse : PacketResponse
	{
		/// <summary>
		/// Filled only by the message constructor; the outgoing constructor leaves this list empty
		/// and sets only Data.
		/// </summary>
		public ArrayList Participants = new ArrayList();

		public PacketGetParticipantListResponse(ArrayList participants)
		{
            // Each participant is written as name, CR, ID, CR. For example, participants A/id1 and
            // B/id2 give "A\rid1\rB\rid2\r".
            var tmpData = new System.Text.StringBuilder();

            // foreach casts each element to CollaborationClient, so any other element type throws
            // InvalidCastException.
            foreach (CollaborationClient client in participants)
            {
                tmpData.Append(client.Name);
                tmpData.Append('\r');
                tmpData.Append(client.UniqueId);
                tmpData.Append('\r');
            }

            Data = tmpData.ToString();
		}

        public PacketGetParticipantListResponse(HttpMessage msg) : base(msg)
		{
            string data = Data;
            
            // The trailing CR leaves an empty last element: "A\rid1\r" splits into ["A","id1",""],
            // which has length 3.
            string[] dataArray = data.Split('\r');

            // Takes items in pairs only while both exist, so the trailing empty element and any
            // unpaired item are skipped. For length 3, only i=0 runs, adding "A" and then "id1". A
            // name containing CR would shift every later pair.
            for (int i = 0; i + 1 < dataArray.Length; i += 2)
            {
                Participants.Add(dataArray[i]);
                Participants.Add(dataArray[i + 1]);
            }
		}
	}
	#endregion

	#region PacketGetProject

	public class PacketGetProject : PacketRequest
	{
		public PacketGetProject()
		{}

		public PacketGetProject(HttpMessage msg) : base (msg)
		{}
	}

	public class PacketGetProjectResponse : PacketResponse
	{
		const string CURRENT_DIAGRAM_NAME = "CurrentDiagramName";

		/// <summary>
		/// Read-only view of Data; the client writes this body to a temporary file before opening
		/// it.
		/// </summary>
		public string ProjectXml
		{
			get{ return Data; }
		}

		public string CurrentDiagramName
		{
			get{ return (string) Headers[CURRENT_DIAGRAM_NAME]; }
			set{ Headers[CURRENT_DIAGRAM_NAME] = value; }
		}

		/// <summary>
		/// The second argument is stored as the CurrentDiagramName header, which the receiver uses
		/// to look up a diagram by name.
		/// </summary>
		public PacketGetProjectResponse(string projectXml, string currentDiagramID)
		{
			CurrentDiagramName = currentDiagramID;
			Data = projectXml;
		}

		public PacketGetProjectResponse(HttpMessage msg) : base(msg)
		{
			CurrentDiagramName = (string) msg.Headers[CURRENT_DIAGRAM_NAME];
		}
	}
	#endregion

	#region PacketParticipant

	/// <summary>
	/// Shared base for the join and leave notifications; both carry the name and ID as headers.
	/// </summary>
	public class PacketParticipant : PacketRequest
	{
		const string PARTICIPANT_NAME = "ParticipantName";
		const string PARTICIPANT_ID = "ParticipantID";

		public string ParticipantName
		{
			get{ return (string) Headers[PARTICIPANT_NAME]; }
			set{ Headers[PARTICIPANT_NAME] = value; }
		}

		public string ParticipantID
		{
			get{ return (string) Headers[PARTICIPANT_ID]; }
			set{ Headers[PARTICIPANT_ID] = value; }
		}

		public PacketParticipant(string participantName,string uniqueID)
		{
			ParticipantName = participantName;
			ParticipantID = uniqueID;
		}

		public PacketParticipant(HttpMessage msg) : base(msg)
		{
			ParticipantName = (string) msg.Headers[PARTICIPANT_NAME];
			ParticipantID = (string) msg.Headers[PARTICIPANT_ID];
		}

	}

	/// <summary>
	/// Adds no fields; the type alone tells the receiver to raise its add event rather than its
	/// remove event.
	/// </summary>
	public class PacketParticipantAdded : PacketParticipant
	{
		public PacketParticipantAdded(string participantName, string uniqueID) : base(participantName, uniqueID)
		{}

		public PacketParticipantAdded(HttpMessage msg) : base (msg)
		{}
	}

	public class PacketParticipantRemoved : PacketParticipant
	{
		public PacketParticipantRemoved(string participantName, string uniqueID) : base(participantName, uniqueID)
		{}

		public PacketParticipantRemoved(HttpMessage msg) : base (msg)
		{}

	}

	#endregion

		
	/// <summary>
	/// Same layout as PacketRedoDiagramState; only the type differs, and the receiver dispatches on
	/// it to undo rather than redo.
	/// </summary>
	public class PacketUndoDiagramState : PacketRequest
	{
		const string DIAGRAM_NAME		= "DiagramName";

		public string DiagramName
		{
			get{ return (string) Headers[DIAGRAM_NAME]; }
			set{ Headers[DIAGRAM_NAME] = value; }
		}

		public PacketUndoDiagramState(string diagramName)
		{
			DiagramName = diagramName;
		}

		public PacketUndoDiagramState(HttpMessage msg) : base(msg)
		{
			DiagramName = (string) msg.Headers[DIAGRAM_NAME];
		}

	}
}
