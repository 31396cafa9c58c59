/*
 * Reads plugin entries from Plugins.xml and manages their lifetime. Init creates a PluginInstance
 * for each plugin element under the root and creates the named type only when the entry is
 * enabled. Load and Unload then call into every created plugin, and Unload also empties the list,
 * so the calls run in the order Init, Load, Unload.
 */
using RenbeTra.Automation.Plugin;
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Holds one configuration entry; Plugin stays null when the entry is disabled.
	/// </summary>
	public class PluginInstance
	{

		private string _Name;
		private string _Type;
		private bool _Enabled;
		private IPlugin _Plugin;
		public IPlugin Plugin
		{
			get { return _Plugin; }
			set { _Plugin = value; }
		}
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		public string Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}
		public PluginInstance(string name, string type, bool enabled)
		{
			_Name = name;
			_Type = type;
			_Enabled = enabled;
		}
	}
	/// <summary>
	/// Summary description for PluginManager.
	/// </summary>
	public class PluginManager
	{

		private const string PLUGIN_NODE = "plugin";
		private const string NAME_ATTRIBUTE = "name";
		private const string ENABLED_ATTRIBUTE = "enabled";
		private const string TYPE_ATTRIBUTE = "type";
		private const string PLUGIN_XML_FILENAME = "Plugins.xml";

		public ArrayList _Plugins = new ArrayList();
		public ArrayList Plugins
		{
			get { return _Plugins; }
		}



		public void Init()
		{
			// A missing file leaves the list unchanged and creates no plugins.
			string path = WinFormsUtility.FullPath(PLUGIN_XML_FILENAME);
			if (!File.Exists(path))
				return;
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlElement xmlnode in doc.DocumentElement.SelectNodes(PLUGIN_NODE))
			{
				string name = xmlnode.GetAttribute(NAME_ATTRIBUTE);
				string enabled = xmlnode.GetAttribute(ENABLED_ATTRIBUTE);
				string type = xmlnode.GetAttribute(TYPE_ATTRIBUTE);
				// Convert.ToBoolean accepts "true" or "false" in any case. A missing enabled
				// attribute yields an empty string, which it rejects with a FormatException.
				PluginInstance plugin = new PluginInstance(name, type, Convert.ToBoolean(enabled));
				if (plugin.Enabled)
				{
					// Passing true makes an unresolvable name throw instead of returning null. The
					// name needs an assembly qualifier unless the type lives in the calling
					// assembly or mscorlib.
					Type t = Type.GetType(type, true);
					IPlugin p = (IPlugin)Activator.CreateInstance(t);
					plugin.Plugin = p;
				}
				// Disabled entries are added too, so Plugins lists every configured entry.
				_Plugins.Add(plugin);
			}
		}

		public void Load()
		{
			foreach (PluginInstance plugin in _Plugins)
				if (plugin.Plugin != null)
					plugin.Plugin.Load();
		}

		public void Unload()
		{
			foreach (PluginInstance plugin in _Plugins)
				if (plugin.Plugin != null)
					plugin.Plugin.Unload();
			// Init adds to the list without clearing it, so this clear is what lets a later Init
			// start from an empty list.
			_Plugins.Clear();
		}




	}
}
