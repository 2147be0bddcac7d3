/*
 * Code-behind for the dialog. The checkbox switches a filter on the element list, a double click
 * selects and zooms to the chosen element, and the buttons close the dialog or open the about box.
 */
using System.Windows;
using System.Windows.Controls;

using System;
using net.zaltatec.revit.anglevalidation.data;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using net.zaltatec.revit.anglevalidation.about;

namespace net.zaltatec.revit.anglevalidation.gui
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private void CheckBox_Checked(object sender, RoutedEventArgs e) {
            listViewElements.Items.Filter = new Predicate<object>(IsNotAligned);
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private bool IsNotAligned(Object e) {
            ElementWrapper ew = e as ElementWrapper;
            // AlignsWith skips the item itself and compares angles within Util's tolerance, so
            // only elements matching no listed reference stay visible.
            return !ew.AlignsWith(listViewReferences.Items);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            listViewElements.Items.Filter = null;
        }        

        private void listViewElements_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            UIDocument uidoc = ((ViewModel)this.DataContext).uidocument;
            ElementWrapper es = (ElementWrapper)listViewElements.SelectedItem;
            if (es == null) {
                return;
            }
            // A view is not shown through the selection; the user is told to open it by hand.
            if (es.Element is View) {
                TaskDialog.Show("View", "Unable to switch to view, please open view \"" + es.Name + "\" manually.");
                return;
            }
            // Clearing first leaves the picked element as the only selection before Revit zooms to
            // it.
            uidoc.Selection.Elements.Clear();
            uidoc.Selection.Elements.Add(es.Element);
            uidoc.ShowElements(es.Element);
        }

        public MainWindow()
        {
            InitializeComponent();
        }

        private void buttonAbout_Click(object sender, RoutedEventArgs e) {
            AboutBox ab = new AboutBox(this);
            ab.ShowDialog();
        }
    }
}
