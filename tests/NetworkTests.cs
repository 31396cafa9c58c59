/*
 * Exercises the collaboration server and client over loopback TCP, together with the HTTP-style
 * message reader beneath them. Server tests pick a free port and start a CollaboratorServer. They
 * then connect clients and wait until the server's client pool holds them before exchanging
 * packets. Calls that might hang run through Within, so a stuck exchange fails after ten seconds
 * instead of blocking the run. The message-reader tests skip the server and write raw bytes into
 * one end of a connected socket pair, which controls exactly when and how much data arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Threading.Tasks;
using BiDirectionalConnection;
using RenbeTra.Network.Framework;
using Xunit;

namespace RenbeTra.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Upper limit shared by every wait in these tests: pool polling, Within calls and event
        /// waits.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        internal static int FreePort()
        {
            // Port 0 lets the operating system choose an unused port; it is read back from the
            // bound endpoint and the listener is stopped so the server can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static CollaboratorServer StartServer(int port, PacketReceiveHandler onReceive)
        {
            // The second delegate accepts every client, giving each a fresh GUID as id and "peer"
            // as name; the last one ignores errors.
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
            // Each client gets its own GUID, so clients made through this helper never share an
            // id.
            CollaborationClient client = new CollaborationClient("127.0.0.1", port, Guid.NewGuid().ToString(), name);
            client.Connect(onReceive, (c, error) => { });
            return client;
        }

        // Packets are sent once the server has taken the clients into its pool.
        private static void WaitForClients(CollaboratorServer server, int count)
        {
            DateTime deadline = DateTime.Now + Wait;
            // Polls every 50 ms until the pool is large enough or the deadline passes; on timeout
            // the assertion reports the actual count.
            while (server.ClientPool.Count < count && DateTime.Now < deadline)
                Thread.Sleep(50);
            Assert.Equal(count, server.ClientPool.Count);
        }

        private static T Within<T>(Func<T> call)
        {
            // Runs on the thread pool so a call that never returns is abandoned after Wait; if the
            // call throws, Result rethrows it wrapped in an AggregateException.
            Task<T> task = Task.Run(call);
            Assert.True(task.Wait(Wait), "no answer in time");
            return task.Result;
        }

        // Two ends of one loopback connection: raw bytes written to one are read as messages from the other.
        private static void Pair(out Socket writer, out Socket reader)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            writer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The connect completes against the listener's backlog, so AcceptSocket below returns
            // the matching server end.
            writer.Connect(listener.LocalEndpoint);
            reader = listener.AcceptSocket();
            // Stopping the listener closes only the listening socket; the accepted pair stays
            // connected.
            listener.Stop();
        }

        private static void Send(Socket writer, string text)
        {
            writer.Send(Encoding.UTF8.GetBytes(text));
        }

        [Fact]
        public void ClientPacketIsAnsweredByTheServerHandler()
        {
            int port = FreePort();
            string heard = null;
            CollaboratorServer server = StartServer(port, (Packet request, out Packet response) =>
            {
                // Captured on the server side so the test can check what arrived separately from
                // what came back.
                heard = request.Data;
                response = new GenericSuccessPacket { Data = "re: " + request.Data };
            });
            try
            {
                // The client's handler answers packets the server sends; here only the client
                // sends, so it just has to be supplied.
                using (CollaborationClient client = Connect(port, "alice", (Packet p, out Packet r) => r = new GenericSuccessPacket()))
                {
                    WaitForClients(server, 1);
                    // The value SendPacket returns is the server handler's response.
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
            // Counts down once per client handler, letting the test wait until both have run.
            var bothHeard = new CountdownEvent(2);
            PacketReceiveHandler Listener(string name) => (Packet request, out Packet response) =>
            {
                // The two clients' handlers may run on separate threads, so the shared dictionary
                // is locked.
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
                        // Each client's reply comes back through this callback.
                        server.BroadcastPacket(new TextPacket("to everyone"), (request, response) => answers.Add(response.Data), true);
                        return true;
                    });

                    Assert.True(bothHeard.Wait(Wait));
                    Assert.Equal("to everyone", heard["alice"]);
                    Assert.Equal("to everyone", heard["bob"]);
                    // Sorted because the order in which the replies come back is not fixed.
                    Assert.Equal(new[] { "alice got it", "bob got it" }, answers.OrderBy(a => a));
                }
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void HeadersArrivingInTwoPartsAreReadAsOneMessage()
        {
            Socket writer, reader;
            Pair(out writer, out reader);
            using (writer)
            using (reader)
            {
                HttpMessage message = new HttpMessage();
                // Receive runs on its own task because it blocks until a whole header block has
                // been read.
                Task receive = Task.Run(() => message.Receive(new NetworkStream(reader)));
                Send(writer, "POST /packet HTTP/1.1\r\n");
                // The rest of the headers comes later; the read waits for the blank line.
                Assert.False(receive.Wait(500));
                // The blank line after this header ends the header block, which lets the read
                // finish.
                Send(writer, "Correlation-Id: 7\r\n\r\n");

                Assert.True(receive.Wait(Wait));
                Assert.Equal("POST", message.Verb);
                // Both the verb from the first part and the header from the second part must have
                // been parsed.
                Assert.Equal("7", message.CorrelationID);
            }
        }

        /// <summary>
        /// The first case cuts the stream inside a header line; the second sends a complete header
        /// block promising 10 body bytes but delivers only 3.
        /// </summary>
        [Theory]
        [InlineData("POST /packet HTTP/1.1\r\nCorrelation-")]
        [InlineData("POST /packet HTTP/1.1\r\nContent-Length: 10\r\n\r\nabc")]
        public void APeerClosingInTheMiddleOfAMessageEndsTheRead(string sent)
        {
            Socket writer, reader;
            Pair(out writer, out reader);
            using (reader)
            {
                Send(writer, sent);
                // Closing before the read starts means Receive meets the end of the stream while
                // the message is still incomplete.
                writer.Close();
                Task receive = Task.Run(() => new HttpMessage().Receive(new NetworkStream(reader)));

                // Wait wraps the task's exception, so the IOException raised by Receive appears as
                // the inner exception.
                AggregateException error = Assert.Throws<AggregateException>(() => receive.Wait(Wait));
                Assert.IsType<IOException>(error.InnerException);
            }
        }

        [Fact]
        public void ARequestAfterOneWhoseHandlerFailedIsAnswered()
        {
            int port = FreePort();
            ManualResetEventSlim failing = new ManualResetEventSlim();
            // The handler answers only "hello"; any other data makes it throw after setting
            // failing.
            CollaboratorServer server = StartServer(port, (Packet request, out Packet response) =>
            {
                if (request.Data != "hello")
                {
                    // Set before throwing, since no answer reaches the client to show that the
                    // handler ran.
                    failing.Set();
                    throw new InvalidOperationException("cannot answer " + request.Data);
                }
                response = new GenericSuccessPacket { Data = "re: " + request.Data };
            });
            try
            {
                using (CollaborationClient client = Connect(port, "alice", (Packet p, out Packet r) => r = new GenericSuccessPacket()))
                {
                    WaitForClients(server, 1);
                    // This one is never answered; its sender gives up on its own.
                    Task.Run(() => client.SendPacket(new TextPacket("unknown")));
                    // Waiting here makes the failure happen on the server before "hello" is sent.
                    Assert.True(failing.Wait(Wait));

                    Packet answer = Within(() => client.SendPacket(new TextPacket("hello")));
                    // The failed handler did not stop the server from answering the next request
                    // on the same connection.
                    Assert.Equal("re: hello", answer.Data);
                }
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void AClientGivingAnIdAlreadyInThePoolIsRefusedAndOthersStillJoin()
        {
            int port = FreePort();
            // Counts calls to the join delegate, which may come from different threads, so
            // Interlocked keeps the count exact.
            int asked = 0;
            // The second client to join gives the first one's id.
            CollaboratorServer server = new CollaboratorServer(port, "server", "Server", (Packet p, out Packet r) => r = new GenericSuccessPacket(),
                (CollaborationClient client, out string id, out string name) =>
                {
                    // Call one yields "alice", call two yields "alice" again and call three yields
                    // "carol"; id and name always get the same value.
                    id = name = Interlocked.Increment(ref asked) == 3 ? "carol" : "alice";
                    return true;
                },
                (client, error) => { });
            server.Listen();
            ManualResetEventSlim bobRefused = new ManualResetEventSlim();
            try
            {
                using (CollaborationClient alice = Connect(port, "alice", (Packet p, out Packet r) => r = new GenericSuccessPacket()))
                using (CollaborationClient bob = new CollaborationClient("127.0.0.1", port, Guid.NewGuid().ToString(), "bob"))
                {
                    // Alice must be in the pool before Bob asks, or his id would not yet clash.
                    WaitForClients(server, 1);
                    bob.Connect((Packet p, out Packet r) => r = new GenericSuccessPacket(), (c, error) => bobRefused.Set());
                    // The refusal reaches Bob through his error callback.
                    Assert.True(bobRefused.Wait(Wait));

                    using (CollaborationClient carol = Connect(port, "carol", (Packet p, out Packet r) => r = new GenericSuccessPacket()))
                    {
                        WaitForClients(server, 2);
                        // Bob's clashing id left no entry, so the pool holds exactly the first and
                        // third ids.
                        Assert.Equal(new[] { "alice", "carol" }, server.ClientPool.Keys.Cast<string>().OrderBy(id => id));
                    }
                }
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void ABroadcastGoesOnWhileAClientJoins()
        {
            int port = FreePort();
            CollaboratorServer server = StartServer(port, (Packet p, out Packet r) => r = new GenericSuccessPacket());
            // Set from inside Alice's handler, so it is disposed in finally instead of by a using
            // block.
            CollaborationClient bob = null;
            try
            {
                // Bob joins while the broadcast waits for Alice's answer.
                using (CollaborationClient alice = Connect(port, "alice", (Packet request, out Packet response) =>
                {
                    // Connecting here, while the server waits for Alice's reply, makes the join
                    // overlap the broadcast.
                    bob = Connect(port, "bob", (Packet p, out Packet r) => r = new GenericSuccessPacket());
                    // Alice answers only once Bob is in the pool, so the join has finished while
                    // the broadcast is still open.
                    WaitForClients(server, 2);
                    response = new GenericSuccessPacket { Data = "alice got it" };
                }))
                {
                    WaitForClients(server, 1);

                    var answers = new List<string>();
                    Within(() =>
                    {
                        server.BroadcastPacket(new TextPacket("to everyone"), (request, response) => answers.Add(response.Data), true);
                        return true;
                    });
                    // Only Alice's reply is collected, and the broadcast still returns within the
                    // time limit although Bob joined during it.
                    Assert.Equal(new[] { "alice got it" }, answers);
                }
            }
            finally
            {
                if (bob != null)
                    bob.Dispose();
                server.Dispose();
            }
        }
    }
}
