using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using RenbeTra.Automation;
using RenbeTra.Collaboration;
using RenbeTra.Collaboration.Packets;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Network.Framework;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.XMLPersistanceModel;
using Xunit;

namespace RenbeTra.Tests
{
    /// <summary>
    /// A host sharing _Application's project and two peers on 127.0.0.1. _Application holds one
    /// project per process, so the peers are plain CollaborationClients sending what a Client sends.
    /// </summary>
    [Collection("Application")]
    public class CollaborationTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly Server _Host = new Server();
        private readonly Diagram _Diagram;
        private readonly CollaborationClient _Alice;
        private readonly CollaborationClient _Bob;
        private readonly BlockingCollection<Packet> _HeardByBob = new BlockingCollection<Packet>();
        private readonly CountdownEvent _Joined = new CountdownEvent(2);
        private readonly int _Port = NetworkTests.FreePort();
        private string _Removed;

        public CollaborationTests()
        {
            _Diagram = _Application.Project.Diagrams.New(DiagramTypeEnum.UseCase, "Ordering");
            _Application.Project.Diagrams.Add(_Diagram);
            _Diagram.Selected = true;
            SymbolBuilder.Build(_Diagram.Model, typeof(ActorSymbol), 30, 40);

            _Host.OnParticipantAdd += (id, name) => { if (!_Joined.IsSet) _Joined.Signal(); return true; };
            _Host.OnParticipantRemoved += (id, name) => { _Removed = name; return true; };
            _Host.OnInvalidData += error => { };
            _Host.OnWorkStart += status => { };
            _Host.OnWorkEnd += status => { };
            // The host applies packets on the thread that starts it; this one runs no message loop.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            _Host.Start(_Port, "Host");
            SynchronizationContext.SetSynchronizationContext(context);
            _Alice = Join(_Port, "Alice", new BlockingCollection<Packet>());
            _Bob = Join(_Port, "Bob", _HeardByBob);

            // A broadcast reaches the peers the host lists as participants.
            Assert.True(_Joined.Wait(Wait));
            Assert.True(SpinWait.SpinUntil(() => ((PacketGetParticipantListResponse)_Bob.SendPacket(new PacketGetParticipantList())).Participants.Count == 4, Wait));
        }

        public void Dispose()
        {
            _Host.Stop();
            _Alice.Dispose();
            _Bob.Dispose();
            _Application.Project.IsDirty = false;
            _Application.New();
        }

        private static CollaborationClient Join(int port, string name, BlockingCollection<Packet> heard)
        {
            string id = Guid.NewGuid().ToString();
            CollaborationClient peer = new CollaborationClient("127.0.0.1", port, id, name);
            peer.Connect((Packet request, out Packet response) =>
            {
                if (!(request is PacketAskForID))
                    heard.Add(request);
                response = request is PacketAskForID ? new PacketAskForIDResponse(id, name) : new GenericSuccessPacket();
            }, (client, error) => { });
            return peer;
        }

        private T HeardByBob<T>() where T : Packet
        {
            Packet packet;
            while (_HeardByBob.TryTake(out packet, Wait))
                if (packet is T)
                    return (T)packet;
            throw new TimeoutException("Bob heard no " + typeof(T).Name);
        }

        [Fact]
        public void JoiningReturnsTheProjectWithItsDiagrams()
        {
            PacketGetProjectResponse answer = (PacketGetProjectResponse)_Alice.SendPacket(new PacketGetProject());

            string file = Path.GetTempFileName();
            Project project = new Project("Alice's copy");
            try
            {
                File.WriteAllText(file, answer.ProjectXml);
                new XmlPersist().Load(project, file);
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Equal("Ordering", answer.CurrentDiagramName);
            Diagram diagram = Assert.Single(project.Diagrams.Cast<Diagram>());
            ActorSymbol actor = Assert.Single(diagram.Model.ShapeList.OfType<ActorSymbol>());
            Assert.Equal(("Ordering", 30, 40), (diagram.Name, actor.X, actor.Y));
        }

        [Fact]
        public void AnUpdateFromAPeerIsAppliedToTheHostDiagramAndBroadcast()
        {
            Diagram moved = new Diagram("Ordering", DiagramTypeEnum.UseCase, null);
            SymbolBuilder.Build(moved.Model, typeof(ActorSymbol), 70, 80);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<state />");
            new XmlPersist().ConvertDiagramToXml(doc, moved, doc.DocumentElement, false);

            _Alice.SendPacket(new PacketDiagramUpdateRequest("Ordering", "Move", doc.DocumentElement.InnerXml));

            ActorSymbol actor = Assert.Single(_Diagram.Model.ShapeList.OfType<ActorSymbol>());
            Assert.Equal((70, 80), (actor.X, actor.Y));
            PacketDiagramUpdateRequest broadcast = HeardByBob<PacketDiagramUpdateRequest>();
            Assert.Equal(("Ordering", "Move", doc.DocumentElement.InnerXml), (broadcast.DiagramName, broadcast.DiagramLastState, broadcast.Data));
        }

        [Fact]
        public void ATitleTypedInAShapeEditorIsSentToThePeers()
        {
            using (EditorBase editor = new EditorBase())
            {
                editor.Initialize(_Diagram.Model);
                editor.SetShape(_Diagram.Model.ShapeList[0]);
                editor.Controls.Find("inkTitle", true)[0].Text = "AnnThree";
                editor.Terminate();
            }

            PacketDiagramUpdateRequest update = HeardByBob<PacketDiagramUpdateRequest>();
            Assert.Contains("AnnThree", update.Data);
        }

        [Fact]
        public void ADepartingPeerIsAnnouncedAsRemoved()
        {
            Client carol = new Client();
            string left = null;
            ManualResetEventSlim told = new ManualResetEventSlim();
            carol.OnParticipantAdd += (id, name) => true;
            carol.OnParticipantRemove += (id, name) => { left = name; told.Set(); return true; };
            carol.OnParticipantListReceive += participants => { };
            carol.OnWorkStart += status => { };
            carol.OnWorkEnd += status => { };
            carol.Start("127.0.0.1", _Port, "Carol");
            try
            {
                _Alice.Dispose();

                PacketParticipantRemoved removed = HeardByBob<PacketParticipantRemoved>();
                Assert.Equal("Alice", removed.ParticipantName);
                Assert.Equal("Alice", _Removed);
                Assert.True(told.Wait(Wait));
                Assert.Equal("Alice", left);
            }
            finally
            {
                carol.Stop();
            }
        }
    }
}
