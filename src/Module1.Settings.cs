using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The VR settings. The first 8 bytes hold the settings file's write time, as DateTime.ToBinary,
/// of the last read.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LoadMenuOptions
{
    public long FileTime;
    // 0xRRGGBB.
    public int BackgroundColor;
    // COLORREF, 0x00BBGGRR.
    public int TextColor;
    public sbyte LightMode;
    // Bit (1 << command) is set for each controller command that is on.
    public int Commands;
}

internal partial class Module1
{
    private static unsafe LoadMenuOptions* loadMenuOptions;
    internal static string SettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TFlexXR");
    private const string SettingsFileName = "VRSettings.xml";

    internal static unsafe LoadMenuOptions* GetLoadMenuOptions()
    {
        if (loadMenuOptions == null)
        {
            loadMenuOptions = (LoadMenuOptions*)Marshal.AllocHGlobal(sizeof(LoadMenuOptions));
            *loadMenuOptions = default(LoadMenuOptions);
        }
        return loadMenuOptions;
    }

    internal static string GetUserSettingsPath()
    {
        return Path.Combine(SettingsFolder, SettingsFileName);
    }

    /// <summary>
    /// The user's own settings file when there is one, else the default shipped beside the plug-in.
    /// </summary>
    internal static unsafe string GetSettingsPath(LoadMenuOptions* c)
    {
        string userPath = GetUserSettingsPath();
        if (File.Exists(userPath))
        {
            return userPath;
        }
        return Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), SettingsFileName);
    }

    /// <summary>
    /// Reads the settings file into the options and closes the reader. The options change only when
    /// the whole file reads; an incomplete colour keeps the old one. The write-time stamp is left to
    /// the caller.
    /// </summary>
    internal static unsafe void ReadLoadMenuOptions(XmlReader reader)
    {
        LoadMenuOptions* c = Module1.GetLoadMenuOptions();
        LoadMenuOptions read = *c;
        read.Commands = 0;
        CultureLock cultureLock = new CultureLock();
        try
        {
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                int color;
                switch (reader.Name)
                {
                    case "BackgroundColor":
                        if (Module1.ReadRgbColor(reader, &color))
                        {
                            read.BackgroundColor = color;
                        }
                        break;
                    case "TextColor":
                        if (Module1.ReadColorRef(reader, &color))
                        {
                            read.TextColor = color;
                        }
                        break;
                    case "Light":
                        read.LightMode = Module1.GetLightModeByName(reader.GetAttribute("mode"));
                        break;
                    case "Command":
                        read.Commands |= 1 << (int)Module1.GetCommandByName(reader.GetAttribute("name"));
                        break;
                }
            }
            *c = read;
        }
        finally
        {
            cultureLock.Release();
            reader.Close();
        }
    }

    /// <summary>
    /// Writes the options to the user's settings file, in the form ReadLoadMenuOptions reads.
    /// </summary>
    internal static unsafe void WriteLoadMenuOptions(LoadMenuOptions* c)
    {
        Directory.CreateDirectory(SettingsFolder);
        CultureLock cultureLock = new CultureLock();
        try
        {
            using (XmlWriter writer = XmlWriter.Create(GetUserSettingsPath(), new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("VRSettings");
                Module1.WriteColor(writer, "BackgroundColor", c->BackgroundColor >> 16, c->BackgroundColor >> 8, c->BackgroundColor);
                Module1.WriteColor(writer, "TextColor", c->TextColor, c->TextColor >> 8, c->TextColor >> 16);
                writer.WriteStartElement("Light");
                writer.WriteAttributeString("mode", Module1.GetLightModeName(c->LightMode));
                writer.WriteEndElement();
                foreach (Vive.Command command in Enum.GetValues(typeof(Vive.Command)))
                {
                    if ((c->Commands & (1 << (int)command)) != 0)
                    {
                        writer.WriteStartElement("Command");
                        writer.WriteAttributeString("name", Module1.GetCommandName(command));
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }
        finally
        {
            cultureLock.Release();
        }
    }

    private static void WriteColor(XmlWriter writer, string name, int r, int g, int b)
    {
        writer.WriteStartElement(name);
        writer.WriteAttributeString("r", (r & 255).ToString());
        writer.WriteAttributeString("g", (g & 255).ToString());
        writer.WriteAttributeString("b", (b & 255).ToString());
        writer.WriteEndElement();
    }

    /// <summary>
    /// Command 100116: drops the user's settings file, so the shipped defaults apply again.
    /// </summary>
    internal static unsafe void ResetVRSettings()
    {
        File.Delete(GetUserSettingsPath());
        Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
    }

    /// <summary>
    /// Command 100117: the chosen file becomes the user's settings file.
    /// </summary>
    internal static unsafe void LoadVRSettings(string path)
    {
        Directory.CreateDirectory(SettingsFolder);
        File.Copy(path, GetUserSettingsPath(), true);
        Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
    }
}
