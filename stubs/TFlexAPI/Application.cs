// Stand-in of the host CAD program's API: the application, its main window's ribbon and the
// container that maps documents to the native document pointers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace TFlex
{
	public static class Application
	{
		public static Model.Document ActiveDocument { get; set; }
		public static MainWindow ActiveMainWindow { get; } = new MainWindow();
		public static Version Version { get; set; } = new Version(17, 0);
		public static string RegistryName { get; set; } = "Software\\Host\\17\\Eng";

		// No licence server is reached: every custom licence is refused.
		public static bool GetCustomLicenseStatus(uint id)
		{
			return false;
		}

		public static void InitializeCustomLicense(uint id)
		{
			Host.Licenses.Add(id);
		}

		// The loaded plug-ins may change the help file and topic before the help opens.
		public static void ShowHelp()
		{
			var args = new HelpWindowOpeningEventArgs { HelpFilePath = GetSystemFilePath("Help.chm", true) };
			foreach (var plugin in Host.Plugins)
			{
				plugin.HelpWindowOpeningEventHandler(args);
			}
			Host.HelpFilePath = args.HelpFilePath;
			Host.HelpTopic = args.HelpTopic;
		}

		public static string GetSystemFilePath(string name, bool help)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Program", name);
		}
	}

	public class MainWindow
	{
		public RibbonBar RibbonBar { get; } = new RibbonBar();
	}

	public class RibbonBar
	{
		public readonly List<RibbonTab> Tabs = new List<RibbonTab>();
		public RibbonTab ActiveTab { get; set; }
	}

	public enum RibbonButtonStyle
	{
		ImageAboveText
	}

	public class RibbonTab
	{
		public readonly List<RibbonGroup> Groups = new List<RibbonGroup>();

		public RibbonTab(string name, Guid pluginId, Plugin plugin, Guid metaGuid, bool visible)
		{
			Name = name;
			Application.ActiveMainWindow.RibbonBar.Tabs.Add(this);
		}

		public string Name { get; }
		public Guid GUID { get; } = Guid.NewGuid();

		public RibbonGroup AddGroup(string name)
		{
			var group = new RibbonGroup(name);
			Groups.Add(group);
			return group;
		}
	}

	public class RibbonGroup
	{
		public readonly List<RibbonButton> Buttons = new List<RibbonButton>();

		public RibbonGroup(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public RibbonButton AddButton(int id, string text, Plugin plugin, RibbonButtonStyle style)
		{
			var button = new RibbonButton { ID = id, Text = text };
			Buttons.Add(button);
			return button;
		}
	}

	public class RibbonButton
	{
		public int ID { get; set; }
		public string Text { get; set; }
	}
}

namespace TFlex.Container
{
	public static class Manager
	{
		// The pointer is a handle that leads back to the same document.
		public static IntPtr GetDocumentPtr(Model.Document document)
		{
			if (document.Handle == IntPtr.Zero)
			{
				document.Handle = GCHandle.ToIntPtr(GCHandle.Alloc(document));
			}
			return document.Handle;
		}

		public static Model.Document GetDocument(IntPtr pointer)
		{
			return (Model.Document)GCHandle.FromIntPtr(pointer).Target;
		}
	}
}

namespace TFlex.Scene
{
	// Native scene types, used by pointer only.
	public struct FaceMaterial { }
	public struct IScene { }
	public struct IRenderTarget { }
}
