/*
 * Keeps managed objects reachable from unmanaged memory by writing a GCHandle's pointer, widened
 * to a long, into an eight-byte slot. A slot must be filled by an Alloc call first, then given its
 * object by the matching Store call, then read through the handle, and finally released by Free.
 * Mutex slots also back the locker wait and release calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1 {
    /// <summary>
    /// The locker pointer is read as a mutex slot, so its first eight bytes must hold a handle set
    /// up by AllocMutexHandle and StoreMutexHandle.
    /// </summary>
    internal static unsafe void WaitOnLocker(j.Locker* locker) {
        GetMutexFromHandle((MutexHandle*)locker).WaitOne();
    }
    internal static unsafe void ReleaseLocker(j.Locker* locker) {
        GetMutexFromHandle((MutexHandle*)locker).ReleaseMutex();
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ManagedProcessHandle* StoreManagedProcessHandle(ManagedProcessHandle* handle, j.ManagedProcess process) {
        // Rebuilding the handle from the stored long only works on a slot written by
        // AllocProcessHandle and not yet freed.
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        gcHandle.Target = process;
        return handle;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeProcessHandle(ManagedProcessHandle* handle) {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        // Freeing and zeroing the slot drops the process reference so the collector may reclaim
        // it.
        gcHandle.Free();
        *(long*)handle = 0L;
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ManagedProcessHandle* AllocProcessHandle(ManagedProcessHandle* handle) {
        // Allocating with a null target reserves the handle; the object is attached later by the
        // Store call.
        IntPtr handlePtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)handle = handlePtr.ToInt64();
        return handle;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Mutex GetMutexFromHandle(MutexHandle* handle) {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        // Returns null if nothing was stored yet; any non-Mutex target makes the cast throw.
        return (Mutex)gcHandle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MutexHandle* StoreMutexHandle(MutexHandle* handle, Mutex mutex) {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        gcHandle.Target = mutex;
        return handle;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeMutexHandle(MutexHandle* handle) {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe MutexHandle* AllocMutexHandle(MutexHandle* handle) {
        IntPtr handlePtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)handle = handlePtr.ToInt64();
        return handle;
    }
}
