// Stand-in of the VR runtime (the headset) of the native half. No headset is driven: starting the
// runtime gives a system with a fixed eye size, and the controller actions declared to it are kept.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal struct ViveSystem
{
	public uint EyeWidth;
	public uint EyeHeight;
}

internal partial class Module1
{
	private static unsafe ViveSystem* viveSystem;
	internal static readonly List<string> XRControllerActions = new List<string>();

	internal static unsafe ViveSystem* GetViveSystem()
	{
		return viveSystem;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsViveSystemReady(ViveSystem* system)
	{
		return system != null;
	}

	internal static unsafe ViveSystem* InitViveSystem()
	{
		viveSystem = (ViveSystem*)Marshal.AllocHGlobal(sizeof(ViveSystem));
		viveSystem->EyeWidth = 1440;
		viveSystem->EyeHeight = 1600;
		return viveSystem;
	}

	internal static unsafe void ShutdownViveSystem()
	{
		Marshal.FreeHGlobal((IntPtr)viveSystem);
		viveSystem = null;
	}

	internal static void AddXRControllerAction(string name)
	{
		XRControllerActions.Add(name);
	}
}
