/*
 * Covers how XML settings files fill the LoadMenuOptions struct that Module1.GetLoadMenuOptions
 * points to, and how the file's write-time stamp decides when the file is read again. It also
 * covers the dialog's write-and-reread round trip, reset to the shipped defaults, and loading a
 * chosen file into the user's own settings file. All tests share the one struct, so each test sets
 * the values it checks.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

public class SettingsTests : HostFixture
{
	/// <summary>
	/// Every test reads and writes the one struct this pointer reaches.
	/// </summary>
	private static unsafe LoadMenuOptions* Options => Module1.GetLoadMenuOptions();

	private static string WriteSettings(string body)
	{
		// Chosen files go to chosen.xml in the settings folder, and the folder is created first.
		string path = Path.Combine(Module1.SettingsFolder, "chosen.xml");
		Directory.CreateDirectory(Module1.SettingsFolder);
		File.WriteAllText(path, "<VRSettings>" + body + "</VRSettings>");
		return path;
	}

	[Fact]
	public unsafe void EachElementOfTheFileIsReadIntoTheOptions()
	{
		Module1.LoadVRSettings(WriteSettings("<BackgroundColor r='1' g='2' b='3'/><TextColor r='1' g='2' b='3'/><Light mode='AddCameraLight'/><Command name='Teleport'/><Command name='Annotation'/>"));
		Assert.Equal(0x010203, Options->BackgroundColor);
		Assert.Equal(0x030201, Options->TextColor);
		Assert.Equal(2, Options->LightMode);
		// Only the named commands get their bits, so every other command ends up off.
		Assert.Equal((1 << (int)Vive.Command.Teleport) | (1 << (int)Vive.Command.Annotation), Options->Commands);

		// An incomplete colour keeps the one before.
		Module1.LoadVRSettings(WriteSettings("<BackgroundColor r='9'/>"));
		// FileTime is the user file's last write time in DateTime.ToBinary form, which shows that
		// loading wrote the user file.
		Assert.Equal(File.GetLastWriteTime(Module1.GetUserSettingsPath()).ToBinary(), Options->FileTime);
		Assert.Equal(0x010203, Options->BackgroundColor);
	}

	[Fact]
	public unsafe void TheFileIsReadAgainOnlyAfterItsWriteTimeChanges()
	{
		string path = Module1.GetUserSettingsPath();
		File.Copy(WriteSettings("<BackgroundColor r='0' g='0' b='1'/>"), path);
		// A fixed write time lets the next step rewrite the file without changing its stamp.
		File.SetLastWriteTime(path, new DateTime(2026, 1, 1));
		Module1.ReloadSettingsIfChanged(Options);
		Assert.Equal(1, Options->BackgroundColor);

		File.WriteAllText(path, "<VRSettings><BackgroundColor r='0' g='0' b='2'/></VRSettings>");
		File.SetLastWriteTime(path, new DateTime(2026, 1, 1));
		Module1.ReloadSettingsIfChanged(Options);
		// The content changed but the stamp did not, so the old value 1 stays.
		Assert.Equal(1, Options->BackgroundColor);

		File.SetLastWriteTime(path, new DateTime(2026, 1, 2));
		Module1.ReloadSettingsIfChanged(Options);
		Assert.Equal(2, Options->BackgroundColor);
	}

	[Fact]
	public unsafe void AnUnknownCommandThrowsAndKeepsTheStampAndTheOptions()
	{
		long stamp = Options->FileTime;
		int background = Options->BackgroundColor;
		Assert.Throws<Exception>(() => Module1.LoadVRSettings(WriteSettings("<BackgroundColor r='1' g='2' b='3'/><Command name='Fly'/>")));
		// The failed read sets neither the stamp nor the background colour from the file's first
		// element, so nothing is applied in part.
		Assert.Equal(stamp, Options->FileTime);
		Assert.Equal(background, Options->BackgroundColor);
	}

	[Fact]
	public unsafe void TheDialogsOkWritesAFileThatReadsBackTheSame()
	{
		using (var form = new Vive.SettingsForm(Options))
		{
			Assert.Equal(Vive.Command.Move, ((CommandListItem)form.CommandList.Items[0]).Command);
			form.BackgroundButton.BackColor = Color.FromArgb(10, 20, 30);
			// A COLORREF stores 40, 50, 60 with red lowest: (60 << 16) | (50 << 8) | 40 =
			// 0x3c3228.
			form.TextButton.BackColor = Color.FromArgb(40, 50, 60);
			form.LightModeBox.SelectedItem = "SceneLightOnly";
			form.CommandList.SetItemChecked(0, false);
			form.OnOk(null, EventArgs.Empty);
			Assert.True(((CommandListItem)form.CommandList.Items[0]).Disable);
		}
		LoadMenuOptions written = *Options;
		*Options = default(LoadMenuOptions);
		Module1.ReloadSettingsIfChanged(Options);
		Assert.Equal(0x0a141e, Options->BackgroundColor);
		Assert.Equal(0x3c3228, Options->TextColor);
		Assert.Equal(1, Options->LightMode);
		Assert.Equal(0, Options->Commands & (1 << (int)Vive.Command.Move));
		Assert.Equal(written.Commands, Options->Commands);
	}

	[Fact]
	public unsafe void ResetFallsBackToTheShippedDefaults()
	{
		Module1.LoadVRSettings(WriteSettings("<BackgroundColor r='1' g='2' b='3'/>"));
		Module1.ResetVRSettings();
		// Reset deletes the user file, so the values come from the shipped file again.
		Assert.False(File.Exists(Module1.GetUserSettingsPath()));
		Assert.Equal(0x404040, Options->BackgroundColor);
		Assert.Equal(0x7ff, Options->Commands);
	}

	[Fact]
	public unsafe void LoadCopiesTheChosenFileToTheUsersSettings()
	{
		string chosen = WriteSettings("<Light mode='SceneLightOnly'/>");
		Module1.LoadVRSettings(chosen);
		// The user file gets the chosen file's text unchanged.
		Assert.Equal(File.ReadAllText(chosen), File.ReadAllText(Module1.GetUserSettingsPath()));
		Assert.Equal(1, Options->LightMode);
	}
}
