// A stand-in for the Revit API (Autodesk.Revit.UI and Autodesk.Revit.Attributes): what the add-in's
// command and window call, with no Revit behind it. It is not Revit.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }

        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        public ElementSet Elements { get; } = new ElementSet();
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(UIDocument activeUIDocument) { ActiveUIDocument = activeUIDocument; }

        public UIDocument ActiveUIDocument { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public Selection.Selection Selection { get; } = new Selection.Selection();

        /// <summary>What ShowElements was asked to show, in order.</summary>
        public List<Element> Shown { get; } = new List<Element>();

        /// <summary>
        /// Records the element; Revit instead shows it in a view.
        /// </summary>
        public void ShowElements(Element e) { Shown.Add(e); }
    }

    public static class TaskDialog
    {
        /// <summary>
        /// Revit shows a modal dialog and returns a TaskDialogResult; this stub writes both strings
        /// to the console.
        /// </summary>
        public static void Show(string title, string mainInstruction)
        {
            Console.WriteLine(title + ": " + mainInstruction);
        }
    }
}
