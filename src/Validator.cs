using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using net.zaltatec.revit.anglevalidation.gui;

namespace net.zaltatec.revit.anglevalidation
{
    /// <summary>
    /// Define command class.
    /// </summary>
    [Transaction (TransactionMode.Manual)]
    public class Validator : IExternalCommand
    {
        /// <summary>
        /// The implementation of a standard revit external command.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {

            // ActiveUIDocument is null when no project is open in Revit.
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            // This is basically only for debugging purpose. Otherwise with an empty document there is no reference where the crash occured.
            if (uidoc == null)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            Document doc = uidoc.Document;

            // Now that we have the current selection bound inside the ViewModel class we can start.
            if (doc != null)
            {
                MainWindow window = new MainWindow();
                // The view model keeps the UI document, and the window's double-click handler
                // reads it back to select and show elements.
                window.DataContext = new ViewModel(doc, uidoc);
                window.ShowInTaskbar = false;
                
                // ShowDialog blocks, so the command returns Succeeded only after the user closes
                // the window.
                window.ShowDialog();

                return Autodesk.Revit.UI.Result.Succeeded;
            }
            return Autodesk.Revit.UI.Result.Failed;
        }

        
    }
}
