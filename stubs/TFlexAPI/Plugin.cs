// Stand-in of the host CAD program's API: plug-ins and their factories. Only the members the
// plug-in uses; the host's side that drives them is in Host.cs.
using System;
using System.Collections.Generic;

namespace TFlex
{
	public abstract class PluginFactory
	{
		public abstract Plugin CreateInstance();
		public abstract Guid ID { get; }
		public abstract string Name { get; }
	}

	public class Plugin : IDisposable
	{
		private readonly PluginFactory factory;

		// Commands the plug-in registered, by ID.
		public readonly Dictionary<int, Command.CommandParameters> Commands = new Dictionary<int, Command.CommandParameters>();

		public Plugin(PluginFactory factory)
		{
			this.factory = factory;
		}

		public Guid ID => factory.ID;

		public void RegisterCommand(int id, Command.CommandParameters parameters)
		{
			Commands[id] = parameters;
		}

		protected internal virtual void OnInitialize() { }
		protected internal virtual void OnCreateTools() { }
		protected internal virtual void OnExited() { }
		protected internal virtual void OnCommand(Model.Document document, int id) { }
		protected internal virtual void OnUpdateCommand(Command.CommandUI command) { }
		protected internal virtual void DocumentOpenEventHandler(DocumentEventArgs args) { }
		protected internal virtual void ClosingDocumentEventHandler(DocumentEventArgs args) { }
		protected internal virtual void TrackingContextPopupMenuEventHandler(TrackingContextPopupMenuEventArgs args) { }
		protected internal virtual void HelpWindowOpeningEventHandler(HelpWindowOpeningEventArgs args) { }

		public virtual void Dispose() { }
	}

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(Model.Document document)
		{
			Document = document;
		}

		public Model.Document Document { get; }
	}

	public class TrackingContextPopupMenuEventArgs : DocumentEventArgs
	{
		public TrackingContextPopupMenuEventArgs(Model.Document document) : base(document) { }

		public Menu Menu { get; } = new Menu();
	}

	public class HelpWindowOpeningEventArgs : EventArgs
	{
		public string HelpFilePath { get; set; }
		public IntPtr HelpTopic { get; set; }
	}

	public class Menu
	{
		// Entries in order; a separator has ID 0 and no text.
		public readonly List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();

		public void Append(int id, string text, Plugin plugin)
		{
			Items.Add(new KeyValuePair<int, string>(id, text));
		}

		public void AppendSeparator()
		{
			Items.Add(new KeyValuePair<int, string>(0, null));
		}
	}
}

namespace TFlex.Command
{
	public class CommandParameters
	{
		public string Prompt { get; set; }
		public System.IO.Stream IconStream { get; set; }
	}

	public class CommandUI
	{
		public CommandUI(int id)
		{
			ID = id;
		}

		public int ID { get; }

		// Commands start enabled; a handler that does not call Enable leaves them so.
		public bool Enabled { get; private set; } = true;

		public void Enable(bool enable)
		{
			Enabled = enable;
		}
	}
}
