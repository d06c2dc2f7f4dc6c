/*
 * Exercises Module1 helpers that need no loaded plug-in: mapping command and light mode names,
 * reading colours from XML attributes, the mutex slot, and copying strings into native string
 * structs. Colours come from a one-element XML document built from an attribute string and read
 * through a pointer to a local. Unmanaged buffers the helpers fill are freed or released by the
 * test itself.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using Xunit;

public class NativeHelperTests
{
	[Fact]
	public void CommandNamesRoundTripAndUnknownNamesThrow()
	{
		foreach (Vive.Command command in Enum.GetValues(typeof(Vive.Command)))
		{
			Assert.Equal(command, Module1.GetCommandByName(Module1.GetCommandName(command)));
		}
		// Assert.Throws requires exactly System.Exception, so these also pin down that no more
		// specific type is thrown.
		Assert.Throws<Exception>(() => Module1.GetCommandByName("move"));
		Assert.Throws<Exception>(() => Module1.GetCommandName((Vive.Command)99));
	}

	/// <summary>
	/// Read moves the reader onto the single element, so its attributes can be read. The return
	/// value tells whether all three channels were present.
	/// </summary>
	private static unsafe bool ReadColor(string attributes, bool colorRef, out int color)
	{
		XmlReader reader = XmlReader.Create(new StringReader("<c " + attributes + "/>"));
		reader.Read();
		int value;
		bool complete = colorRef ? Module1.ReadColorRef(reader, &value) : Module1.ReadRgbColor(reader, &value);
		color = value;
		return complete;
	}

	[Fact]
	public void RgbAndColorRefReadTheChannelsInOppositeOrders()
	{
		// RGB puts r in the high byte (0x010203), while COLORREF puts r in the low byte
		// (0x030201).
		Assert.True(ReadColor("r='1' g='2' b='3'", false, out int rgb));
		Assert.Equal(0x010203, rgb);
		Assert.True(ReadColor("r='1' g='2' b='3'", true, out int colorRef));
		Assert.Equal(0x030201, colorRef);
		// Out-of-range channels are masked to their byte.
		Assert.True(ReadColor("r='257' g='0' b='0'", false, out rgb));
		// 257 & 255 = 1, so r contributes 0x010000.
		Assert.Equal(0x010000, rgb);
	}

	[Fact]
	public void AnIncompleteColourIsReportedWithTheChannelsItHas()
	{
		// The missing channel contributes 0. Without b, RGB gives 0x010200. Without r, COLORREF
		// gives 0x030200.
		Assert.False(ReadColor("r='1' g='2'", false, out int rgb));
		Assert.Equal(0x010200, rgb);
		Assert.False(ReadColor("g='2' b='3'", true, out int colorRef));
		Assert.Equal(0x030200, colorRef);
	}

	[Fact]
	public void LightModeNamesRoundTripAndUnknownOnesFallBackToAuto()
	{
		for (sbyte mode = 0; mode < 3; mode++)
		{
			Assert.Equal(mode, Module1.GetLightModeByName(Module1.GetLightModeName(mode)));
		}
		Assert.Equal("SceneLightOnly", Module1.GetLightModeName(1));
		// An out-of-range mode gets the name Auto, and an unknown name gets mode 0.
		Assert.Equal("Auto", Module1.GetLightModeName(7));
		Assert.Equal(0, Module1.GetLightModeByName("Sun"));
	}

	[Fact]
	public unsafe void TheMutexSlotHoldsAMutexUntilFreed()
	{
		// An 8-byte local serves as the handle slot. AllocMutexHandle makes it non-zero,
		// StoreMutexHandle puts the mutex in it, and FreeMutexHandle sets it back to 0, so the
		// calls must come in that order.
		long slot = 0;
		var handle = (MutexHandle*)&slot;
		Module1.AllocMutexHandle(handle);
		Assert.NotEqual(0, slot);
		Assert.Null(Module1.GetMutexFromHandle(handle));
		var mutex = new Mutex();
		Module1.StoreMutexHandle(handle, mutex);
		// The same slot is read as a j.Locker*, so waiting and releasing reach the stored mutex.
		Module1.WaitOnLocker((j.Locker*)handle);
		Module1.ReleaseLocker((j.Locker*)handle);
		Assert.Same(mutex, Module1.GetMutexFromHandle(handle));
		Module1.FreeMutexHandle(handle);
		Assert.Equal(0, slot);
		// Releasing again without owning the mutex fails, as a Mutex is owned by the thread that waited.
		Assert.Throws<ApplicationException>(() => mutex.ReleaseMutex());
	}

	[Fact]
	public unsafe void AResourceStringLandsInANativeWideString()
	{
		std.WideStringObject text = default(std.WideStringObject);
		// fixed pins the string so its characters can be handed over as a char*.
		fixed (char* id = "VRCommand_Stop")
		{
			Module1.GetResourceStringAsStdWStringManaged(id, &text);
		}
		Assert.Equal("Stop VR", new string(text.Buffer, 0, (int)text.Size));
		// The copy is terminated with a '\0' just past Size characters.
		Assert.Equal('\0', text.Buffer[text.Size]);

		// A missing resource leaves the string as it was.
		fixed (char* id = "NoSuchString")
		{
			Module1.GetResourceStringAsStdWStringManaged(id, &text);
		}
		// "Stop VR" has 7 characters, so Size still 7 shows the string was left as it was.
		Assert.Equal(7UL, text.Size);
		// The test frees the buffer with FreeHGlobal, the allocator it expects the copy to have
		// used.
		Marshal.FreeHGlobal((IntPtr)text.Buffer);
	}

	[Fact]
	public unsafe void ANarrowCopyKeepsTheLowByteAndReleasingEmptiesTheString()
	{
		std.NativeBlock text = default(std.NativeBlock);
		Module1.CopyToNarrowString("a\u00e9\u0141", &text);
		// Each character keeps only its low byte: é (U+00E9) gives 0xE9, Ł (U+0141) gives 0x41,
		// and a terminating 0 follows.
		Assert.Equal(new sbyte[] { (sbyte)'a', unchecked((sbyte)0xe9), 0x41, 0 }, new[] { text.Buffer[0], text.Buffer[1], text.Buffer[2], text.Buffer[3] });
		// The call returns the block it was given and leaves Buffer null.
		Assert.True(Module1.ReleaseNativeBlock(&text, 0) == &text);
		Assert.True(text.Buffer == null);
	}
}
