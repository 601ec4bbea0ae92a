using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace IconEditorAxLib
{
	
	/// <summary>
	/// COM coclass for the icon editor control; every member is an extern call forwarded through
	/// the runtime to the native object, so the declared signatures and DispIds must match the
	/// control's type library exactly or calls will reach the wrong member or corrupt arguments.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("IconEditorAxLib._DIconEditorAxEvents\0\0")]
	[Guid("18E79E30-C8F1-3800-A8E5-AD54EEF65699")]
	public class IconEditorAxClass : _DIconEditorAx, IconEditorAx, _DIconEditorAxEvents_Event
	{
		
		//The public method for calling the native method native virtual void __stdcall Initialize ( );
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Initialize();
		
		//The public method for calling the native method native virtual void __stdcall SetModelIcon ( IUnknown * pIcon ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void SetModelIcon([MarshalAs(UnmanagedType.IUnknown)] [In] object pIcon);
		
		//The public method for calling the native method native virtual void __stdcall SetModelLibrary ( IUnknown * pLib ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void SetModelLibrary([MarshalAs(UnmanagedType.IUnknown)] [In] object pLib);
		
		//The public method for calling the native method native virtual void __stdcall SaveCurrentIcon ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void SaveCurrentIcon();
		
		//The public method for calling the native method native virtual void __stdcall ImportDXF ( BSTR sPath ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void ImportDXF([MarshalAs(UnmanagedType.BStr)] [In] string sPath);
		
		//The public method for calling the native method native virtual void __stdcall GenerateScript ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void GenerateScript();
		
		//The public method for calling the native method native virtual void __stdcall RunScript ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void RunScript();
		
		//The public method for calling the native method native virtual void __stdcall DrawObject ( int iId ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void DrawObject(int iId);
		
		//The public method for calling the native method native virtual int __stdcall HasSelectedObject ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern int HasSelectedObject();
		
		//The public method for calling the native method native virtual void __stdcall GetTextAttribute ( BSTR * sfontname, int * isize, int * istyle, int * iorientation, int * icolor ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void GetTextAttribute([MarshalAs(UnmanagedType.BStr)] ref string sfontname, ref int isize, ref int istyle, ref int iorientation, ref int icolor);
		
		//The public method for calling the native method native virtual void __stdcall SetTextAttribute ( BSTR sfontname, int isize, int istyle, int iorientation, int icolor, int ifSel ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void SetTextAttribute([MarshalAs(UnmanagedType.BStr)] [In] string sfontname, int isize, int istyle, int iorientation, int icolor, int ifSel);
		
		//The public method for calling the native method native virtual void __stdcall FireSelectedEventWrep ( short ObjectId ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void FireSelectedEventWrep(short ObjectId);
		
		//The public method for calling the native method native virtual BSTR __stdcall GetUndoList ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetUndoList();
		
		//The public method for calling the native method native virtual BSTR __stdcall GetRedoList ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetRedoList();
		
		//The public method for calling the native method native virtual void __stdcall SetOneStepUndo ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void SetOneStepUndo();
		
		//The public method for calling the native method native virtual void __stdcall SetStepsUndo ( short curIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void SetStepsUndo(short curIndex);
		
		//The public method for calling the native method native virtual void __stdcall SetOneStepRedo ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void SetOneStepRedo();
		
		//The public method for calling the native method native virtual void __stdcall SetStepsRedo ( short curIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void SetStepsRedo(short curIndex);
		
		//The public method for calling the native method native virtual void __stdcall FireHistoryModifiedEventWrep ( short ObjectId ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void FireHistoryModifiedEventWrep(short ObjectId);
		
		//The public method for calling the native method native virtual short __stdcall GetObjectLineColorIndex ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern short GetObjectLineColorIndex();
		
		//The public method for calling the native method native virtual short __stdcall GetObjectLineTypeIndex ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern short GetObjectLineTypeIndex();
		
		//The public method for calling the native method native virtual void __stdcall SetObjectLineColorIndex ( short ColorIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void SetObjectLineColorIndex(short ColorIndex);
		
		//The public method for calling the native method native virtual void __stdcall SetObjectLineTypeIndex ( short TypeLineIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void SetObjectLineTypeIndex(short TypeLineIndex);
		
		//The public method for calling the native method native virtual short __stdcall GetFillMode ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern short GetFillMode();
		
		//The public method for calling the native method native virtual void __stdcall SetFillMode ( short FillMode ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SetFillMode(short FillMode);
		
		//The public method for calling the native method native virtual short __stdcall GetObjectFillColorIndex ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern short GetObjectFillColorIndex();
		
		//The public method for calling the native method native virtual void __stdcall SetObjectFillColorIndex ( short ColorIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void SetObjectFillColorIndex(short ColorIndex);
		
		//The public method for calling the native method native virtual void __stdcall SetClickRotate ( short iNumBtn ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void SetClickRotate(short iNumBtn);
		
		//The public method for calling the native method native virtual short __stdcall GetGrid ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern short GetGrid();
		
		//The public method for calling the native method native virtual void __stdcall SetGrid ( short iEnabled ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void SetGrid(short iEnabled);
		
		//The public method for calling the native method native virtual short __stdcall GetSnap ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern short GetSnap();
		
		//The public method for calling the native method native virtual void __stdcall SetSnap ( short iEnabled ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void SetSnap(short iEnabled);
		
		//The public method for calling the native method native virtual short __stdcall GetGridSizeIndex ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern short GetGridSizeIndex();
		
		//The public method for calling the native method native virtual void __stdcall SetGridSizeIndex ( short iIndex ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void SetGridSizeIndex(short iIndex);
		
		//The public method for calling the native method native virtual short __stdcall GetRotateEnabled ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern short GetRotateEnabled();
		
		//The public method for calling the native method native virtual short __stdcall GetIconModified ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern short GetIconModified();
		
		//The public method for calling the native method native virtual void __stdcall FireIconModifiedEventWrep ( short ObjectId ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void FireIconModifiedEventWrep(short ObjectId);
		
		//The public method for calling the native method native virtual void __stdcall CheckSaveIcon ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void CheckSaveIcon();
		
		//The public method for calling the native method native virtual void __stdcall InvokeMenuItem ( int Command ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void InvokeMenuItem(int Command);
		
		//The public method for calling the native method native virtual void __stdcall ZoomToScale ( float newScale ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void ZoomToScale(float newScale);
		
		//The public method for calling the native method native virtual void __stdcall ResetActiveCtr ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern void ResetActiveCtr();
		
		//The public method for calling the native method native virtual short __stdcall FocusInTextEdit ( ) 
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern short FocusInTextEdit();
		
		public virtual extern event _DIconEditorAxEvents_SelectedEventHandler Selected;
		
		public virtual extern event _DIconEditorAxEvents_HistoryModifiedEventHandler HistoryModified;
		
		public virtual extern event _DIconEditorAxEvents_IconModifiedEventHandler IconModified;
		
		public virtual extern event _DIconEditorAxEvents_ZoomChangedEventHandler ZoomChanged;
	}
}
