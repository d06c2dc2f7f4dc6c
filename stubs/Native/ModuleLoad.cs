// Stand-in of the native half: the C++/CLI module's load and unload state and calls, and the
// exceptions and uninitializer that the runtime's startup code uses. No native runtime is loaded
// here, so the calls into it do nothing.
using System;

internal enum __scrt_native_startup_state
{
	uninitialized,
	initializing,
	initialized
}

internal enum Progress
{
	NotStarted,
	Started,
	Finished
}

internal partial class Module1
{
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;
	internal static bool Initialized;
	internal static bool dmx;
	internal static bool dna;
	internal static bool dnd;
	internal static bool RegistrationPending;
	internal static int UnloadRequested;
	internal static int UnloadGuard;
	internal static int DomainCount;
	internal static Progress StartupProgress;
	internal static Progress ShutdownProgress;
	internal static Progress UnloadProgress;
	internal static Progress ExitProgress;
	internal static IntPtr brd;
	internal static IntPtr brn;

	internal static bool eyl() => false;
	internal static bool eym() => false;
	internal static void DoInitializeDefaultDomain() { }
	internal static void FinalUnload() { }
	internal static void _app_exit_callback() { }
	internal static void _exit_callback() { }
	internal static void _cexit() { }
	internal static unsafe void SetErrorMessage(NativeContext* context, string message) { }
	internal static unsafe void InitNativeContext(NativeContext* context) { }
	internal static unsafe void ReleaseNativeContext(NativeContext* context) { }
}

internal class ModuleLoadException : Exception
{
	public ModuleLoadException(string message) : base(message) { }
	public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	public Exception NestedException { get; }

	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		NestedException = nestedException;
	}
}

internal class ModuleUninitializer
{
	internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	// The handlers run when the domain unloads or the process exits.
	internal void AddHandler(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}
}
