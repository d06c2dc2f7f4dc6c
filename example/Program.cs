// The start: plays the host's part. Loads the plug-in through Vive.Factory, opens a document with
// a camera, prints what the plug-in registered and answered, then closes the document and exits.
using System;
using TFlex;

static class Program
{
	static void Main()
	{
		var factory = new Vive.Factory();
		// Load creates the plug-in, adds it to Host.Plugins and runs OnInitialize then
		// OnCreateTools, so its commands, ribbon tabs and licence requests exist before the lines
		// below print them.
		Plugin plugin = Host.Load(factory);
		Console.WriteLine("Loaded {0} ({1}), licences asked: {2}", plugin.GetType().FullName, factory.ID, string.Join(", ", Host.Licenses));

		Console.WriteLine("Commands:");
		foreach (var command in plugin.Commands)
		{
			Console.WriteLine("  {0}  {1,-20} icon: {2}", command.Key, command.Value.Prompt, command.Value.IconStream == null ? "none" : command.Value.IconStream.Length + " bytes");
		}
		foreach (RibbonTab tab in Application.ActiveMainWindow.RibbonBar.Tabs)
		{
			Console.WriteLine("Ribbon tab \"{0}\":", tab.Name);
			foreach (RibbonGroup group in tab.Groups)
			{
				Console.WriteLine("  group \"{0}\": {1}", group.Name, string.Join(", ", group.Buttons.ConvertAll(b => b.ID + " " + b.Text)));
			}
		}

		var document = Host.OpenDocument();
		// The camera's constructor adds it to the document, so it is already there when the
		// plug-in's commands are asked for their state.
		var camera = new TFlex.Model.Model3D.PerspectiveCamera(document) { Name = "Front" };
		document.Selection.Select(camera);
		Console.WriteLine("Opened a document with camera \"{0}\" selected.", camera.DisplayName);

		Console.WriteLine("Command states:");
		foreach (int id in plugin.Commands.Keys)
		{
			// Each check starts from an enabled CommandUI, so the printed state is whatever the
			// plug-in's OnUpdateCommand leaves.
			Console.WriteLine("  {0}  {1}", id, Host.UpdateCommand(plugin, id) ? "enabled" : "disabled");
		}
		// Only plug-ins that attached themselves to this document get the menu event; with none
		// attached, the menu stays empty.
		var menu = Host.ShowContextMenu(document);
		// Separators have null text, so they print as "-".
		Console.WriteLine("Context menu entries: {0}", menu.Items.Count == 0 ? "none" : string.Join(", ", menu.Items.ConvertAll(i => i.Value ?? "-")));

		Application.ShowHelp();
		Console.WriteLine("Help opens: {0} (topic {1})", Host.HelpFilePath, Host.HelpTopic);

		Host.CloseDocument(document);
		// Exit runs OnExited and then Dispose on each plug-in and clears the list, so plugin must
		// not be used after this.
		Host.Exit();
		Console.WriteLine("Closed the document and exited.");
	}
}
