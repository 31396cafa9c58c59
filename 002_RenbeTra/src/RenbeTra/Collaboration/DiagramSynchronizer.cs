using System.Threading;
using System.Xml;
using RenbeTra.Automation;
using RenbeTra.Network.Framework;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.XMLPersistanceModel;
using RenbeTra.Collaboration.Packets;

namespace RenbeTra.Collaboration
{
	/// <summary>
	/// Keeps the diagrams of _Application.Project in step with the peers: a change recorded on a
	/// diagram, an undo and a redo go out through OnSendDiagram, and the packets of the peers are
	/// applied to the diagram of the same name on the thread that created the synchronizer (the
	/// UI thread in the program).
	/// </summary>
	public class DiagramSynchronizer
	{
		public event SendDiagram OnSendDiagram;

		SynchronizationContext _Context = SynchronizationContext.Current;

		// Set while a peer's packet is applied, so it is not sent back out.
		bool _Applying;

		/// <summary>
		/// Listens to the project's diagram collection, so diagrams loaded or added later are
		/// heard too.
		/// </summary>
		public void BindProject()
		{
			_Application.Project.Diagrams.OnItemEndUpdate += new ItemEndUpdateHandler(Diagrams_OnItemEndUpdate);
			_Application.Project.Diagrams.OnItemUndo += new ItemUndoStateHandler(Diagrams_OnItemUndo);
			_Application.Project.Diagrams.OnItemRedo += new ItemRedoStateHandler(Diagrams_OnItemRedo);
		}

		public void ReleaseProject()
		{
			_Application.Project.Diagrams.OnItemEndUpdate -= new ItemEndUpdateHandler(Diagrams_OnItemEndUpdate);
			_Application.Project.Diagrams.OnItemUndo -= new ItemUndoStateHandler(Diagrams_OnItemUndo);
			_Application.Project.Diagrams.OnItemRedo -= new ItemRedoStateHandler(Diagrams_OnItemRedo);
		}

		/// <summary>
		/// The project as XmlPersist saves it, with the name of the diagram selected here.
		/// </summary>
		public Packet GetProjectPacketHandler()
		{
			Packet[] packets = new Packet[1];
			Run(new SendOrPostCallback(MakeProjectPacket), packets);
			return packets[0];
		}

		void MakeProjectPacket(object packets)
		{
			Diagram current = _Application.Project.Diagrams.Selected;
			((Packet[])packets)[0] = new PacketGetProjectResponse(new XmlPersist().Save(_Application.Project).OuterXml, current == null ? null : current.Name);
		}

		public void UpdateDiagram(PacketDiagramUpdateRequest packet)
		{
			Run(new SendOrPostCallback(Apply), packet);
		}

		public void UndoDiagramState(PacketUndoDiagramState packet)
		{
			Run(new SendOrPostCallback(Apply), packet);
		}

		public void RedoDiagramState(PacketRedoDiagramState packet)
		{
			Run(new SendOrPostCallback(Apply), packet);
		}

		/// <summary>
		/// Applies a peer's packet to the diagram of that name; one missing here is left alone. An
		/// update is recorded under the peer's state name, as a local change is recorded, so an
		/// undo from the peer finds the same step here; then the diagram is rebuilt from its XML.
		/// </summary>
		void Apply(object packet)
		{
			PacketDiagramUpdateRequest update = packet as PacketDiagramUpdateRequest;
			Diagram diagram = _Application.Project.Diagrams[update != null ? update.DiagramName : packet is PacketUndoDiagramState
				? ((PacketUndoDiagramState)packet).DiagramName : ((PacketRedoDiagramState)packet).DiagramName];
			if (diagram == null)
				return;
			_Applying = true;
			try
			{
				if (packet is PacketUndoDiagramState)
					diagram.Undo();
				else if (packet is PacketRedoDiagramState)
					diagram.Redo();
				else
				{
					diagram.BeginUpdate(update.DiagramLastState);
					diagram.Model.ShapeList.Clear();
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(update.Data);
					new XmlPersist().CreateShapesFromXml(diagram.Model, doc.DocumentElement.ChildNodes, false);
					diagram.EndUpdate();
				}
			}
			finally
			{
				_Applying = false;
			}
		}

		/// <summary>
		/// Runs the work on the synchronizer's thread and waits for it: the windows listen to the
		/// project, and XmlPersist writes to the Output window.
		/// </summary>
		void Run(SendOrPostCallback work, object state)
		{
			if (_Context == null)
				work(state);
			else
				_Context.Send(work, state);
		}

		/// <summary>
		/// The relayed item is the part that changed (the model, a method, or the diagram itself);
		/// its diagram is found up the parents.
		/// </summary>
		void Diagrams_OnItemEndUpdate(ItemBase item)
		{
			object parent = item;
			while (parent != null && !(parent is Diagram))
				parent = parent is ItemBase ? ((ItemBase)parent).Parent : ((CollectionBase)parent).Parent;
			Diagram diagram = parent as Diagram;
			if (_Applying || diagram == null || OnSendDiagram == null)
				return;

			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<state />");
			new XmlPersist().ConvertDiagramToXml(doc, diagram, doc.DocumentElement, false);
			string lastState = diagram.States.Count > 0 ? diagram.LastState().Name : string.Empty;
			OnSendDiagram(new PacketDiagramUpdateRequest(diagram.Name, lastState, doc.DocumentElement.InnerXml));
		}

		void Diagrams_OnItemUndo(ItemBase item)
		{
			if (!_Applying && item is Diagram && OnSendDiagram != null)
				OnSendDiagram(new PacketUndoDiagramState(((Diagram)item).Name));
		}

		void Diagrams_OnItemRedo(ItemBase item)
		{
			if (!_Applying && item is Diagram && OnSendDiagram != null)
				OnSendDiagram(new PacketRedoDiagramState(((Diagram)item).Name));
		}
	}
}
