using System;
using System.Collections;
using System.Configuration;
using System.Threading;
using RenbeTra.Automation;
using RenbeTra.Automation.Plugin;

namespace RenbeTra.Collaboration
{
	/// <summary>
	/// The Collaboration tool bar: Host shares the open project, Join downloads the host's project
	/// and keeps it in step, Leave ends either. The port, the host's address and the user's name
	/// come from the application's config file. Network events reach the user on the UI thread.
	/// </summary>
	public class CollaborationPlugin : IPlugin
	{
		Server _Server;
		Client _Client;
		SynchronizationContext _UI;

		public void Load()
		{
			_UI = SynchronizationContext.Current;
			// The bar is added before its items: ctlTop makes buttons only for items added later.
			ToolBar bar = _Application.ToolBars.New("Collaboration");
			_Application.ToolBars.Add(bar);
			bar.Items.Add(bar.Items.New("Host", string.Empty, null));
			bar.Items.Add(bar.Items.New("Join", string.Empty, null));
			bar.Items.Add(bar.Items.New("Leave", string.Empty, null));
			bar.OnClick += new ToolBarItemClickHandler(Bar_OnClick);
		}

		/// <summary>
		/// Stops what is running; Leave and Quit come here.
		/// </summary>
		public void Unload()
		{
			if (_Client != null)
				_Client.Stop();
			if (_Server != null)
				_Server.Stop();
			_Client = null;
			_Server = null;
		}

		/// <summary>
		/// One session at a time: Host and Join first leave the running one.
		/// </summary>
		void Bar_OnClick(ToolBarItem item, object source)
		{
			Unload();
			int port = int.Parse(ConfigurationManager.AppSettings["Collaboration.Port"]);
			string name = ConfigurationManager.AppSettings["Collaboration.UserName"];
			try
			{
				if (item.Name == "Host")
				{
					_Server = new Server();
					_Server.OnParticipantAdd += new ParticipantAddHandler(Joined);
					_Server.OnParticipantRemoved += new ParticipantRemoveHandler(Left);
					_Server.OnInvalidData += new InvalidDataReceiveHandler(InvalidData);
					_Server.OnWorkStart += new WorkStartHandler(Status);
					_Server.OnWorkEnd += new WorkEndHandler(Status);
					_Server.Start(port, name);
				}
				else if (item.Name == "Join")
				{
					_Client = new Client();
					_Client.OnParticipantAdd += new ParticipantAddHandler(Joined);
					_Client.OnParticipantRemove += new ParticipantRemoveHandler(Left);
					_Client.OnInvalidData += new InvalidDataReceiveHandler(InvalidData);
					_Client.OnParticipantListReceive += new ParticipantListReceiveHandler(ParticipantList);
					_Client.OnConnectionClosed += new ConnectionClosedHandler(Closed);
					_Client.OnWorkStart += new WorkStartHandler(Status);
					_Client.OnWorkEnd += new WorkEndHandler(Status);
					_Client.Start(ConfigurationManager.AppSettings["Collaboration.Host"], port, name);
					_Client.DownloadProject();
					_Client.AttachProject();
				}
			}
			catch (Exception e)
			{
				Unload();
				_Application.ShowMessage(e.Message, "Collaboration");
			}
		}

		bool Joined(string uniqueID, string name) { _UI.Post(new SendOrPostCallback(Notify), name + " joined the session."); return true; }
		bool Left(string uniqueID, string name) { _UI.Post(new SendOrPostCallback(Notify), name + " left the session."); return true; }
		void Closed(Exception x) { _UI.Post(new SendOrPostCallback(Notify), "The session has ended."); }
		void InvalidData(string errorMessage) { _UI.Post(new SendOrPostCallback(ShowMessage), errorMessage); }
		void Status(string status) { _UI.Post(new SendOrPostCallback(ShowStatus), status); }

		void Notify(object message) { _Application.Notify((string)message, "Collaboration"); }
		void ShowMessage(object message) { _Application.ShowMessage((string)message, "Collaboration"); }
		void ShowStatus(object status) { _Application.ShowStatus(0, (string)status); }

		/// <summary>
		/// Client raises it without a null check; the joins are already told one by one.
		/// </summary>
		void ParticipantList(ArrayList participants)
		{
		}
	}
}
