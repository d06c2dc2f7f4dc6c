// Stand-in of the native half: the C++ runtime members that the managed pointer helpers call.
// Memory comes from the process heap (Marshal.AllocHGlobal); std strings get a plain layout of
// buffer, size and capacity in a 32-byte block.
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal unsafe struct WideStringObject
	{
		public char* Buffer;
		public ulong Size;
		public ulong Capacity;
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal unsafe struct NativeBlock
	{
		public sbyte* Buffer;
		public ulong Size;
		public ulong Capacity;
	}

	internal struct DoubleOptionalHandle
	{
		public double Value;
		public byte HasValue;
	}

	internal unsafe struct HandleMT
	{
		public void* Pointer;
	}
}

namespace ATL
{
	internal unsafe struct ObjectHandle
	{
		public void* Pointer;
	}
}

internal partial class Module1
{
	internal static unsafe void delete(void* block, ulong size)
	{
		Marshal.FreeHGlobal((IntPtr)block);
	}

	// Resizes the buffer, in bytes, to hold count elements and a terminator.
	private static unsafe void* Grow(void* buffer, ulong* size, ulong* capacity, ulong count, int elementSize)
	{
		if (buffer == null || count + 1 > *capacity)
		{
			buffer = (void*)Marshal.ReAllocHGlobal(buffer == null ? Marshal.AllocHGlobal(1) : (IntPtr)buffer, (IntPtr)((long)(count + 1) * elementSize));
			*capacity = count + 1;
		}
		*size = count;
		return buffer;
	}

	// std::wstring::resize(count, ch): new elements take ch, and the terminator follows them.
	internal static unsafe void SetCharAt(std.WideStringObject* str, ulong count, char ch)
	{
		ulong old = str->Buffer == null ? 0 : str->Size;
		str->Buffer = (char*)Grow(str->Buffer, &str->Size, &str->Capacity, count, sizeof(char));
		for (ulong k = old; k < count; k++)
		{
			str->Buffer[k] = ch;
		}
		str->Buffer[count] = '\0';
	}

	internal static unsafe char* GetCharAt(std.WideStringObject* str, ulong index)
	{
		return str->Buffer + index;
	}

	// std::string::resize(count, ch).
	internal static unsafe void SetStringCharAt(std.NativeBlock* str, ulong count, sbyte ch)
	{
		ulong old = str->Buffer == null ? 0 : str->Size;
		str->Buffer = (sbyte*)Grow(str->Buffer, &str->Size, &str->Capacity, count, 1);
		for (ulong k = old; k < count; k++)
		{
			str->Buffer[k] = ch;
		}
		str->Buffer[count] = 0;
	}

	internal static unsafe sbyte* GetStringPointer(std.NativeBlock* str, ulong index)
	{
		return str->Buffer + index;
	}

	// The string's destructor: frees its buffer and leaves it empty.
	internal static unsafe void ReleaseStringObject(std.NativeBlock* str)
	{
		Marshal.FreeHGlobal((IntPtr)str->Buffer);
		*str = default(std.NativeBlock);
	}

	internal static unsafe void OptionalDoubleAssign(std.DoubleOptionalHandle* optional, std.in_place_t tag, double* value)
	{
		optional->Value = *value;
		optional->HasValue = 1;
	}

	// Releasing a handle drops the object it holds.
	internal static unsafe void ReleaseObject(ATL.ObjectHandle* handle)
	{
		handle->Pointer = null;
	}

	internal static unsafe void ReleaseHandleMT(std.HandleMT* handle)
	{
		handle->Pointer = null;
	}
}
