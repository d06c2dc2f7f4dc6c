/*
 * Collects the low-level pointer helpers used by a mixed-mode module, together with the managed
 * side of its load and unload lifecycle. Most members are pointer helpers: identity functions that
 * return their pointer argument unchanged, in-place swaps, and Exchange functions that store a new
 * pointer-sized value into a slot and hand back the old one. A few wrappers create the XR renderer
 * and drive its per-eye work by casting between IVRRender and XRRender. The rest manage startup
 * and teardown through shared static state (dmx, dna, dnd, UnloadRequested, UnloadGuard,
 * DomainCount and the Progress fields), which NeedsInitialization reads, OnProcessExit,
 * OnUnloadEvent and HandleUnloadFailure update, and the Reset methods restore. The teardown
 * methods depend on the order in which these flags are read and cleared.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
  /// <summary>
  /// Compares the two pointed-to ints and returns one of the two pointers, not a copy of the value.
  /// Ties go to _Left: with *_Left = 4 and *_Right = 4 the &gt;= test holds, so _Left is returned.
  /// Both arguments are dereferenced, so neither may be null.
  /// </summary>
  internal static unsafe int* MaxIntPointer(int* _Left, int* _Right)
  {
    int* ptr;
    if (*_Left >= *_Right)
      ptr = _Left;
    else
      ptr = _Right;
    return ptr;
  }
  /// <summary>
  /// Swaps the two floats in place through a temporary. Passing the same address for both arguments
  /// leaves the value unchanged.
  /// </summary>
  internal static unsafe void SwapFloats(float* _Left, float* _Right)
  {
    float num = *_Left;
    *_Left = *_Right;
    *_Right = num;
  }
  /// <summary>
  /// Identity helper. It returns the argument without dereferencing it, so a null pointer passes
  /// straight through. The many Pass, Forward, Copy, Alias and Return helpers below follow the same
  /// pattern for other pointer types, and none of them duplicates the data being pointed to.
  /// </summary>
  internal static unsafe int* PassIntPointer(int* _Arg) => _Arg;
  internal static unsafe std.Node* PassNode(std.Node* _Arg) => _Arg;
  /// <summary>
  /// Reinterprets the Cursor address as an int pointer without converting anything. Reading through
  /// the result sees the first four bytes of the Cursor.
  /// </summary>
  internal static unsafe int* CursorToIntPointer(std.Cursor* _Pr) => (int*) _Pr;
  internal static unsafe std.HandleRA* PassSpan(std.HandleRA* _Arg) => _Arg;
  /// <summary>
  /// Exchange pattern. It reads the old pointer from *_Val, overwrites *_Val with the value held at
  /// *_New_val, and returns the old pointer. Each step copies eight bytes through long casts using
  /// plain loads and stores, not Interlocked, so the exchange is not atomic and two callers must
  /// not work on the same slot at once. *_New_val is left as it was, so afterwards both slots hold
  /// the new pointer. The other Exchange methods in this class repeat this body for their own
  /// types.
  /// </summary>
  internal static unsafe Vive.o.TextMaterial* ExchangeTextMaterial(Vive.o.TextMaterial** _Val, Vive.o.TextMaterial** _New_val)
  {
    // The old value must be captured first, because the next line overwrites it.
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.o.TextMaterial*) num;
  }
  internal static unsafe Vive.ResourceHandle* ExchangeResourceHandle(Vive.ResourceHandle** _Val, Vive.ResourceHandle** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ResourceHandle*) num;
  }
  /// <summary>
  /// FromVoid variants take the new value from a void** slot. Any pointer can therefore be written
  /// into a typed ResourceHandle slot, since only the eight raw bytes are copied and no type is
  /// checked.
  /// </summary>
  internal static unsafe Vive.ResourceHandle* ExchangeResourceHandleFromVoid(Vive.ResourceHandle** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ResourceHandle*) num;
  }
  internal static unsafe TFlex.Scene.FaceMaterial* PassFaceMaterial(TFlex.Scene.FaceMaterial* _Arg) => _Arg;
  internal static unsafe std.Block24D* PassSlot(std.Block24D* _Arg) => _Arg;
  internal static unsafe Vive.ResourceHandle** PassResourceHandleRef(Vive.ResourceHandle** _Arg) => _Arg;
  internal static unsafe TFM.Interval* PassInterval(TFM.Interval* _Arg) => _Arg;
  internal static unsafe std.Anchor* PassAnchor(std.Anchor* _Arg) => _Arg;
  internal static unsafe TFM.Interval** PassIntervalRef(TFM.Interval** _Arg) => _Arg;
  internal static unsafe std.Cursor* PassCursor(std.Cursor* _Val) => _Val;
  internal static unsafe std.Lane* PassLane(std.Lane* _Val) => _Val;
  internal static unsafe std.Token* PassToken(std.Token* _Arg) => _Arg;
  internal static unsafe TFM.Envelope* PassEnvelope(TFM.Envelope* _Arg) => _Arg;
  internal static unsafe TFM.Vector3* PassVector3(TFM.Vector3* _Arg) => _Arg;
  internal static unsafe TFM.Interval** ForwardIntervalRef(TFM.Interval** _Arg) => _Arg;
  internal static unsafe std.Lane* ForwardLane(std.Lane* _Val) => _Val;
  internal static unsafe std.Anchor* ForwardAnchor(std.Anchor* _Arg) => _Arg;
  internal static unsafe TFM.Interval* ExchangeIntervalFromVoid(TFM.Interval** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (TFM.Interval*) num;
  }
  internal static unsafe Vive.o.TextMaterial** PassTextMaterialRef(Vive.o.TextMaterial** _Arg) => _Arg;
  internal static unsafe std.Handle** PassHandleRef(std.Handle** _Arg) => _Arg;
  internal static unsafe TFM.Envelope** PassEnvelopeRef(TFM.Envelope** _Arg) => _Arg;
  internal static unsafe TFM.Envelope* ForwardEnvelope(TFM.Envelope* _Arg) => _Arg;
  internal static unsafe TFM.Vector3* ForwardVector3(TFM.Vector3* _Arg) => _Arg;
  internal static unsafe TFM.Interval* ForwardInterval(TFM.Interval* _Val) => _Val;
  internal static unsafe TFM.Interval* AliasInterval(TFM.Interval* _Arg) => _Arg;
  /// <summary>
  /// Despite the name, this returns the same address. The Interval it points to is not duplicated,
  /// so writes through the result change the caller's Interval.
  /// </summary>
  internal static unsafe TFM.Interval* CopyInterval(TFM.Interval* _Arg) => _Arg;
  internal static unsafe std.Handle* ExchangeHandle(std.Handle** _Val, std.Handle** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Handle*) num;
  }
  internal static unsafe TFM.Interval** CopyIntervalRef(TFM.Interval** _Arg) => _Arg;
  internal static unsafe std.Handle* ExchangeHandleFromVoid(std.Handle** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Handle*) num;
  }
  internal static unsafe Vive.o.TextMaterial* ExchangeTextMaterialFromVoid(Vive.o.TextMaterial** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.o.TextMaterial*) num;
  }
  internal static unsafe std.Handle** CopyHandleRef(std.Handle** _Val) => _Val;
  internal static unsafe TFM.Interval* ReturnInterval(TFM.Interval* _Arg) => _Arg;
  internal static unsafe std.Handle** ReturnHandleRef(std.Handle** _Arg) => _Arg;
  internal static unsafe Vive.StringListID* PassStringListId(Vive.StringListID* _Val) => _Val;
  internal static unsafe std.Block8I* PassTicket(std.Block8I* _Arg) => _Arg;
  internal static unsafe std.Block8Y* PassSocket(std.Block8Y* _Arg) => _Arg;
  internal static unsafe std.Block8J* PassMarker(std.Block8J* _Arg) => _Arg;
  internal static unsafe std.Block8N* PassLedger(std.Block8N* _Arg) => _Arg;
  internal static unsafe std.Block8T* PassShard(std.Block8T* _Arg) => _Arg;
  internal static unsafe std.Block8U* PassBeacon(std.Block8U* _Arg) => _Arg;
  internal static unsafe Vive.ListData.ListDataElement* PassListDataElement(Vive.ListData.ListDataElement* _Arg) => _Arg;
  internal static unsafe std.Block8O* PassCrate(std.Block8O* _Arg) => _Arg;
  internal static unsafe float* PassFloat(float* _Arg) => _Arg;
  internal static unsafe Vive.texUVBox* PassTexUvBox(Vive.texUVBox* _Arg) => _Arg;
  internal static unsafe std.Quill* PassQuill(std.Quill* _Arg) => _Arg;
  internal static unsafe std.Reel* PassReel(std.Reel* _Arg) => _Arg;
  internal static unsafe std.Prism* PassPrism(std.Prism* _Arg) => _Arg;
  internal static unsafe std.Gauge* PassGauge(std.Gauge* _Arg) => _Arg;
  internal static unsafe std.Hinge* PassHinge(std.Hinge* _Arg) => _Arg;
  internal static unsafe Vive.StringListID* ForwardStringListId(Vive.StringListID* _Arg) => _Arg;
  internal static unsafe std.Block8X* PassPivot(std.Block8X* _Arg) => _Arg;
  internal static unsafe std.Loom* PassLoom(std.Loom* _Arg) => _Arg;
  internal static unsafe std.Mesa* PassMesa(std.Mesa* _Arg) => _Arg;
  internal static unsafe std.Block8T* CopyShard(std.Block8T* _Arg) => _Arg;
  internal static unsafe std.Block8U* CopyBeacon(std.Block8U* _Arg) => _Arg;
  internal static unsafe Vive.ListData* PassListData(Vive.ListData* _Arg) => _Arg;
  internal static unsafe Vive.DynamicToolBoxData* PassDynamicToolBoxData(Vive.DynamicToolBoxData* _Arg) => _Arg;
  internal static unsafe Vive.ResourceRecord* ExchangeResourceRecord(Vive.ResourceRecord** _Val, Vive.ResourceRecord** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ResourceRecord*) num;
  }
  internal static unsafe Vive.StringListID* ExchangeStringListId(
    Vive.StringListID** _Val,
    Vive.StringListID** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.StringListID*) num;
  }
  /// <summary>
  /// Uses the same reinterpreting cast as CursorToIntPointer, here for a Nexus address. The result
  /// reads the Nexus's first four bytes as an int.
  /// </summary>
  internal static unsafe int* NexusToIntPointer(std.Nexus* _Pr) => (int*) _Pr;
  internal static unsafe std.Orbit* PassOrbit(std.Orbit* _Val) => _Val;
  internal static unsafe std.Wick* PassWick(std.Wick* _Val) => _Val;
  internal static unsafe std.Block8O* CopyCrate(std.Block8O* _Arg) => _Arg;
  internal static unsafe Vive.InteractiveMenu.GraphicData* ExchangeGraphicData(Vive.InteractiveMenu.GraphicData** _Val, Vive.InteractiveMenu.GraphicData** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.InteractiveMenu.GraphicData*) num;
  }
  internal static unsafe std.Zone* PassZone(std.Zone* _Val) => _Val;
  internal static unsafe std.Block8V* PassCable(std.Block8V* _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData* ExchangePagePrivateData(Vive.MenuPage.PrivateData** _Val, Vive.MenuPage.PrivateData** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.PrivateData*) num;
  }
  internal static unsafe Vive.ListData.ListDataElement** PassListDataElementRef(Vive.ListData.ListDataElement** _Arg) => _Arg;
  internal static unsafe Vive.SeparatorData** PassSeparatorDataRef(Vive.SeparatorData** _Arg) => _Arg;
  internal static unsafe Vive.BackTextureData** PassBackTextureDataRef(Vive.BackTextureData** _Arg) => _Arg;
  internal static unsafe Vive.BorderData** PassBorderDataRef(Vive.BorderData** _Arg) => _Arg;
  internal static unsafe Vive.TitleData** PassTitleDataRef(Vive.TitleData** _Arg) => _Arg;
  internal static unsafe Vive.MenuToolControl** PassMenuToolControlRef(Vive.MenuToolControl** _Arg) => _Arg;
  internal static unsafe Vive.DynamicToolBoxDefData** PassDynamicToolBoxDefDataRef(Vive.DynamicToolBoxDefData** _Arg) => _Arg;
  internal static unsafe Vive.ListData** PassListDataRef(Vive.ListData** _Arg) => _Arg;
  internal static unsafe std.HandleRX* PassSpool(std.HandleRX* _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.ListScrollActiveElement** PassListScrollActiveElementRef(Vive.MenuPage.PrivateData.ListScrollActiveElement** _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.StringListData** PassStringListDataRef(Vive.MenuPage.PrivateData.StringListData** _Arg) => _Arg;
  internal static unsafe Vive.MenuPageData.Control** PassPageControlRef(Vive.MenuPageData.Control** _Arg) => _Arg;
  internal static unsafe Vive.MenuPageData.Control** ForwardPageControlRef(Vive.MenuPageData.Control** _Val) => _Val;
  internal static unsafe Vive.ToolData* PassToolData(Vive.ToolData* _Arg) => _Arg;
  internal static unsafe std.Fiber* PassFiber(std.Fiber* _Arg) => _Arg;
  internal static unsafe std.Block8V* ForwardCable(std.Block8V* _Arg) => _Arg;
  internal static unsafe std.Tile* ExchangeTile(std.Tile** _Val, std.Tile** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Tile*) num;
  }
  internal static unsafe Vive.MenuPage.Material* ExchangePageMaterial(Vive.MenuPage.Material** _Val, Vive.MenuPage.Material** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.Material*) num;
  }
  internal static unsafe Vive.ListData* ExchangeListData(Vive.ListData** _Val, Vive.ListData** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ListData*) num;
  }
  internal static unsafe Vive.ListData* ExchangeListDataFromVoid(Vive.ListData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ListData*) num;
  }
  internal static unsafe Vive.DynamicToolBoxDefData* ExchangeDynamicToolBoxDefDataFromVoid(
    Vive.DynamicToolBoxDefData** _Val,
    void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.DynamicToolBoxDefData*) num;
  }
  internal static unsafe Vive.MenuToolControl* ExchangeMenuToolControlFromVoid(Vive.MenuToolControl** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuToolControl*) num;
  }
  internal static unsafe Vive.TitleData* ExchangeTitleDataFromVoid(Vive.TitleData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.TitleData*) num;
  }
  internal static unsafe Vive.BorderData* ExchangeBorderDataFromVoid(Vive.BorderData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.BorderData*) num;
  }
  internal static unsafe Vive.BackTextureData* ExchangeBackTextureDataFromVoid(Vive.BackTextureData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.BackTextureData*) num;
  }
  internal static unsafe Vive.SeparatorData* ExchangeSeparatorDataFromVoid(Vive.SeparatorData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.SeparatorData*) num;
  }
  internal static unsafe Vive.ListData** ForwardListDataRef(Vive.ListData** _Arg) => _Arg;
  internal static unsafe Vive.SeparatorData** ForwardSeparatorDataRef(Vive.SeparatorData** _Arg) => _Arg;
  internal static unsafe std.Block8V* CopyCable(std.Block8V* _Val) => _Val;
  internal static unsafe Vive.BackTextureData** ForwardBackTextureDataRef(Vive.BackTextureData** _Arg) => _Arg;
  internal static unsafe Vive.BorderData** ForwardBorderDataRef(Vive.BorderData** _Arg) => _Arg;
  internal static unsafe Vive.TitleData** ForwardTitleDataRef(Vive.TitleData** _Arg) => _Arg;
  internal static unsafe Vive.MenuToolControl** ForwardMenuToolControlRef(Vive.MenuToolControl** _Arg) => _Arg;
  internal static unsafe Vive.StringListIDData** PassStringListIdDataRef(Vive.StringListIDData** _Arg) => _Arg;
  internal static unsafe Vive.DynamicToolBoxDefData** ForwardDynamicToolBoxDefDataRef(Vive.DynamicToolBoxDefData** _Arg) => _Arg;
  internal static unsafe std.Tile** PassTileRef(std.Tile** _Val) => _Val;
  internal static unsafe std.Tile** ForwardTileRef(std.Tile** _Arg) => _Arg;
  /// <summary>
  /// AliasTileRef, PassTileRef, ForwardTileRef and CopyTileRef all return the slot address
  /// unchanged. None of them reads the Tile pointer stored in the slot.
  /// </summary>
  internal static unsafe std.Tile** AliasTileRef(std.Tile** _Arg) => _Arg;
  internal static unsafe std.Vault** PassVaultRef(std.Vault** _Val) => _Val;
  internal static unsafe std.Vault** ForwardVaultRef(std.Vault** _Arg) => _Arg;
  internal static unsafe std.Yarn** PassYarnRef(std.Yarn** _Val) => _Val;
  internal static unsafe std.Yarn** ForwardYarnRef(std.Yarn** _Arg) => _Arg;
  internal static unsafe std.Nexus* PassNexus(std.Nexus* _Val) => _Val;
  internal static unsafe std.Dial* PassDial(std.Dial* _Val) => _Val;
  internal static unsafe std.Dial* ForwardDial(std.Dial* _Val) => _Val;
  internal static unsafe std.Girder* PassGirder(std.Girder* _Arg) => _Arg;
  internal static unsafe std.Hub* PassHub(std.Hub* _Arg) => _Arg;
  internal static unsafe std.Rotor* PassRotor(std.Rotor* _Arg) => _Arg;
  internal static unsafe std.Block8O* ReturnCrate(std.Block8O* _Val) => _Val;
  internal static unsafe Vive.texUVBox* ForwardTexUvBox(Vive.texUVBox* _Val) => _Val;
  internal static unsafe std.Block8S* PassRelay(std.Block8S* _Val) => _Val;
  internal static unsafe std.Block8S* ForwardRelay(std.Block8S* _Arg) => _Arg;
  internal static unsafe std.Block8U* ReturnBeacon(std.Block8U* _Val) => _Val;
  internal static unsafe Vive.DynamicToolBoxData** PassDynamicToolBoxDataRef(Vive.DynamicToolBoxData** _Arg) => _Arg;
  internal static unsafe Vive.DynamicToolBoxData* ForwardDynamicToolBoxData(Vive.DynamicToolBoxData* _Arg) => _Arg;
  internal static unsafe std.Tile** CopyTileRef(std.Tile** _Arg) => _Arg;
  internal static unsafe Vive.ToolData* ForwardToolData(Vive.ToolData* _Val) => _Val;
  internal static unsafe Vive.ToolData* AliasToolData(Vive.ToolData* _Arg) => _Arg;
  internal static unsafe std.Fiber* ForwardFiber(std.Fiber* _Val) => _Val;
  internal static unsafe std.Wedge* ExchangeWedge(std.Wedge** _Val, std.Wedge** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Wedge*) num;
  }
  internal static unsafe std.Vault** CopyVaultRef(std.Vault** _Arg) => _Arg;
  internal static unsafe std.Yarn** CopyYarnRef(std.Yarn** _Arg) => _Arg;
  internal static unsafe std.Vertex* PassVertex(std.Vertex* _Arg) => _Arg;
  internal static unsafe std.Quarry* PassQuarry(std.Quarry* _Arg) => _Arg;
  internal static unsafe std.Rivet* PassRivet(std.Rivet* _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.Material** PassPageMaterialRef(Vive.MenuPage.Material** _Arg) => _Arg;
  internal static unsafe std.Wedge** PassWedgeRef(std.Wedge** _Arg) => _Arg;
  internal static unsafe std.Block8S* CopyRelay(std.Block8S* _Arg) => _Arg;
  internal static unsafe Vive.DynamicToolBoxData* CopyDynamicToolBoxData(Vive.DynamicToolBoxData* _Arg) => _Arg;
  internal static unsafe Vive.ToolData** PassToolDataRef(Vive.ToolData** _Arg) => _Arg;
  internal static unsafe Vive.ToolData* CopyToolData(Vive.ToolData* _Arg) => _Arg;
  internal static unsafe std.Fiber* CopyFiber(std.Fiber* _Arg) => _Arg;
  internal static unsafe std.Wedge* ExchangeWedgeFromVoid(std.Wedge** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Wedge*) num;
  }
  internal static unsafe Vive.MenuPage.Material* ExchangePageMaterialFromVoid(Vive.MenuPage.Material** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.Material*) num;
  }
  internal static unsafe std.Umber* PassUmber(std.Umber* _Arg) => _Arg;
  internal static unsafe std.Tether* PassTether(std.Tether* _Arg) => _Arg;
  internal static unsafe Vive.ListData.ListDataElement** ForwardListDataElementRef(Vive.ListData.ListDataElement** _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.ListScrollActiveElement** ForwardListScrollActiveElementRef(Vive.MenuPage.PrivateData.ListScrollActiveElement** _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.StringListData** ForwardStringListDataRef(Vive.MenuPage.PrivateData.StringListData** _Arg) => _Arg;
  internal static unsafe std.Wedge** ForwardWedgeRef(std.Wedge** _Val) => _Val;
  internal static unsafe std.Wedge** CopyWedgeRef(std.Wedge** _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.ListScrollActiveElement* ExchangeListScrollActiveElementFromVoid(
    Vive.MenuPage.PrivateData.ListScrollActiveElement** _Val,
    void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.PrivateData.ListScrollActiveElement*) num;
  }
  internal static unsafe Vive.MenuPage.PrivateData.StringListData* ExchangeStringListDataFromVoid(Vive.MenuPage.PrivateData.StringListData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.PrivateData.StringListData*) num;
  }
  internal static unsafe std.Pulley* PassPulley(std.Pulley* _Arg) => _Arg;
  internal static unsafe Vive.ToolData* ExchangeToolDataFromVoid(Vive.ToolData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ToolData*) num;
  }
  internal static unsafe std.Plinth* PassPlinth(std.Plinth* _Arg) => _Arg;
  internal static unsafe Vive.ListData.ListDataElement* ExchangeListDataElementFromVoid(
    Vive.ListData.ListDataElement** _Val,
    void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.ListData.ListDataElement*) num;
  }
  internal static unsafe std.Flange* PassFlange(std.Flange* _Arg) => _Arg;
  internal static unsafe std.Gasket* PassGasket(std.Gasket* _Arg) => _Arg;
  internal static unsafe Vive.MenuPageData.Control** CopyPageControlRef(Vive.MenuPageData.Control** _Arg) => _Arg;
  internal static unsafe std.Keel* PassKeel(std.Keel* _Val) => _Val;
  internal static unsafe Vive.StringListIDData** ForwardStringListIdDataRef(Vive.StringListIDData** _Arg) => _Arg;
  internal static unsafe Vive.StringListID* CopyStringListId(Vive.StringListID* _Arg) => _Arg;
  internal static unsafe std.Pulley* ForwardPulley(std.Pulley* _Arg) => _Arg;
  internal static unsafe Vive.ToolData** ForwardToolDataRef(Vive.ToolData** _Arg) => _Arg;
  internal static unsafe std.Plinth* ForwardPlinth(std.Plinth* _Arg) => _Arg;
  /// <summary>
  /// Swaps the two Vault pointers held in the slots, not the Vault objects they point at. Unlike
  /// the Exchange methods, both slots change: if *_Left is A and *_Right is B, afterwards *_Left is
  /// B and *_Right is A.
  /// </summary>
  internal static unsafe void SwapVaults(std.Vault** _Left, std.Vault** _Right)
  {
    std.Vault* vault = *_Left;
    *_Left = *_Right;
    *_Right = vault;
  }
  internal static unsafe Vive.StringListIDData* ExchangeStringListIdDataFromVoid(Vive.StringListIDData** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.StringListIDData*) num;
  }
  internal static unsafe Vive.MenuPageData.Control* ExchangePageControlFromVoid(Vive.MenuPageData.Control** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPageData.Control*) num;
  }
  internal static unsafe std.Tray* PassTray(std.Tray* _Arg) => _Arg;
  internal static unsafe Vive.MenuPage.PrivateData.IMenuActiveElement** PassMenuActiveElementRef(Vive.MenuPage.PrivateData.IMenuActiveElement** _Arg) => _Arg;
  internal static unsafe Vive.ToolData** CopyToolDataRef(Vive.ToolData** _Arg) => _Arg;
  internal static unsafe std.Sluice* PassSluice(std.Sluice* _Arg) => _Arg;
  internal static unsafe std.Vault* ExchangeVault(std.Vault** _Val, std.Vault** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Vault*) num;
  }
  internal static unsafe Vive.MenuPage.PrivateData.IMenuActiveElement* ExchangeMenuActiveElementFromVoid(Vive.MenuPage.PrivateData.IMenuActiveElement** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (Vive.MenuPage.PrivateData.IMenuActiveElement*) num;
  }
  /// <summary>
  /// Performs the same eight-byte exchange on a ulong value instead of a pointer. The signed long
  /// temporary is cast back to ulong, so even the largest ulong value comes back bit-for-bit
  /// unchanged.
  /// </summary>
  internal static unsafe ulong ExchangeUlong(ulong* _Val, ulong* _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (ulong) num;
  }
  /// <summary>
  /// Has the same body as ExchangeVault, so the two produce identical results for identical inputs.
  /// </summary>
  internal static unsafe std.Vault* ExchangeVaultValue(std.Vault** _Val, std.Vault** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Vault*) num;
  }
  internal static unsafe Vive.ToolData* CopyToolDataValue(Vive.ToolData* _Arg) => _Arg;
  internal static unsafe std.Vault** PassVaultRefCopy(std.Vault** _Arg) => _Arg;
  internal static unsafe std.Vault* ExchangeVaultFromVoid(std.Vault** _Val, void** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (std.Vault*) num;
  }
  /// <summary>
  /// Releases the string object held in the block first, and frees the block's 32 bytes only when
  /// bit 0 of flags is set. With flags = 0 the block's memory stays allocated and only its contents
  /// are released. The block's address is returned in both cases, so after a delete the caller must
  /// not read through it.
  /// </summary>
  internal static unsafe void* ReleaseNativeBlock(std.NativeBlock* block, uint flags)
  {
    Module1.ReleaseStringObject(block);
    // Only the low bit is tested. For example, flags = 1 or 3 deletes the block, while flags = 2
    // does not.
    if ((flags & 1) != 0)
      Module1.delete(block, 32UL);
    return block;
  }
  internal static unsafe sbyte** PassSbyteRef(sbyte** _Arg) => _Arg;
  /// <summary>
  /// Reads one byte at _Val and treats any nonzero byte as true. It then copies the raw byte from
  /// _New_val into _Val and returns the old state. The return attribute marshals the result as a
  /// single unsigned byte.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ExchangeBool(bool* _Val, bool* _New_val)
  {
    bool flag = *(byte*) _Val != 0;
    *(byte*) _Val = *(byte*) _New_val;
    return flag;
  }
  /// <summary>
  /// Creates the renderer through NewXRRender and returns it typed as the IVRRender interface.
  /// XRAddRenderTarget and XREyeRender cast that pointer back to XRRender, so the render they are
  /// given must be one produced here.
  /// </summary>
  internal static unsafe IVRRender* CreateXRRender(
    int width,
    int height,
    CTFBaseView* view,
    TFlex.Scene.IScene* vrScene,
    [MarshalAs(UnmanagedType.U1)] bool cameraLighting,
    int bgColor)
  {
    return (IVRRender*) Module1.NewXRRender(width, height, view, vrScene, cameraLighting, bgColor);
  }
  /// <summary>
  /// Forwards to AddXRRenderTarget after the cast, keeping the id-then-eye argument order of this
  /// wrapper.
  /// </summary>
  internal static unsafe void XRAddRenderTarget(IVRRender* render, uint id, IVRRender.Eye2 eye)
  {
    Module1.AddXRRenderTarget((XRRender*) render, id, eye);
  }
  /// <summary>
  /// The argument order differs from XRAddRenderTarget: this wrapper takes eye before id, matching
  /// RenderXREye.
  /// </summary>
  internal static unsafe void XREyeRender(IVRRender* render, IVRRender.Eye2 eye, uint id)
  {
    Module1.RenderXREye((XRRender*) render, eye, id);
  }
  /// <summary>
  /// Exchanges a SnapData pointer slot with the same non-atomic eight-byte body as the other
  /// Exchange methods.
  /// </summary>
  internal static unsafe XRRender.SnapData* ExchangeSnapData(XRRender.SnapData** _Val, XRRender.SnapData** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (XRRender.SnapData*) num;
  }
  internal static unsafe XRRender.FrameRect* ExchangeFrameRect(
    XRRender.FrameRect** _Val,
    XRRender.FrameRect** _New_val)
  {
    long num = *(long*) _Val;
    *(long*) _Val = *(long*) _New_val;
    return (XRRender.FrameRect*) num;
  }
  internal static unsafe TFlex.Scene.IRenderTarget** PassRenderTargetRef(TFlex.Scene.IRenderTarget** _Arg) => _Arg;
  internal static unsafe TFlex.Scene.IRenderTarget** ForwardRenderTargetRef(TFlex.Scene.IRenderTarget** _Val) => _Val;
  internal static unsafe TFlex.Scene.IRenderTarget** CopyRenderTargetRef(TFlex.Scene.IRenderTarget** _Arg) => _Arg;
  /// <summary>
  /// Triple-pointer identity. It returns the address of a slot that itself holds an
  /// IRenderTarget**, without reading either level.
  /// </summary>
  internal static unsafe TFlex.Scene.IRenderTarget*** PassRenderTargetRefRef(TFlex.Scene.IRenderTarget*** _Arg) => _Arg;
  internal static unsafe TFlex.Scene.IRenderTarget** ReturnRenderTargetRef(TFlex.Scene.IRenderTarget** _Arg) => _Arg;
  /// <summary>
  /// Always throws. It is reached when teardown after a failed load itself fails, and the new
  /// exception carries both the original failure and the later one. nestedException may be null
  /// when the later failure was not an Exception object.
  /// </summary>
  internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
  {
    throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
  }
  /// <summary>
  /// Both overloads always throw ModuleLoadException, one without and one with an inner exception.
  /// </summary>
  internal static void ThrowModuleLoadFailure(string errorMessage) => throw new ModuleLoadException(errorMessage);
  internal static void ThrowModuleLoadFailure(string errorMessage, Exception innerException)
  {
    throw new ModuleLoadException(errorMessage, innerException);
  }
  /// <summary>
  /// Adds the handler to the module uninitializer's list. In this class, RegisterUnloadEvents is
  /// the caller and passes OnUnloadEvent.
  /// </summary>
  internal static void RegisterUninitializer(EventHandler handler)
  {
    ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool __scrt_is_safe_for_managed_code()
  {
    // Only stored reason values 0 and 1 report managed code as unsafe. Every other value,
    // including any not listed here, returns true.
    switch (Module1.__scrt_native_dllmain_reason)
    {
      case 0U:
      case 1U:
        return false;
      default:
        return true;
    }
  }
  /// <summary>
  /// Keeps a boxed int alive and returns 0. The cookie argument is not read.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe int KeepAliveSentinel(void* cookie)
  {
    GC.KeepAlive(int.MaxValue);
    return 0;
  }
  /// <summary>
  /// Initialization is needed in two cases. The first is when eyl() holds and dmx is clear. The
  /// second is when eym() holds, dnd is clear and native startup is back to uninitialized. The
  /// &amp;&amp; terms bind before the ||.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  [SecuritySafeCritical]
  internal static bool NeedsInitialization()
  {
    // Worked case: after OnProcessExit has run with dna set, the startup state is uninitialized
    // and dnd is false, so the second case then depends on eym() alone.
    return Module1.eyl() && !Module1.dmx || Module1.eym() && !Module1.dnd && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsInitialized() => Module1.Initialized;
  /// <summary>
  /// Clearing UnloadRequested makes OnUnloadEvent return at once, so unload work is skipped until
  /// it is set again.
  /// </summary>
  internal static void ResetUnloadRequested() => Module1.UnloadRequested = 0;
  /// <summary>
  /// Clearing UnloadGuard re-arms the once-only guard in OnUnloadEvent.
  /// </summary>
  internal static void ResetUnloadGuard() => Module1.UnloadGuard = 0;
  /// <summary>
  /// Puts the pending flag back to false, so later checks of RegistrationPending see registration
  /// as not pending.
  /// </summary>
  internal static void ResetRegistrationPending() => Module1.RegistrationPending = false;
  /// <summary>
  /// Each Progress reset here returns one phase field to NotStarted, so later checks of that field
  /// read the phase as not begun.
  /// </summary>
  internal static void ResetUnloadProgress() => Module1.UnloadProgress = Progress.NotStarted;
  internal static void ResetStartupProgress() => Module1.StartupProgress = Progress.NotStarted;
  internal static void ResetExitProgress() => Module1.ExitProgress = Progress.NotStarted;
  internal static void ResetShutdownProgress() => Module1.ShutdownProgress = Progress.NotStarted;
  [SecuritySafeCritical]
  internal static unsafe void InitializeDefaultDomain(LanguageSupport* c)
  {
    // The message is stored in the context before the work starts. If DoInitializeDefaultDomain
    // then fails, the context already describes this stage.
    Module1.SetErrorMessage((NativeContext*) c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.DoInitializeDefaultDomain();
  }
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void RegisterUnloadEvents(LanguageSupport* c)
  {
    // The stage message is set before registration so that a failure here is reported with it.
    // Registering OnUnloadEvent is what lets a later unload notification run the teardown in
    // OnUnloadEvent.
    Module1.SetErrorMessage((NativeContext*) c, "The C++ module failed to load during registration for the unload events.\n");
    Module1.RegisterUninitializer(new EventHandler(Module1.OnUnloadEvent));
  }
  /// <summary>
  /// Thin wrapper that lets OnUnloadEvent and HandleUnloadFailure run the same app exit callback.
  /// </summary>
  [SecurityCritical]
  internal static void RunAppExitCallback() => Module1._app_exit_callback();
  /// <summary>
  /// Order matters. The exit callback runs first, then dmx is cleared, so NeedsInitialization's
  /// first case holds again whenever eyl() does. _cexit runs only when dna is set, and the startup
  /// state is reset right after, so later checks see the native runtime as torn down. Always
  /// returns 0.
  /// </summary>
  [SecurityCritical]
  internal static unsafe int OnProcessExit(void* cookie)
  {
    Module1._exit_callback();
    Module1.dmx = false;
    if (Module1.dna)
    {
      // This is reached only when dna is set, and dna is cleared two lines later, so a second call
      // skips _cexit unless dna has been set again in between.
      Module1._cexit();
      Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
      Module1.dna = false;
    }
    // dnd is cleared on every path, whether or not dna was set. That keeps NeedsInitialization's
    // second case open once the startup state is also uninitialized.
    Module1.dnd = false;
    return 0;
  }
  /// <summary>
  /// Can be raised more than once, for example by both domain unload and process exit. The
  /// UnloadRequested check skips the work when unload is not armed. Interlocked.Exchange on
  /// UnloadGuard lets only the first caller through.
  /// </summary>
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  [PrePrepareMethod]
  internal static void OnUnloadEvent(object sender, EventArgs e)
  {
    if (Module1.UnloadRequested == 0 || Interlocked.Exchange(ref Module1.UnloadGuard, 1) != 0)
      return;
    // The decrement result is taken before the app exit callback runs. Only the caller that brings
    // DomainCount to zero goes on to FinalUnload.
    bool lastDomain = Interlocked.Decrement(ref Module1.DomainCount) == 0;
    // Runs for every caller that passes the guard, even when DomainCount has not reached zero.
    Module1.RunAppExitCallback();
    if (!lastDomain)
      return;
    // FinalUnload runs after the app exit callback, and only for the caller whose decrement
    // brought DomainCount to zero.
    Module1.FinalUnload();
  }
  /// <summary>
  /// Same teardown as OnUnloadEvent, but with neither the UnloadRequested check nor UnloadGuard,
  /// because it runs on a failed load.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void HandleUnloadFailure(LanguageSupport* c, Exception innerException)
  {
    // Any exception from this teardown is wrapped together with innerException, so the caller sees
    // both the original load failure and the teardown failure. A teardown that succeeds returns
    // normally without rethrowing innerException.
    try
    {
      // As in OnUnloadEvent, the decrement is taken before the callback. A DomainCount of 1
      // becomes 0 here and FinalUnload runs; a count of 2 becomes 1 and the method returns after
      // the callback.
      bool lastDomain = Interlocked.Decrement(ref Module1.DomainCount) == 0;
      Module1.RunAppExitCallback();
      if (!lastDomain)
        return;
      Module1.FinalUnload();
    }
    catch (Exception ex)
    {
      Module1.ThrowNestedLoadFailure(innerException, ex);
    }
    catch
    {
      // Catches thrown objects that are not Exception instances. No nested exception object is
      // available, so null is passed alongside innerException.
      Module1.ThrowNestedLoadFailure(innerException, null);
    }
  }
  /// <summary>
  /// Returns the same context after InitNativeContext has been applied to it, so calls can be
  /// chained.
  /// </summary>
  [SecurityCritical]
  internal static unsafe LanguageSupport* PassLanguageContext(LanguageSupport* c)
  {
    Module1.InitNativeContext((NativeContext*) c);
    return c;
  }
  /// <summary>
  /// Counterpart to PassLanguageContext: it hands the context to ReleaseNativeContext after casting
  /// it to NativeContext.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void ReleaseLanguageContext(LanguageSupport* c) => Module1.ReleaseNativeContext((NativeContext*) c);
}
