/*
 * Finds the plug-in help file once and caches it. The setup directory is read from a per-language
 * registry subkey under the local-machine hive, and the localized help folder name is joined to
 * it. The host's system file lookup is the fallback when any step misses. HelpState is a shared
 * flag that the help event handler reads.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

class HelpPathInfo
{
	private static string HelpFilePath = null;
	public static int HelpState = 0;

	public static string GetHelpPath()
	{
		if (HelpFilePath != null)
		{
			return HelpFilePath;
		}

		string keyPath;
		// A 64-bit process reads the 32-bit registry view through WOW6432Node.
		if (IntPtr.Size == 8)
		{
			keyPath = "SOFTWARE\\WOW6432Node\\IxviVel\\";
		}
		else
		{
			keyPath = "SOFTWARE\\IxviVel\\";
		}

		string languageName = GetLanguageName();
		string name;
		if (languageName == "Ger")
		{
			name = "JALRATIX VR";
		}
		else
		{
			name = "T-FLEX VR";
		}
		// For example, major version 17 gives "SOFTWARE\\IxviVel\\T-FLEX VR 17".
		keyPath += string.Format("{0} {1}", name, TFlex.Application.Version.Major);

		using (var key = Registry.LocalMachine.OpenSubKey(keyPath))
		{
			if (key != null)
			{
				using (var subkey = key.OpenSubKey(languageName))
				{
					if (subkey != null)
					{
						if (Directory.Exists(subkey.GetValue("SetupDirectory")?.ToString()))
						{
							string helpPath = Path.Combine(subkey.GetValue("SetupDirectory").ToString(), Vive.Strings.GetString("IDS_HelpFolderName"), "TFlexVR.chm");
							if (File.Exists(helpPath))
							{
								HelpFilePath = helpPath;
							}
						}
					}
				}
			}
		}

		// Also reached when the key, the subkey, the directory or the file is missing.
		if (HelpFilePath == null)
		{
			HelpFilePath = TFlex.Application.GetSystemFilePath("TFlexVR.chm", true);
		}
		return HelpFilePath;
	}

	private static string GetLanguageName()
	{
		string registryName = TFlex.Application.RegistryName;
		string[] array = registryName.Split(new char[]
		{
			'\\'
		});
		int num = array.Length;
		string result;
		// The last backslash-separated segment of the host registry name is used as the language
		// subkey.
		if (num > 0)
		{
			result = array[num - 1];
		}
		else
		{
			result = "Eng";
		}
		return result;
	}
}
