// Stand-in of the host CAD program itself: the part that loads a plug-in and raises its handlers,
// for the example and the tests. It keeps what the plug-ins handed it.
using System;
using System.Collections.Generic;

namespace TFlex
{
	public static class Host
	{
		public static readonly List<Plugin> Plugins = new List<Plugin>();
		public static readonly List<uint> Licenses = new List<uint>();
		public static string HelpFilePath;
		public static IntPtr HelpTopic;

		public static Plugin Load(PluginFactory factory)
		{
			Plugin plugin = factory.CreateInstance();
			Plugins.Add(plugin);
			plugin.OnInitialize();
			plugin.OnCreateTools();
			return plugin;
		}

		public static Model.Document OpenDocument()
		{
			var document = new Model.Document();
			Application.ActiveDocument = document;
			foreach (var plugin in Plugins)
			{
				plugin.DocumentOpenEventHandler(new DocumentEventArgs(document));
			}
			return document;
		}

		public static void CloseDocument(Model.Document document)
		{
			foreach (var plugin in document.Plugins)
			{
				plugin.ClosingDocumentEventHandler(new DocumentEventArgs(document));
			}
			if (Application.ActiveDocument == document)
			{
				Application.ActiveDocument = null;
			}
		}

		public static Menu ShowContextMenu(Model.Document document)
		{
			var args = new TrackingContextPopupMenuEventArgs(document);
			foreach (var plugin in document.Plugins)
			{
				plugin.TrackingContextPopupMenuEventHandler(args);
			}
			return args.Menu;
		}

		public static bool UpdateCommand(Plugin plugin, int id)
		{
			var command = new Command.CommandUI(id);
			plugin.OnUpdateCommand(command);
			return command.Enabled;
		}

		// A disabled command does not run.
		public static bool RunCommand(Plugin plugin, int id)
		{
			if (!UpdateCommand(plugin, id))
			{
				return false;
			}
			plugin.OnCommand(Application.ActiveDocument, id);
			return true;
		}

		public static void Exit()
		{
			foreach (var plugin in Plugins)
			{
				plugin.OnExited();
				plugin.Dispose();
			}
			Plugins.Clear();
		}
	}
}
