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
	internal static bool dmv;
	internal static bool dmx;
	internal static bool dna;
	internal static bool dnd;
	internal static bool IsInitialized;
	internal static int Counter;
	internal static int ExitCode;
	internal static int dmy;
	internal static Progress FirstProgress;
	internal static Progress SecondProgress;
	internal static Progress ThirdProgress;
	internal static Progress ExitProgress;
	internal static IntPtr brd;
	internal static IntPtr brn;

	internal static bool eyl() => false;
	internal static bool eym() => false;
	internal static void eyp() { }
	internal static void ezg() { }
	internal static void _app_exit_callback() { }
	internal static void _exit_callback() { }
	internal static void _cexit() { }
	internal static unsafe void ezn(NativeContext* context, string message) { }
	internal static unsafe void ezp(NativeContext* context) { }
	internal static unsafe void ezo(NativeContext* context) { }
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
