// Stand-in of the native half: opaque C++ types that the managed code only passes around by
// pointer. They have no members; the real layouts live in the native module.

namespace TFM
{
	internal struct AABoundingBox { }
	internal struct Envelope { }
	internal struct Interval { }
	internal struct Matrix4 { }
	internal struct Vector3 { }
}

namespace TFM.SSE
{
	internal struct Vector3d { }
}

namespace Vive
{
	internal struct AnnotationIconContainer
	{
		internal struct AnnotationIconTool { }
	}
	internal struct BackTextureData { }
	internal struct BorderData { }
	internal struct DynamicToolBoxData { }
	internal struct DynamicToolBoxDefData { }
	internal struct IManipulator { }
	internal struct IVisualElement { }
	internal struct InteractiveMenu
	{
		internal struct GraphicData { }
	}
	internal struct ListData
	{
		internal struct ListDataElement { }
	}
	internal struct ManipulatorScene
	{
		internal struct Element { }
		internal struct ManipulatorListner { }
	}
	internal struct MenuPage
	{
		internal struct Material { }
		internal struct PrivateData
		{
			internal struct IMenuActiveElement { }
			internal struct ListScrollActiveElement { }
			internal struct StringListData { }
		}
	}
	internal struct MenuPageData
	{
		internal struct Control { }
	}
	internal struct MenuToolControl { }
	internal struct ResourceHandle { }
	internal struct ResourceRecord { }
	internal struct SeparatorData { }
	internal struct StringListID { }
	internal struct StringListIDData { }
	internal struct TitleData { }
	internal struct ToolData { }
	internal struct o
	{
		internal struct TextMaterial { }
	}
	internal struct texUVBox { }
}

namespace a
{
	internal struct ae { }
	internal struct ag { }
	internal struct ak { }
}

namespace d
{
	internal struct RenderModelMesh { }
}

namespace f
{
	internal struct __clr_placement_new_t { }
}

namespace i
{
	internal struct __clr_placement_new_t { }
}

namespace j
{
	internal struct Locker { }
	internal struct ManagedProcess { }
}

namespace std
{
	internal struct Anchor { }
	internal struct Block16A { }
	internal struct Block24D { }
	internal struct Block8D { }
	internal struct Block8I { }
	internal struct Block8J { }
	internal struct Block8K { }
	internal struct Block8N { }
	internal struct Block8O { }
	internal struct Block8S { }
	internal struct Block8T { }
	internal struct Block8U { }
	internal struct Block8V { }
	internal struct Block8X { }
	internal struct Block8Y { }
	internal struct Cursor { }
	internal struct Dial { }
	internal struct Fiber { }
	internal struct Flange { }
	internal struct Gasket { }
	internal struct Gauge { }
	internal struct Girder { }
	internal struct Handle { }
	internal struct HandleRA { }
	internal struct HandleRX { }
	internal struct Hinge { }
	internal struct Hub { }
	internal struct Keel { }
	internal struct Lane { }
	internal struct Loom { }
	internal struct Mesa { }
	internal struct Nexus { }
	internal struct Node { }
	internal struct OptionalDouble { }
	internal struct Orbit { }
	internal struct Plinth { }
	internal struct Prism { }
	internal struct Pulley { }
	internal struct Quarry { }
	internal struct Quill { }
	internal struct Reel { }
	internal struct Rivet { }
	internal struct Rotor { }
	internal struct Sluice { }
	internal struct StreamHandle { }
	internal struct Tether { }
	internal struct Tile { }
	internal struct Token { }
	internal struct Tray { }
	internal struct Umber { }
	internal struct Vault { }
	internal struct Vertex { }
	internal struct Wedge { }
	internal struct Wick { }
	internal struct Yarn { }
	internal struct Zone { }
	internal struct _Ref_count_base { }
	internal struct _Zero_then_variadic_args_t { }
	internal struct ch { }
	internal struct ci { }
	internal struct fz { }
	internal struct hj { }
	internal struct hv { }
	internal struct hy { }
	internal struct in_place_t { }
	internal struct kg { }
	internal struct kn { }
	internal struct ko { }
	internal struct lr { }
	internal struct ls { }
	internal struct lt { }
	internal struct lu { }
	internal struct lw { }
	internal struct mu { }
	internal struct mw { }
	internal struct my { }
	internal struct nh { }
	internal struct ni { }
	internal struct piecewise_construct_t { }
}

internal struct CTfw32Doc { }
internal struct CTFBaseView { }
internal struct SelScnObj { }
internal struct ManagedProcessHandle { }
internal struct MutexHandle { }
internal struct LanguageSupport { }
internal struct NativeContext { }
