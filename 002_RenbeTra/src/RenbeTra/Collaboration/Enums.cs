/*
 * Declares the callback signatures the collaboration code uses for participant changes, closed
 * connections, session start and end, invalid data, work status text and outgoing diagram packets.
 */
using System;

namespace RenbeTra.Collaboration
{
	#region Delegates
	/// <summary>
	/// Server accepts a joining client and broadcasts its arrival only when this returns true.
	/// </summary>
	public delegate bool ParticipantAddHandler(string uniqueID, string name);
	public delegate bool ParticipantRemoveHandler(string uniqueID, string name);
	public delegate void ParticipantListReceiveHandler(System.Collections.ArrayList participants);
	public delegate void ConnectionClosedHandler(Exception x);
	public delegate void StartCollaborationHandler();
	public delegate void EndCollaborationHandler();
	public delegate void InvalidDataReceiveHandler(string errorMessage);
	public delegate void WorkStartHandler(string status);
	public delegate void WorkEndHandler(string status);
	public delegate void SendDiagram(RenbeTra.Network.Framework.Packet packet);
	#endregion
}
