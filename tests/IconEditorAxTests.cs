// One short test for each job, through new IconEditorAx() against the stand-ins in stubs/,
// then the rules that the event provider rests on.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using IconEditorAxLib;
using Xunit;
namespace IconEditorAxLib.Tests
{
	/// <summary>
	/// Each test builds its own editor through NewEditor, so no icon, list or setting carries over
	/// from one test to another; only the class factory registration is shared, and Register makes
	/// it once per process.
	/// </summary>
	public class IconEditorAxTests
	{
		private static IconEditorAx NewEditor()
		{
			// Register comes first so that the class factory for the control's CLSID is in place
			// when new IconEditorAx() creates the control; Initialize then sets the starting
			// values the tests compare against, such as font Arial, size 10 and scale 1.
			IconEditorAxStandIn.Register();
			IconEditorAx editor = new IconEditorAx();
			editor.Initialize();
			return editor;
		}
		
		/// <summary>
		/// The provider that the .NET Framework runtime creates from [ComEventInterface]; Mono does not.
		/// </summary>
		private static _DIconEditorAxEvents_Event NewEvents(IconEditorAx editor)
		{
			ComEventInterfaceAttribute link = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(_DIconEditorAxEvents_Event), typeof(ComEventInterfaceAttribute));
			// The provider's type is read from the attribute and built with the editor as its one
			// constructor argument; each call makes a new provider, so each test disposes the one
			// it made.
			return (_DIconEditorAxEvents_Event) Activator.CreateInstance(link.EventProvider, editor);
		}
		
		[Fact]
		public void CreateAndInitialize()
		{
			IconEditorAx editor = NewEditor();
			// Assert.IsType checks the exact runtime type, so creating through the interface must
			// yield IconEditorAxClass itself and not a subclass.
			Assert.IsType<IconEditorAxClass>(editor);
			editor.SetGrid(1);
			editor.DrawObject(1);
			// A second Initialize after edits must undo them: grid 1 goes back to 0, the
			// DrawObject line is cleared from the undo list, the selection is dropped and the
			// modified flag is cleared.
			editor.Initialize();
			Assert.Equal(0, editor.GetGrid());
			// An empty undo list comes back as the empty string, since joining zero lines gives
			// nothing.
			Assert.Equal("", editor.GetUndoList());
			Assert.Equal(0, editor.HasSelectedObject());
			Assert.Equal(0, editor.GetIconModified());
		}
		
		[Fact]
		public void ModelIconAndLibrary()
		{
			IconEditorAx editor = NewEditor();
			editor.ImportDXF("a.dxf");
			editor.SetModelLibrary(new object());
			// SetModelLibrary only stores the library, so the ImportDXF line survives it;
			// SetModelIcon then clears both lists and the modified flag.
			Assert.Equal("ImportDXF a.dxf", editor.GetUndoList());
			editor.SetModelIcon(new object());
			Assert.Equal("", editor.GetUndoList());
			Assert.Equal(0, editor.GetIconModified());
		}
		
		[Fact]
		public void SaveIcon()
		{
			IconEditorAx editor = NewEditor();
			// CheckSaveIcon on an unmodified icon does nothing; after ImportDXF sets the flag, the
			// next CheckSaveIcon saves and clears it.
			editor.CheckSaveIcon();
			editor.ImportDXF("a.dxf");
			Assert.Equal(1, editor.GetIconModified());
			editor.CheckSaveIcon();
			Assert.Equal(0, editor.GetIconModified());
			editor.DrawObject(1);
			// SaveCurrentIcon clears the flag whether or not CheckSaveIcon would have saved.
			editor.SaveCurrentIcon();
			Assert.Equal(0, editor.GetIconModified());
		}
		
		[Fact]
		public void ImportDxf()
		{
			IconEditorAx editor = NewEditor();
			// The line is the name and arguments joined by single spaces with no quoting, so the
			// space inside the path looks the same as the separator.
			editor.ImportDXF("/tmp/icon one.dxf");
			Assert.Equal("ImportDXF /tmp/icon one.dxf", editor.GetUndoList());
		}
		
		[Fact]
		public void GenerateAndRunScript()
		{
			IconEditorAx editor = NewEditor();
			editor.GenerateScript();
			editor.RunScript();
			// GetUndoList gives newest first, so RunScript, recorded second, comes before
			// GenerateScript.
			Assert.Equal("RunScript\nGenerateScript", editor.GetUndoList());
		}
		
		[Fact]
		public void DrawAndSelect()
		{
			IconEditorAx editor = NewEditor();
			// DrawObject both records an edit line and selects; ResetActiveCtr only clears the
			// selection and leaves the line in place.
			editor.DrawObject(3);
			Assert.Equal(1, editor.HasSelectedObject());
			Assert.Equal("DrawObject 3", editor.GetUndoList());
			editor.ResetActiveCtr();
			Assert.Equal(0, editor.HasSelectedObject());
		}
		
		[Fact]
		public void TextAttributes()
		{
			IconEditorAx editor = NewEditor();
			string font = null;
			int size = 0, style = 0, orientation = 0, color = 0;
			// Before any set, Initialize's defaults come back: Arial, size 10, and 0 for style,
			// orientation and color.
			editor.GetTextAttribute(ref font, ref size, ref style, ref orientation, ref color);
			Assert.Equal("Arial", font);
			Assert.Equal(10, size);
			// SetTextAttribute also records an edit line; its last argument, ifSel, goes only into
			// that line and is not returned by GetTextAttribute.
			editor.SetTextAttribute("Courier New", 12, 1, 90, 255, 0);
			editor.GetTextAttribute(ref font, ref size, ref style, ref orientation, ref color);
			Assert.Equal(new object[] { "Courier New", 12, 1, 90, 255 }, new object[] { font, size, style, orientation, color });
		}
		
		[Fact]
		public void UndoAndRedo()
		{
			IconEditorAx editor = NewEditor();
			editor.ImportDXF("a");
			editor.ImportDXF("b");
			editor.ImportDXF("c");
			editor.ImportDXF("d");
			// Saving clears the flag, so the assert after SetOneStepUndo shows that the undo step
			// itself sets it again.
			editor.SaveCurrentIcon();
			editor.SetOneStepUndo();
			Assert.Equal(1, editor.GetIconModified());
			Assert.Equal("ImportDXF d", editor.GetRedoList());
			// SetStepsUndo(1) moves curIndex + 1 = 2 lines, c then b, leaving undo [a] and redo
			// [d, c, b] oldest first, which GetRedoList prints newest first as b, c, d.
			editor.SetStepsUndo(1);
			Assert.Equal("ImportDXF a", editor.GetUndoList());
			Assert.Equal("ImportDXF b\nImportDXF c\nImportDXF d", editor.GetRedoList());
			editor.SetOneStepRedo();
			Assert.Equal("ImportDXF b\nImportDXF a", editor.GetUndoList());
			// SetStepsRedo(5) asks for 6 steps, but the loop stops when the redo list runs out
			// after 2 (c, then d), so asking for more steps than there are lines is not an error.
			editor.SetStepsRedo(5);
			Assert.Equal("ImportDXF d\nImportDXF c\nImportDXF b\nImportDXF a", editor.GetUndoList());
			Assert.Equal("", editor.GetRedoList());
		}
		
		[Fact]
		public void LineAndFillStyle()
		{
			IconEditorAx editor = NewEditor();
			editor.SetObjectLineColorIndex(3);
			editor.SetObjectLineTypeIndex(4);
			editor.SetFillMode(1);
			editor.SetObjectFillColorIndex(5);
			// These setters only store the index: none of them records an undo line or sets the
			// modified flag.
			Assert.Equal(new short[] { 3, 4, 1, 5 }, new short[] { editor.GetObjectLineColorIndex(), editor.GetObjectLineTypeIndex(), editor.GetFillMode(), editor.GetObjectFillColorIndex() });
		}
		
		[Fact]
		public void GridAndSnap()
		{
			IconEditorAx editor = NewEditor();
			editor.SetGrid(1);
			editor.SetSnap(1);
			editor.SetGridSizeIndex(2);
			Assert.Equal(new short[] { 1, 1, 2 }, new short[] { editor.GetGrid(), editor.GetSnap(), editor.GetGridSizeIndex() });
		}
		
		[Fact]
		public void RotateByClick()
		{
			IconEditorAx editor = NewEditor();
			// Any nonzero button number enables rotate, and the getter reports 1 rather than the
			// number given, so 2 reads back as 1.
			editor.SetClickRotate(2);
			Assert.Equal(1, editor.GetRotateEnabled());
			editor.SetClickRotate(0);
			Assert.Equal(0, editor.GetRotateEnabled());
		}
		
		[Fact]
		public void Zoom()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			List<float> scales = new List<float>();
			// Each ZoomChanged carries the previous and the new scale; the first old scale is 1,
			// the value Initialize sets, giving 1, 2.5 and then 2.5, 0.5.
			events.ZoomChanged += (oldScale, newScale) => scales.AddRange(new[] { oldScale, newScale });
			editor.ZoomToScale(2.5f);
			editor.ZoomToScale(0.5f);
			((IDisposable) events).Dispose();
			Assert.Equal(new[] { 1f, 2.5f, 2.5f, 0.5f }, scales);
		}
		
		[Fact]
		public void MenuCommandAndTextEditFocus()
		{
			IconEditorAx editor = NewEditor();
			editor.InvokeMenuItem(7);
			// InvokeMenuItem counts as an edit, so the command number lands in the undo line like
			// any other argument.
			Assert.Equal("InvokeMenuItem 7", editor.GetUndoList());
			Assert.Equal(0, editor.FocusInTextEdit());
		}
		
		[Fact]
		public void ControlEvents()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			List<string> calls = new List<string>();
			events.Selected += id => calls.Add("Selected " + id);
			events.HistoryModified += id => calls.Add("HistoryModified " + id);
			events.IconModified += id => calls.Add("IconModified " + id);
			editor.FireSelectedEventWrep(1);
			// The ids -2 and short.MaxValue check that the short reaches each handler unchanged,
			// with its sign and the top of its range kept.
			editor.FireHistoryModifiedEventWrep(-2);
			editor.FireIconModifiedEventWrep(short.MaxValue);
			((IDisposable) events).Dispose();
			Assert.Equal(new[] { "Selected 1", "HistoryModified -2", "IconModified 32767" }, calls);
		}
		
		[Fact]
		public void HandlerAddedTwiceRunsTwiceAndNeedsTwoRemoves()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			int runs = 0;
			_DIconEditorAxEvents_SelectedEventHandler handler = id => runs++;
			events.Selected += handler;
			events.Selected += handler;
			// The same delegate added twice is expected to be advised twice, so one fire runs it
			// twice and each -= takes away only one of the two.
			editor.FireSelectedEventWrep(1);
			Assert.Equal(2, runs);
			events.Selected -= handler;
			editor.FireSelectedEventWrep(1);
			Assert.Equal(3, runs);
			events.Selected -= handler;
			editor.FireSelectedEventWrep(1);
			Assert.Equal(3, runs);
		}
		
		[Fact]
		public void RemovingAHandlerNeverAddedChangesNothing()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			List<string> calls = new List<string>();
			_DIconEditorAxEvents_IconModifiedEventHandler added = id => calls.Add("added");
			// Removing a delegate before it is added, and removing fresh lambdas that were never
			// added (each lambda expression makes a new delegate, so neither equals added), must
			// neither throw nor take away added.
			events.IconModified -= added;
			events.IconModified += added;
			events.IconModified -= id => calls.Add("never added");
			events.HistoryModified -= id => calls.Add("never added");
			editor.FireIconModifiedEventWrep(1);
			((IDisposable) events).Dispose();
			Assert.Equal(new[] { "added" }, calls);
		}
		
		[Fact]
		public void RemovingTheLastHandlerReleasesTheConnectionPointAndALaterAddFindsItAgain()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			List<string> calls = new List<string>();
			_DIconEditorAxEvents_HistoryModifiedEventHandler first = id => calls.Add("first");
			_DIconEditorAxEvents_HistoryModifiedEventHandler second = id => calls.Add("second");
			events.HistoryModified += first;
			events.HistoryModified += second;
			events.HistoryModified -= first;
			events.HistoryModified -= second;
			// m_ConnectionPoint is a private field of the provider, read by reflection; null after
			// the last handler goes shows that the provider let go of the connection point, so the
			// fire in between reaches nobody and only the later fire records "first".
			FieldInfo connectionPoint = events.GetType().GetField("m_ConnectionPoint", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Null(connectionPoint.GetValue(events));
			editor.FireHistoryModifiedEventWrep(1);
			events.HistoryModified += first;
			Assert.NotNull(connectionPoint.GetValue(events));
			editor.FireHistoryModifiedEventWrep(1);
			((IDisposable) events).Dispose();
			Assert.Equal(new[] { "first" }, calls);
		}
		
		[Fact]
		public void DisposeUnadvisesEveryHandlerAndASecondDisposeIsHarmless()
		{
			IconEditorAx editor = NewEditor();
			_DIconEditorAxEvents_Event events = NewEvents(editor);
			int runs = 0;
			events.Selected += id => runs++;
			events.ZoomChanged += (oldScale, newScale) => runs++;
			((IDisposable) events).Dispose();
			// After Dispose neither event reaches its handler.
			editor.FireSelectedEventWrep(1);
			editor.ZoomToScale(2);
			((IDisposable) events).Dispose();
			// The second Dispose must not throw, and runs stays 0 because no fire ran a handler.
			Assert.Equal(0, runs);
		}
	}
}
