using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

public class SessionTests : HostFixture
{
	/// <summary>
	/// Cast anew on every read, so it follows whatever vrRender holds at that moment.
	/// </summary>
	private static unsafe XRRender* Render => (XRRender*)Module1.vrRender;

	[Fact]
	public unsafe void AClickInTheSceneMenuStartsVROnThatCameraWithTheSettingsBackground()
	{
		var document = Host.OpenDocument();
		AddCamera(document, "Front");
		var side = AddCamera(document, "Side");
		ContextMenuStrip menu = Module1.CreateCameraContextMenu(document, "StartVRSceneMenu");
		// Lists one entry per camera, in the order the cameras were created.
		Assert.Equal(new[] { "Front", "Side" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));

		// Clicking the second entry makes Side the whole selection and starts a scene session on
		// this document.
		menu.Items[1].PerformClick();
		Assert.Equal(new ModelObject[] { side }, document.Selection.Objects);
		Assert.True(Module1.IsVRWork());
		Assert.True(Module1.vrSceneStart);
		Assert.True(Module1.vrDocument == Pointer(document));
		Assert.True(Module1.IsViveSystemReady(Module1.GetViveSystem()));
		Assert.Equal(Module1.GetLoadMenuOptions()->BackgroundColor, Render->BgColor);
		Assert.Equal(new[] { 1440, 1600 }, new[] { Render->Width, Render->Height });
		Assert.Equal(1, Render->CameraLighting);
		Assert.Equal(new[] { 1, 1 }, new[] { Render->Frames[0], Render->Frames[1] });
		Assert.Equal(1u, Render->Targets[1]);
	}

	[Fact]
	public unsafe void WithNoSettingsFileAClickStartsVRWithTheSettingsAlreadyRead()
	{
		// With no user file, GetSettingsPath names the default shipped beside the plug-in.
		string shipped = Module1.GetSettingsPath(Module1.GetLoadMenuOptions());
		// The shipped file is moved aside only for this test, and the finally block puts it back
		// so later tests find it.
		System.IO.File.Move(shipped, shipped + ".away");
		try
		{
			var document = Host.OpenDocument();
			AddCamera(document, "Front");
			Module1.CreateCameraContextMenu(document, "StartVRSceneMenu").Items[0].PerformClick();
			Assert.True(Module1.IsVRWork());
			// Still the shipped background, taken from the options that were read before the file
			// was moved.
			Assert.Equal(0x404040, Render->BgColor);
		}
		finally
		{
			System.IO.File.Move(shipped + ".away", shipped);
		}
	}

	[Fact]
	public void TheCreateCameraEntryMakesANamedCameraAndStartsVR()
	{
		var document = Host.OpenDocument();
		ContextMenuStrip menu = Module1.CreateCameraContextMenu(document, "StartVRSceneMenu");
		// With no camera in the document, the menu offers only this entry.
		Assert.Equal("Create Camera", menu.Items.Cast<ToolStripItem>().Single().Text);

		menu.Items[0].PerformClick();
		var camera = (PerspectiveCamera)document.Cameras.Cast<object>().Single();
		Assert.Equal("VR Camera", camera.DisplayName);
		// One base transformation group holds a rotation of 90 about X, followed by -90 about Y.
		Assert.Equal(new[] { new KeyValuePair<TransformationCoordinate, double>(TransformationCoordinate.X, 90), new KeyValuePair<TransformationCoordinate, double>(TransformationCoordinate.Y, -90) }, camera.Transformations.Groups.Single().Rotations);
		Assert.Equal(new ModelObject[] { camera }, document.Selection.Objects);
		Assert.True(Module1.IsVRWork());
	}

	[Fact]
	public unsafe void TheContextMenuStartUsesTheSelectedCameraAndTheLightMode()
	{
		var document = Host.OpenDocument();
		document.Selection.Select(AddCamera(document, "Front"));
		Module1.GetLoadMenuOptions()->LightMode = Module1.GetLightModeByName("SceneLightOnly");
		// An unchanged settings file is not read again, so the light mode stays.
		Run(100118);
		Assert.True(Module1.IsVRWork());
		// Started by the command rather than the scene menu, so this flag stays false.
		Assert.False(Module1.vrSceneStart);
		Assert.Equal(0, Render->CameraLighting);
	}

	[Fact]
	public unsafe void StopAndClosingTheDocumentEndVRButClosingAnotherDocumentDoesNot()
	{
		var other = Host.OpenDocument();
		var document = Host.OpenDocument();
		Module1.StartVive(Pointer(document));
		// 100102 is the Stop VR command, and stopping also releases the Vive system.
		Run(100102);
		Assert.False(Module1.IsVRWork());
		Assert.True(Module1.GetViveSystem() == null);

		Module1.StartVive(Pointer(document));
		// Closing a document other than the one in VR leaves the session running.
		Host.CloseDocument(other);
		Assert.True(Module1.IsVRWork());
		Host.CloseDocument(document);
		Assert.False(Module1.IsVRWork());
	}

	[Fact]
	public unsafe void ASelectionWithoutACameraIsNotACameraSelection()
	{
		var document = Host.OpenDocument();
		// Only a plain ModelObject is selected, with no camera among the selection.
		document.Selection.Select(new ModelObject(document));
		Assert.False(Module1.IsCameraSelected(Pointer(document)));
	}
}
