// Stand-in for the native IconEditorAx ActiveX control, which Linux lacks. It keeps the icon's
// state in memory and has no window; Register() plays the part that registering the control
// plays on Windows. Everything else is reached through IconEditorAxLib, as a caller reaches the
// real control. See shared/MONO-COM.md for why each declaration below has the shape it has.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace IconEditorAxLib
{
	/// <summary>
	/// Registers the stand-in control's class factory for IconEditorAxClass's CLSID.
	/// </summary>
	public static class IconEditorAxStandIn
	{
		private const int CLSCTX_INPROC_SERVER = 1;
		private const int REGCLS_MULTIPLEUSE = 1;
		
		private static IconEditorAxFactory factory;
		
		[DllImport("ole32.dll")]
		private static extern int CoRegisterClassObject(ref Guid rclsid, [MarshalAs(UnmanagedType.Interface)] IClassFactory pUnk, int dwClsContext, int flags, out int lpdwRegister);
		
		[DllImport("ole32.dll")]
		internal static extern IntPtr CreatePassThroughConnectionPoint(IntPtr inner);
		
		/// <summary>
		/// Once per process: later calls do nothing.
		/// </summary>
		public static void Register()
		{
			lock (typeof(IconEditorAxStandIn))
			{
				if (factory != null)
				{
					return;
				}
				Guid clsid = typeof(IconEditorAxClass).GUID;
				IconEditorAxFactory newFactory = new IconEditorAxFactory();
				int cookie;
				Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, newFactory, CLSCTX_INPROC_SERVER, REGCLS_MULTIPLEUSE, out cookie));
				factory = newFactory;
			}
		}
	}
	
	[ComImport]
	[Guid("00000001-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IClassFactory
	{
		void CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, ref Guid riid, out IntPtr ppvObject);
		
		void LockServer(bool fLock);
	}
	
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IconEditorAxFactory : IClassFactory
	{
		/// <summary>
		/// Mono asks for IUnknown, which the control's own IUnknown answers.
		/// </summary>
		public void CreateInstance(object pUnkOuter, ref Guid riid, out IntPtr ppvObject)
		{
			// Both pUnkOuter and riid are ignored here, and the new control's IUnknown comes back
			// whatever riid names. A COM class factory returns the interface that riid asks for,
			// and refuses aggregation with CLASS_E_NOAGGREGATION when the object cannot be
			// aggregated.
			ppvObject = Marshal.GetIUnknownForObject(new IconEditorAxControl());
		}
		
		public void LockServer(bool fLock)
		{
			// A COM class factory's LockServer counts locks on the server and succeeds; this one
			// throws, which a COM caller receives as E_NOTIMPL.
			throw new NotImplementedException();
		}
	}
	
	/// <summary>
	/// The control's native vtable: the IID of _DIconEditorAx, its methods in the same order, each
	/// with the native signature that IconEditorAxClass calls.
	/// </summary>
	[ComImport]
	[Guid("0C31A180-4077-3800-AAC8-FCA1C2F9CA2C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface INativeIconEditorAx
	{
		[PreserveSig] void Initialize();
		[PreserveSig] void SetModelIcon([MarshalAs(UnmanagedType.IUnknown)] object pIcon);
		[PreserveSig] void SetModelLibrary([MarshalAs(UnmanagedType.IUnknown)] object pLib);
		[PreserveSig] void SaveCurrentIcon();
		[PreserveSig] void ImportDXF([MarshalAs(UnmanagedType.BStr)] string sPath);
		[PreserveSig] void GenerateScript();
		[PreserveSig] void RunScript();
		[PreserveSig] void DrawObject(int iId);
		[PreserveSig] int HasSelectedObject();
		[PreserveSig] void GetTextAttribute([MarshalAs(UnmanagedType.BStr)] ref string sfontname, ref int isize, ref int istyle, ref int iorientation, ref int icolor);
		[PreserveSig] void SetTextAttribute([MarshalAs(UnmanagedType.BStr)] string sfontname, int isize, int istyle, int iorientation, int icolor, int ifSel);
		[PreserveSig] void FireSelectedEventWrep(short ObjectId);
		[PreserveSig] [return: MarshalAs(UnmanagedType.BStr)] string GetUndoList();
		[PreserveSig] [return: MarshalAs(UnmanagedType.BStr)] string GetRedoList();
		[PreserveSig] void SetOneStepUndo();
		[PreserveSig] void SetStepsUndo(short curIndex);
		[PreserveSig] void SetOneStepRedo();
		[PreserveSig] void SetStepsRedo(short curIndex);
		[PreserveSig] void FireHistoryModifiedEventWrep(short ObjectId);
		[PreserveSig] short GetObjectLineColorIndex();
		[PreserveSig] short GetObjectLineTypeIndex();
		[PreserveSig] void SetObjectLineColorIndex(short ColorIndex);
		[PreserveSig] void SetObjectLineTypeIndex(short TypeLineIndex);
		[PreserveSig] short GetFillMode();
		[PreserveSig] void SetFillMode(short FillMode);
		[PreserveSig] short GetObjectFillColorIndex();
		[PreserveSig] void SetObjectFillColorIndex(short ColorIndex);
		[PreserveSig] void SetClickRotate(short iNumBtn);
		[PreserveSig] short GetGrid();
		[PreserveSig] void SetGrid(short iEnabled);
		[PreserveSig] short GetSnap();
		[PreserveSig] void SetSnap(short iEnabled);
		[PreserveSig] short GetGridSizeIndex();
		[PreserveSig] void SetGridSizeIndex(short iIndex);
		[PreserveSig] short GetRotateEnabled();
		[PreserveSig] short GetIconModified();
		[PreserveSig] void FireIconModifiedEventWrep(short ObjectId);
		[PreserveSig] void CheckSaveIcon();
		[PreserveSig] void InvokeMenuItem(int Command);
		[PreserveSig] void ZoomToScale(float newScale);
		[PreserveSig] void ResetActiveCtr();
		[PreserveSig] short FocusInTextEdit();
	}
	
	/// <summary>
	/// Hands out the connection point as a native pointer, so that it reaches the event provider
	/// as a native object.
	/// </summary>
	[ComImport]
	[Guid("B196B284-BAB4-101A-B69C-00AA00341D07")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface INativeConnectionPointContainer
	{
		[PreserveSig] int EnumConnectionPoints(out IntPtr ppEnum);
		[PreserveSig] int FindConnectionPoint(ref Guid riid, out IntPtr ppCP);
	}
	
	/// <summary>
	/// The one connection point, for _DIconEditorAxEvents: sinks are kept under cookies 1, 2, ...
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class EventConnectionPoint : IConnectionPoint
	{
		internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		
		private readonly SortedDictionary<int, _DIconEditorAxEvents> sinks = new SortedDictionary<int, _DIconEditorAxEvents>();
		private int lastCookie = 0;
		
		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++this.lastCookie;
			// A sink that lacks _DIconEditorAxEvents makes this cast throw InvalidCastException,
			// which reaches a COM caller as E_NOINTERFACE; a COM connection point answers that
			// case with CONNECT_E_CANNOTCONNECT.
			this.sinks.Add(pdwCookie, (_DIconEditorAxEvents) pUnkSink);
		}
		
		public void Unadvise(int dwCookie)
		{
			if (!this.sinks.Remove(dwCookie))
			{
				throw new COMException("No connection for this cookie.", CONNECT_E_NOCONNECTION);
			}
		}
		
		/// <summary>
		/// Calls every sink advised when the event starts, in the order they were advised.
		/// </summary>
		internal void Fire(Action<_DIconEditorAxEvents> call)
		{
			foreach (_DIconEditorAxEvents sink in new List<_DIconEditorAxEvents>(this.sinks.Values))
			{
				call(sink);
			}
		}
		
		public void GetConnectionInterface(out Guid pIID)
		{
			// A COM connection point gives back the IID of its outgoing interface here; this one
			// throws, which a COM caller sees as E_NOTIMPL.
			throw new NotImplementedException();
		}
		
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			// A COM connection point hands back its container here; this one throws instead.
			throw new NotImplementedException();
		}
		
		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
	
	/// <summary>
	/// The control: one icon in memory, its undo and redo lists and its drawing settings.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IconEditorAxControl : INativeIconEditorAx, INativeConnectionPointContainer
	{
		private readonly EventConnectionPoint connectionPoint = new EventConnectionPoint();
		// Both lists hold their lines oldest first.
		private readonly List<string> undoList = new List<string>();
		private readonly List<string> redoList = new List<string>();
		private object icon;
		private object library;
		private short grid, snap, gridSizeIndex, lineColorIndex, lineTypeIndex, fillMode, fillColorIndex;
		private string fontName;
		private int fontSize, fontStyle, fontOrientation, fontColor;
		private float scale;
		private bool modified, selected, rotateEnabled;
		
		public void Initialize()
		{
			this.grid = this.snap = this.gridSizeIndex = 0;
			this.lineColorIndex = this.lineTypeIndex = this.fillMode = this.fillColorIndex = 0;
			this.fontName = "Arial";
			this.fontSize = 10;
			this.fontStyle = this.fontOrientation = this.fontColor = 0;
			this.scale = 1;
			this.undoList.Clear();
			this.redoList.Clear();
			this.modified = this.selected = this.rotateEnabled = false;
		}
		
		public void SetModelIcon(object pIcon)
		{
			this.icon = pIcon;
			this.undoList.Clear();
			this.redoList.Clear();
			this.modified = false;
		}
		
		public void SetModelLibrary(object pLib)
		{
			this.library = pLib;
		}
		
		public void SaveCurrentIcon()
		{
			this.modified = false;
		}
		
		public void CheckSaveIcon()
		{
			if (this.modified)
			{
				this.SaveCurrentIcon();
			}
		}
		
		public short GetIconModified()
		{
			return (short) (this.modified ? 1 : 0);
		}
		
		/// <summary>
		/// An edit: one line in the undo list, an empty redo list, a modified icon.
		/// </summary>
		private void Record(params object[] nameAndArguments)
		{
			this.undoList.Add(string.Join(" ", nameAndArguments));
			this.redoList.Clear();
			this.modified = true;
		}
		
		public void ImportDXF(string sPath)
		{
			this.Record("ImportDXF", sPath);
		}
		
		public void GenerateScript()
		{
			this.Record("GenerateScript");
		}
		
		public void RunScript()
		{
			this.Record("RunScript");
		}
		
		public void InvokeMenuItem(int Command)
		{
			this.Record("InvokeMenuItem", Command);
		}
		
		public void DrawObject(int iId)
		{
			this.Record("DrawObject", iId);
			this.selected = true;
		}
		
		public int HasSelectedObject()
		{
			return this.selected ? 1 : 0;
		}
		
		public void ResetActiveCtr()
		{
			this.selected = false;
		}
		
		public void GetTextAttribute(ref string sfontname, ref int isize, ref int istyle, ref int iorientation, ref int icolor)
		{
			sfontname = this.fontName;
			isize = this.fontSize;
			istyle = this.fontStyle;
			iorientation = this.fontOrientation;
			icolor = this.fontColor;
		}
		
		public void SetTextAttribute(string sfontname, int isize, int istyle, int iorientation, int icolor, int ifSel)
		{
			this.fontName = sfontname;
			this.fontSize = isize;
			this.fontStyle = istyle;
			this.fontOrientation = iorientation;
			this.fontColor = icolor;
			this.Record("SetTextAttribute", sfontname, isize, istyle, iorientation, icolor, ifSel);
		}
		
		private static string NewestFirst(List<string> lines)
		{
			List<string> reversed = new List<string>(lines);
			reversed.Reverse();
			return string.Join("\n", reversed);
		}
		
		public string GetUndoList()
		{
			return NewestFirst(this.undoList);
		}
		
		public string GetRedoList()
		{
			return NewestFirst(this.redoList);
		}
		
		/// <summary>
		/// Moves up to steps newest lines of one list onto the other; each step modifies the icon.
		/// </summary>
		private void Step(List<string> from, List<string> to, int steps)
		{
			for (; steps > 0 && from.Count > 0; steps--)
			{
				to.Add(from[from.Count - 1]);
				from.RemoveAt(from.Count - 1);
				this.modified = true;
			}
		}
		
		public void SetOneStepUndo()
		{
			this.Step(this.undoList, this.redoList, 1);
		}
		
		public void SetStepsUndo(short curIndex)
		{
			this.Step(this.undoList, this.redoList, curIndex + 1);
		}
		
		public void SetOneStepRedo()
		{
			this.Step(this.redoList, this.undoList, 1);
		}
		
		public void SetStepsRedo(short curIndex)
		{
			this.Step(this.redoList, this.undoList, curIndex + 1);
		}
		
		public short GetObjectLineColorIndex()
		{
			return this.lineColorIndex;
		}
		
		public void SetObjectLineColorIndex(short ColorIndex)
		{
			this.lineColorIndex = ColorIndex;
		}
		
		public short GetObjectLineTypeIndex()
		{
			return this.lineTypeIndex;
		}
		
		public void SetObjectLineTypeIndex(short TypeLineIndex)
		{
			this.lineTypeIndex = TypeLineIndex;
		}
		
		public short GetFillMode()
		{
			return this.fillMode;
		}
		
		public void SetFillMode(short FillMode)
		{
			this.fillMode = FillMode;
		}
		
		public short GetObjectFillColorIndex()
		{
			return this.fillColorIndex;
		}
		
		public void SetObjectFillColorIndex(short ColorIndex)
		{
			this.fillColorIndex = ColorIndex;
		}
		
		public short GetGrid()
		{
			return this.grid;
		}
		
		public void SetGrid(short iEnabled)
		{
			this.grid = iEnabled;
		}
		
		public short GetSnap()
		{
			return this.snap;
		}
		
		public void SetSnap(short iEnabled)
		{
			this.snap = iEnabled;
		}
		
		public short GetGridSizeIndex()
		{
			return this.gridSizeIndex;
		}
		
		public void SetGridSizeIndex(short iIndex)
		{
			this.gridSizeIndex = iIndex;
		}
		
		public void SetClickRotate(short iNumBtn)
		{
			this.rotateEnabled = iNumBtn != 0;
		}
		
		public short GetRotateEnabled()
		{
			return (short) (this.rotateEnabled ? 1 : 0);
		}
		
		/// <summary>
		/// The stand-in has no window, so no text edit has the focus.
		/// </summary>
		public short FocusInTextEdit()
		{
			return 0;
		}
		
		public void ZoomToScale(float newScale)
		{
			float oldScale = this.scale;
			this.scale = newScale;
			this.connectionPoint.Fire(sink => sink.ZoomChanged(oldScale, newScale));
		}
		
		public void FireSelectedEventWrep(short ObjectId)
		{
			this.connectionPoint.Fire(sink => sink.Selected(ObjectId));
		}
		
		public void FireHistoryModifiedEventWrep(short ObjectId)
		{
			this.connectionPoint.Fire(sink => sink.HistoryModified(ObjectId));
		}
		
		public void FireIconModifiedEventWrep(short ObjectId)
		{
			this.connectionPoint.Fire(sink => sink.IconModified(ObjectId));
		}
		
		public int EnumConnectionPoints(out IntPtr ppEnum)
		{
			throw new NotImplementedException();
		}
		
		public int FindConnectionPoint(ref Guid riid, out IntPtr ppCP)
		{
			if (riid != typeof(_DIconEditorAxEvents).GUID)
			{
				ppCP = IntPtr.Zero;
				return EventConnectionPoint.CONNECT_E_NOCONNECTION;
			}
			IntPtr managedPoint = Marshal.GetComInterfaceForObject(this.connectionPoint, typeof(IConnectionPoint));
			ppCP = IconEditorAxStandIn.CreatePassThroughConnectionPoint(managedPoint);
			return 0;
		}
	}
}
