// Stand-in of the renderer of the native half. Nothing is drawn: the render keeps what it was
// given, its eyes' targets and how many frames each eye rendered.
using System;
using System.Runtime.InteropServices;

internal struct IVRRender
{
	internal enum Eye2
	{
		Left,
		Right
	}
}

internal unsafe struct XRRender
{
	internal struct SnapData { }
	internal struct FrameRect { }

	public int Width;
	public int Height;
	public byte CameraLighting;
	public int BgColor;
	public fixed uint Targets[2];
	public fixed int Frames[2];
}

internal partial class Module1
{
	internal static unsafe XRRender* NewXRRender(int width, int height, CTFBaseView* view, TFlex.Scene.IScene* vrScene, bool cameraLighting, int bgColor)
	{
		XRRender* render = (XRRender*)Marshal.AllocHGlobal(sizeof(XRRender));
		*render = default(XRRender);
		render->Width = width;
		render->Height = height;
		render->CameraLighting = cameraLighting ? (byte)1 : (byte)0;
		render->BgColor = bgColor;
		return render;
	}

	internal static unsafe void AddXRRenderTarget(XRRender* render, uint id, IVRRender.Eye2 eye)
	{
		render->Targets[(int)eye] = id;
	}

	internal static unsafe void RenderXREye(XRRender* render, IVRRender.Eye2 eye, uint id)
	{
		if (render->Targets[(int)eye] == id)
		{
			render->Frames[(int)eye]++;
		}
	}
}
