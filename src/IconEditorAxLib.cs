/*
 * Declares the managed COM interop view of an ActiveX icon editor control, with warning 1591
 * (missing XML doc comments) switched off for the public members until the matching restore at the
 * end. Callers invoke methods through the _DIconEditorAx dispatch interface, where each call is
 * matched by its DispId. The control reports back through the _DIconEditorAxEvents source
 * interface. The runtime exposes that interface as .NET events via _DIconEditorAxEvents_Event and
 * the four delegates. IconEditorAx ties the method and event sides into one type that can be
 * created with new.
 */
#pragma warning disable 1591

namespace IconEditorAxLib
{
    /// <summary>
    /// Being IDispatch-only, every call goes through IDispatch::Invoke by DispId, not through a
    /// vtable slot. So the DispId numbers, not the member order, must match the control's type
    /// library, and renumbering one sends calls to a different method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0C31A180-4077-3800-AAC8-FCA1C2F9CA2C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DIconEditorAx
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Initialize();

        /// <summary>
        /// MarshalAs IUnknown hands the object across as a raw IUnknown pointer instead of wrapping
        /// it in a VARIANT or IDispatch. The same applies to the library object in SetModelLibrary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SetModelIcon([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIcon);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetModelLibrary([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pLib);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SaveCurrentIcon();

        /// <summary>
        /// The path is marshalled as a BSTR, the COM length-prefixed Unicode string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void ImportDXF([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPath);

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void GenerateScript();

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void RunScript();

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void DrawObject(int iId);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int HasSelectedObject();

        /// <summary>
        /// Every parameter is passed by reference, so the control can write a value back into each
        /// of the caller's variables. The font name travels as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void GetTextAttribute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string sfontname, ref int isize, ref int istyle, ref int iorientation, ref int icolor);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void SetTextAttribute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sfontname, int isize, int istyle, int iorientation, int icolor, int ifSel);
        
        /// <summary>
        /// The short ObjectId here has the same type as the argument of the Selected event.
        /// FireHistoryModifiedEventWrep and FireIconModifiedEventWrep likewise share their types
        /// with HistoryModified and IconModified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void FireSelectedEventWrep(short ObjectId);

        /// <summary>
        /// The BSTR return comes back to managed code as a string. GetRedoList marshals the same
        /// way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUndoList();

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetRedoList();

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SetOneStepUndo();

        /// <summary>
        /// short maps to a 16-bit COM integer, so any index passed here must fit in -32768 to
        /// 32767. The same limit applies to SetStepsRedo.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SetStepsUndo(short curIndex);

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SetOneStepRedo();

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void SetStepsRedo(short curIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void FireHistoryModifiedEventWrep(short ObjectId);
        
        /// <summary>
        /// These getters and setters exchange 16-bit shorts rather than int, so values above 32767
        /// cannot be passed or returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        short GetObjectLineColorIndex();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        short GetObjectLineTypeIndex();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void SetObjectLineColorIndex(short ColorIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void SetObjectLineTypeIndex(short TypeLineIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        short GetFillMode();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void SetFillMode(short FillMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        short GetObjectFillColorIndex();
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void SetObjectFillColorIndex(short ColorIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void SetClickRotate(short iNumBtn);
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        short GetGrid();
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void SetGrid(short iEnabled);
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        short GetSnap();
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void SetSnap(short iEnabled);
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        short GetGridSizeIndex();
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void SetGridSizeIndex(short iIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        short GetRotateEnabled();
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        short GetIconModified();
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void FireIconModifiedEventWrep(short ObjectId);

        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void CheckSaveIcon();

        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void InvokeMenuItem(int Command);

        /// <summary>
        /// float is a 32-bit single. The same type carries both scales in the ZoomChanged event.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void ZoomToScale(float newScale);
        
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void ResetActiveCtr();
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        short FocusInTextEdit();
    }
    
    /// <summary>
    /// This is the control's outgoing interface. Its DispIds 1 to 4 are numbered separately from
    /// the method DispIds above and must match the ids the control uses when it calls into the
    /// sink.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4C976CC1-AD08-3800-98D4-2400904C20F3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DIconEditorAxEvents
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Selected(short ObjectId);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void HistoryModified(short ObjectId);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void IconModified(short ObjectId);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void ZoomChanged(float oldScale, float newScale);
    }
    
    /// <summary>
    /// The coclass interface: a caller writes new IconEditorAx(), and the compiler creates
    /// IconEditorAxClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0C31A180-4077-3800-AAC8-FCA1C2F9CA2C")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(IconEditorAxClass))]
    public interface IconEditorAx : _DIconEditorAx, _DIconEditorAxEvents_Event
    {
    }

    /// <summary>
    /// The managed events of _DIconEditorAxEvents; the runtime hands a caller's += and -= on the
    /// coclass to the event provider that this attribute names.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DIconEditorAxEvents), typeof(_DIconEditorAxEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DIconEditorAxEvents_Event
    {
        /// <summary>
        /// Each event's delegate has the same parameter list as the _DIconEditorAxEvents method of
        /// the same name. That match lets the provider forward an incoming dispatch call to the
        /// subscribed handlers.
        /// </summary>
        event _DIconEditorAxEvents_SelectedEventHandler Selected;

        event _DIconEditorAxEvents_HistoryModifiedEventHandler HistoryModified;

        event _DIconEditorAxEvents_IconModifiedEventHandler IconModified;

        event _DIconEditorAxEvents_ZoomChangedEventHandler ZoomChanged;
    }

    /// <summary>
    /// ComVisible false keeps these delegate types managed-only; they are never exposed to COM
    /// themselves.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DIconEditorAxEvents_SelectedEventHandler(short ObjectId);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DIconEditorAxEvents_HistoryModifiedEventHandler(short ObjectId);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DIconEditorAxEvents_IconModifiedEventHandler(short ObjectId);

    /// <summary>
    /// Two float parameters mirror ZoomChanged in the source interface, the scale before the change
    /// and the scale after it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DIconEditorAxEvents_ZoomChangedEventHandler(float oldScale, float newScale);
}
#pragma warning restore 1591
