// The short example: a host that drives the icon editor control through IconEditorAxLib,
// here against the stand-ins in stubs/. Usage: Example.exe file.dxf ...
using System;
using System.Runtime.InteropServices;
using IconEditorAxLib;
namespace Example
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			// The host's part: the control registered, as installing it does on Windows.
			IconEditorAxStandIn.Register();
			IconEditorAx editor = new IconEditorAx();
			// The .NET Framework runtime creates this provider on the first += on the editor;
			// Mono does not, so the host does it from the same attribute.
			ComEventInterfaceAttribute link = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(_DIconEditorAxEvents_Event), typeof(ComEventInterfaceAttribute));
			_DIconEditorAxEvents_Event events = (_DIconEditorAxEvents_Event) Activator.CreateInstance(link.EventProvider, editor);
			
			editor.Initialize();
			events.Selected += id => Console.WriteLine("Selected " + id);
			events.HistoryModified += id => Console.WriteLine("HistoryModified " + id);
			events.IconModified += id => Console.WriteLine("IconModified " + id);
			events.ZoomChanged += (oldScale, newScale) => Console.WriteLine("ZoomChanged " + oldScale + " -> " + newScale);
			foreach (string path in args)
			{
				editor.ImportDXF(path);
			}
			editor.DrawObject(1);
			editor.FireSelectedEventWrep(1);
			editor.FireHistoryModifiedEventWrep(2);
			editor.FireIconModifiedEventWrep(3);
			editor.ZoomToScale(2);
			editor.SetOneStepUndo();
			Console.WriteLine("Undo list:\n" + editor.GetUndoList());
			Console.WriteLine("Redo list:\n" + editor.GetRedoList());
			Console.WriteLine("Modified: " + editor.GetIconModified());
			((IDisposable) events).Dispose();
		}
	}
}
