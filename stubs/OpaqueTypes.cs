// Stand-ins for the outside types that this assembly only names in signatures or reaches by offset:
// Win32 and the C runtime, MFC, the native SynthEdit editor, the MSVC STL (std), ATL, GDI+ and gmpi.
// None of them exists here; each is declared with no members, one line each, grouped by origin.
using System.Runtime.InteropServices;

// Win32 and the C runtime
public struct HWND__ { }
public struct HDC__ { }
public struct HMENU__ { }
public struct HICON__ { }
public struct HBRUSH__ { }
public struct HINSTANCE__ { }
public struct tagRECT { }
public struct tagSCROLLINFO { }
public struct tagNMHDR { }
public struct tagMENUITEMINFOW { }
public struct tagTOOLINFOW { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct tagPOINT { }
public struct _EXCEPTION_POINTERS { }
public struct _s__ThrowInfo { }
public struct __std_exception_data { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct _GUID { }

// MFC
public struct CWnd { }
public struct CScrollBar { }
public struct CPaintDC { }
public struct CDC { }
public struct CArchive { }
public struct CRect { }
public struct CRuntimeClass { }
public struct AFX_MSGMAP { }
public struct AFX_MODULE_STATE { }
public struct AFX_MAINTAIN_STATE2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CSize { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CMenu { }

// The native SynthEdit editor
public struct CVisualOb { }
public struct CWndOb { }
public struct CSynthEditView { }
public struct CSynthEditViewBase { }
public struct CSynthEditDocBase { }
public struct CSynthEditAppBase { }
public struct CPaintObject { }
public struct CPatchManager { }
public struct CModuleFactory { }
public struct IGuiHost { }
public struct IGuiPin { }
public struct HasGuiPins { }
public struct IContextMenuBuilder { }
public struct ContextMenuBuilder { }
public struct GuiPatchAutomator { }
public struct generic_feature { }
public struct generic_control { }
public struct generic_variable { }
public struct it_doc_ob { }
public struct SkinMgr { }
public struct SkinInfo { }
public struct UniqueSnowflake { }
public struct UniqueSnowflakeOwner { }
public struct folder_info { }
public struct Module_Info { }
public struct ISEAppManaged { }
public struct NativeObjectList { }
public struct NativeMemoryBlock { }
public struct MyFrameWnd { }
public enum ElatencyCompensation { }

// Native helper objects of this assembly that only its C++ half touched (features, variables and the like)
public struct ay { }
public struct az { }
public struct ba { }
public struct hn { }
public struct ho { }
public struct hq { }
public struct hr { }
public struct hx { }
public struct hz { }
public struct il { }
public struct ip { }
public struct ir { }
public struct it { }
public struct iu { }
public struct ix { }
public struct iy { }
public struct iz { }
public struct jb { }
public struct jc { }
public struct jd { }

// ATL
namespace ATL
{
    public struct CAtlComModule { }
    public struct au { }
    public struct bs { }
}

// GDI+
namespace Gdiplus
{
    public enum Status { }
    public enum FillMode { }
    public struct GpPath { }
    public struct GpImage { }
    public struct GpBitmap { }
    public struct BitmapData { }
    public struct Rect { }
}

// gmpi
namespace gmpi.gdiplus
{
    public struct PGCC_textFormat { }
}

namespace GmpiDrawing_API
{
    public struct IMpFactory { }
}
