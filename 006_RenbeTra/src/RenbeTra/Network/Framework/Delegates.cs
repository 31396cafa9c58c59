/*
 * Callbacks for admitting new clients, reporting closed ones, and reporting each broadcast request
 * with its reply.
 */
using System;
using RenbeTra.Network.Framework;

namespace RenbeTra.Network.Framework
{
	public delegate bool NewClientHandler(CollaborationClient client, out string uniqueID, out string name);
	public delegate void ClientClosedHandler(CollaborationClient client, Exception x);
	public delegate void PacketTransferHandler(Packet requestPacket, Packet responsePacket);
}
