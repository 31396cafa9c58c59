using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using RenbeTra.Network.Framework;
using Xunit;

namespace RenbeTra.Tests
{
    public class NetworkTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        internal static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static CollaboratorServer StartServer(int port, PacketReceiveHandler onReceive)
        {
            CollaboratorServer server = new CollaboratorServer(port, "server", "Server", onReceive,
                (CollaborationClient client, out string id, out string name) =>
                {
                    id = Guid.NewGuid().ToString();
                    name = "peer";
                    return true;
                },
                (client, error) => { });
            server.Listen();
            return server;
        }

        private static CollaborationClient Connect(int port, string name, PacketReceiveHandler onReceive)
        {
            CollaborationClient client = new CollaborationClient("127.0.0.1", port, Guid.NewGuid().ToString(), name);
            client.Connect(onReceive, (c, error) => { });
            return client;
        }

        // Packets are sent once the server has taken the clients into its pool.
        private static void WaitForClients(CollaboratorServer server, int count)
        {
            DateTime deadline = DateTime.Now + Wait;
            while (server.ClientPool.Count < count && DateTime.Now < deadline)
                Thread.Sleep(50);
            Assert.Equal(count, server.ClientPool.Count);
        }

        private static T Within<T>(Func<T> call)
        {
            Task<T> task = Task.Run(call);
            Assert.True(task.Wait(Wait), "no answer in time");
            return task.Result;
        }

        [Fact]
        public void ClientPacketIsAnsweredByTheServerHandler()
        {
            int port = FreePort();
            string heard = null;
            CollaboratorServer server = StartServer(port, (Packet request, out Packet response) =>
            {
                heard = request.Data;
                response = new GenericSuccessPacket { Data = "re: " + request.Data };
            });
            try
            {
                using (CollaborationClient client = Connect(port, "alice", (Packet p, out Packet r) => r = new GenericSuccessPacket()))
                {
                    WaitForClients(server, 1);
                    Packet answer = Within(() => client.SendPacket(new TextPacket("hello server")));

                    Assert.Equal("hello server", heard);
                    Assert.IsType<GenericSuccessPacket>(answer);
                    Assert.Equal("re: hello server", answer.Data);
                }
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void BroadcastPacketReachesEveryClient()
        {
            int port = FreePort();
            CollaboratorServer server = StartServer(port, (Packet p, out Packet r) => r = new GenericSuccessPacket());
            var heard = new Dictionary<string, string>();
            var bothHeard = new CountdownEvent(2);
            PacketReceiveHandler Listener(string name) => (Packet request, out Packet response) =>
            {
                lock (heard) heard[name] = request.Data;
                bothHeard.Signal();
                response = new GenericSuccessPacket { Data = name + " got it" };
            };
            try
            {
                using (CollaborationClient alice = Connect(port, "alice", Listener("alice")))
                using (CollaborationClient bob = Connect(port, "bob", Listener("bob")))
                {
                    WaitForClients(server, 2);

                    var answers = new List<string>();
                    Within(() =>
                    {
                        server.BroadcastPacket(new TextPacket("to everyone"), (request, response) => answers.Add(response.Data), true);
                        return true;
                    });

                    Assert.True(bothHeard.Wait(Wait));
                    Assert.Equal("to everyone", heard["alice"]);
                    Assert.Equal("to everyone", heard["bob"]);
                    Assert.Equal(new[] { "alice got it", "bob got it" }, answers.OrderBy(a => a));
                }
            }
            finally
            {
                server.Dispose();
            }
        }
    }
}
