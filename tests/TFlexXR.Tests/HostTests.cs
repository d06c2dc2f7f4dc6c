using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using TFlex;
using Xunit;

public class HostTests : HostFixture
{
	[Fact]
	public void TheFactoryHasAFixedIdAndNoName()
	{
		var factory = new Vive.Factory();
		Assert.Equal(new Guid("193F74F1-EDC2-48B1-BCB4-3C4A3A970F24"), factory.ID);
		Assert.Null(factory.Name);
		Assert.IsType<Vive.Application>(Plugin);
		Assert.Equal(factory.ID, Plugin.ID);
	}

	[Fact]
	public void LoadingAsksForTheLicenceDeclaresTheActionsAndReadsTheSettings()
	{
		Assert.Contains(15u, Host.Licenses);
		foreach (Vive.Command command in Enum.GetValues(typeof(Vive.Command)))
		{
			// Every member of Vive.Command must have its name among the declared controller
			// actions.
			Assert.Contains(Module1.GetCommandName(command), Module1.XRControllerActions);
		}
		unsafe
		{
			// The same value ResetFallsBackToTheShippedDefaults expects after a reset.
			Assert.Equal(0x404040, Module1.GetLoadMenuOptions()->BackgroundColor);
		}
	}

	[Fact]
	public void ToolsRegisterTheCommandsAndTheRibbonTab()
	{
		// Sorted first, because the order of the dictionary's keys is not fixed.
		Assert.Equal(new[] { 100102, 100115, 100116, 100117, 100118, 100119, 100121 }, Plugin.Commands.Keys.OrderBy(id => id));
		Assert.Equal("Stop VR", Plugin.Commands[100102].Prompt);
		Assert.Equal("Start VR", Plugin.Commands[100119].Prompt);
		Assert.True(Plugin.Commands[100118].IconStream.Length > 0);
		Assert.Null(Plugin.Commands[100116].IconStream);
		Assert.Null(Plugin.Commands[100117].IconStream);

		RibbonTab tab = Application.ActiveMainWindow.RibbonBar.Tabs.Last();
		Assert.Equal("VR", tab.Name);
		Assert.Equal(new[] { "", "Commands", "Help" }, tab.Groups.Select(g => g.Name));
		// Buttons are flattened in group order, so this checks both membership and placement
		// across the three groups.
		Assert.Equal(new[] { 100115, 100119, 100102, 100121 }, tab.Groups.SelectMany(g => g.Buttons).Select(b => b.ID));
	}

	[Fact]
	public void UnderTheRefusedLicenceEverythingIsDisabledAndTheMenuStaysEmpty()
	{
		var document = Host.OpenDocument();
		// A camera is selected so that the disabled states cannot be put down to an empty
		// selection.
		document.Selection.Select(AddCamera(document, "Front"));
		Assert.All(Plugin.Commands.Keys, id => Assert.False(Host.UpdateCommand(Plugin, id)));
		// RunCommand gets false from UpdateCommand and returns without calling OnCommand.
		Assert.False(Host.RunCommand(Plugin, 100119));
		Assert.Empty(Host.ShowContextMenu(document).Items);

		// The help keeps the host's own file, even on the VR tab.
		Application.ActiveMainWindow.RibbonBar.ActiveTab = Application.ActiveMainWindow.RibbonBar.Tabs.Last();
		Application.ShowHelp();
		Assert.Equal(Application.GetSystemFilePath("Help.chm", true), Host.HelpFilePath);
		Host.CloseDocument(document);
	}

	// The key is built from the code's own " VR" literals, so the test does not restate them.
	private static IEnumerable<string> HelpKeyNames()
	{
		// Scans the method's IL for the ldstr opcode 0x72. Its 4-byte operand is a string token,
		// which ResolveString turns into the literal.
		MethodInfo method = typeof(HelpPathInfo).GetMethod("GetHelpPath");
		byte[] il = method.GetMethodBody().GetILAsByteArray();
		// Stopping at k + 4 < il.Length keeps all four operand bytes inside the array.
		for (int k = 0; k + 4 < il.Length; k++)
		{
			string literal = null;
			try
			{
				if (il[k] == 0x72)
				{
					// A 0x72 byte inside some other instruction's operand gives a token that does
					// not resolve. The empty catch skips such bytes.
					literal = method.Module.ResolveString(BitConverter.ToInt32(il, k + 1));
				}
			}
			catch (Exception)
			{
			}
			if (literal != null && literal.EndsWith(" VR"))
			{
				// The key is the product folder (the WOW6432Node one when the process is 64-bit),
				// then the literal, a space and the host's major version. A literal ending in "
				// VR" with major version 17 thus gives a key ending in that literal plus " 17".
				yield return string.Format("{0}{1} {2}", IntPtr.Size == 8 ? "SOFTWARE\\WOW6432Node\\IxviVel\\" : "SOFTWARE\\IxviVel\\", literal, Application.Version.Major);
			}
		}
	}

	private static string HelpPathFromTheRegistry(bool fileThere)
	{
		// A random folder under the temp path stands in for a setup directory. The .chm file is
		// created only when fileThere is true.
		string setup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string help = Path.Combine(setup, "Help", "TFlexVR.chm");
		Directory.CreateDirectory(Path.GetDirectoryName(help));
		if (fileThere)
		{
			File.WriteAllText(help, "");
		}
		List<string> keys = HelpKeyNames().ToList();
		// GetHelpPath caches its answer; each try starts without it.
		FieldInfo cached = typeof(HelpPathInfo).GetField("HelpFilePath", BindingFlags.Static | BindingFlags.NonPublic);
		try
		{
			foreach (string key in keys)
			{
				using (RegistryKey language = Registry.LocalMachine.CreateSubKey(key + "\\Eng"))
				{
					// GetHelpPath is expected to read SetupDirectory from the language subkey of
					// each found key.
					language.SetValue("SetupDirectory", setup);
				}
			}
			cached.SetValue(null, null);
			// The expected path collapses to "registry". Any other answer is returned as it
			// stands, so a failed assertion shows the path actually found.
			return HelpPathInfo.GetHelpPath() == help ? "registry" : HelpPathInfo.GetHelpPath();
		}
		finally
		{
			// The keys, the folder and the cache are all cleared even when an assertion fails, so
			// later tests see neither the temporary path nor a stale cached answer.
			keys.ForEach(key => Registry.LocalMachine.DeleteSubKeyTree(key, false));
			Directory.Delete(setup, true);
			cached.SetValue(null, null);
		}
	}

	[Fact]
	public void TheHelpFileIsFoundThroughTheRegistryElseInTheHostsFolder()
	{
		Assert.Equal(2, HelpKeyNames().Count());
		Assert.Equal("registry", HelpPathFromTheRegistry(true));
		// With no file in the setup folder, the lookup falls back to the copy beside the host's
		// own files.
		Assert.Equal(Application.GetSystemFilePath("TFlexVR.chm", true), HelpPathFromTheRegistry(false));
	}

	[Fact]
	public unsafe void ExitStopsVRAndALaterDocumentCloseDoesNotReachStopVive()
	{
		var first = Host.OpenDocument();
		var second = Host.OpenDocument();
		Module1.StartVive(Pointer(first));
		// Exit calls OnExited and Dispose on each plug-in, and VR started on the first document
		// must stop.
		Host.Exit();
		Assert.False(Module1.IsVRWork());

		Module1.StartVive(Pointer(second));
		// CloseDocument still walks the second document's own plug-in list, which Exit does not
		// empty. VR keeps running anyway, so StopVive is called by hand to leave no session behind
		// for later tests.
		Host.CloseDocument(second);
		Assert.True(Module1.IsVRWork());
		Module1.StopVive(Pointer(second));
	}
}
