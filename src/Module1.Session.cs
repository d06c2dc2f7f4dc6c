/*
 * Runs at most one VR session. StartSession starts the headset system, builds a render sized to
 * one eye with the loaded light and background settings, adds and renders one target per eye, then
 * records the document. IsVRWork only checks the render pointer, so a start while a session runs
 * does nothing. StopVive tears the session down only for its own document.
 */
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// The VR session: at most one runs, for one document.
/// </summary>
internal partial class Module1
{
    internal static unsafe CTfw32Doc* vrDocument;
    internal static unsafe IVRRender* vrRender;
    // True when the session was started from the scene menu ("StartVRSceneMenu").
    internal static bool vrSceneStart;

    internal static unsafe void OnInitApplication()
    {
        Module1.InitLoadMenuOptions(Module1.GetLoadMenuOptions());
    }

    internal static unsafe void OnDestroyApplication()
    {
        if (Module1.IsVRWork())
        {
            Module1.StopVive(vrDocument);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVRWork()
    {
        return vrRender != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCameraSelected(CTfw32Doc* doc)
    {
        TFlex.Model.Document document = TFlex.Container.Manager.GetDocument((System.IntPtr)doc);
        return document.Selection.Objects.OfType<TFlex.Model.Model3D.PerspectiveCamera>().Any();
    }

    internal static unsafe void StartVive(CTfw32Doc* doc)
    {
        Module1.StartSession(doc, false);
    }

    internal static unsafe void StartViveSceneToVR(CTfw32Doc* doc)
    {
        Module1.StartSession(doc, true);
    }

    private static unsafe void StartSession(CTfw32Doc* doc, bool sceneStart)
    {
        if (Module1.IsVRWork())
        {
            return;
        }
        ViveSystem* system = Module1.InitViveSystem();
        LoadMenuOptions* options = Module1.GetLoadMenuOptions();
        // Light mode 1 is SceneLightOnly: the scene's own lights without the camera light.
        vrRender = Module1.CreateXRRender((int)system->EyeWidth, (int)system->EyeHeight, null, null, options->LightMode != 1, options->BackgroundColor);
        // Each eye's enum value doubles as its target ID, so Left uses 0 and Right uses 1, and
        // each eye renders the target it just added.
        foreach (IVRRender.Eye2 eye in new[] { IVRRender.Eye2.Left, IVRRender.Eye2.Right })
        {
            Module1.XRAddRenderTarget(vrRender, (uint)eye, eye);
            Module1.XREyeRender(vrRender, eye, (uint)eye);
        }
        vrDocument = doc;
        vrSceneStart = sceneStart;
    }

    /// <summary>
    /// Ends the session if it runs for this document.
    /// </summary>
    internal static unsafe void StopVive(CTfw32Doc* doc)
    {
        // A stop for any other document leaves the running session untouched.
        if (!Module1.IsVRWork() || doc != vrDocument)
        {
            return;
        }
        Module1.ShutdownViveSystem();
        Module1.delete(vrRender, (ulong)sizeof(XRRender));
        // Clearing the render pointer is what makes IsVRWork false, so a later StartSession can
        // run again.
        vrRender = null;
        vrDocument = null;
    }
}
