/*
 * Rebuilds a received message as the Packet subclass named in its PacketType header, by calling
 * that type's constructor that takes an HttpMessage.
 */
using System;

namespace RenbeTra.Network.Framework
{
	public class PacketFactory
	{
		public static Packet Make(BiDirectionalConnection.HttpMessage message)
		{
			Packet p = new Packet(message);
			string packetType = p.PacketType;
			Type t = Type.GetType(packetType);
			if (t == null || !typeof(Packet).IsAssignableFrom(t))
				throw new ArgumentException("Unknown packet type: " + packetType);

			return (Packet)Activator.CreateInstance(t, new object[] { message });
		}
	}
}
