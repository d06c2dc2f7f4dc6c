using System;
using System.IO;
using System.Reflection;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host around each test: the user's settings live in a fresh folder, the plug-in is
/// loaded through its factory, and it exits when the test ends.
/// </summary>
public abstract class HostFixture : IDisposable
{
	protected readonly Plugin Plugin;

	protected HostFixture()
	{
		Module1.SettingsFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Plugin = Host.Load(new Vive.Factory());
	}

	public void Dispose()
	{
		Host.Exit();
		if (Directory.Exists(Module1.SettingsFolder))
		{
			Directory.Delete(Module1.SettingsFolder, true);
		}
	}

	// Runs a command behind the licence check, as the plug-in's own handler.
	protected void Run(int id)
	{
		typeof(Vive.Application).GetMethod("OnCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Plugin, new object[] { Application.ActiveDocument, id });
	}

	protected static PerspectiveCamera AddCamera(Document document, string name)
	{
		return new PerspectiveCamera(document) { Name = name };
	}

	internal static unsafe CTfw32Doc* Pointer(Document document)
	{
		return (CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(document);
	}
}
