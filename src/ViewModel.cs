using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using System.Windows.Controls;
using System.Windows;

using net.zaltatec.revit.anglevalidation.data;
using net.zaltatec.revit.anglevalidation.gui;

namespace net.zaltatec.revit.anglevalidation
{
    /// <summary>
    /// Defines the bound view model for the dialog box.
    /// </summary>
    public partial class ViewModel
    {
        /// <summary>
        /// The UI document of the command, used to select and show elements.
        /// </summary>
        public UIDocument uidocument;

        private List<ElementWrapper> elements;
        /// <summary>
        /// The wrapped elements of the document, as <code>GetElements</code> lists them.
        /// </summary>
        public List<ElementWrapper> Elements
        {
            get { return elements; }
        }

        private List<ElementWrapper> references;
        /// <summary>
        /// The wrapped elements that were selected when the command started.
        /// </summary>
        public List<ElementWrapper> References
        {
            get { return references; }
        }

        public ViewModel(Document doc, UIDocument uidoc)
        {
            uidocument = uidoc;
            elements = GetElements(doc);
            references = new List<ElementWrapper>();
            foreach (Element e in uidoc.Selection.Elements)
            {
                // A view picked in the project browser takes the angle of the first grid.
                if (e is View)
                {
                    references.Add(new ElementWrapper(e, null, null));
                }
                else
                {
                    AddWrappers(e, references);
                }
            }
        }

        /// <summary>
        /// Accepts different <code>ElementType</code> returning the associated angle.
        /// </summary>
        public static readonly AngleProcessor[] PROCESSORS = new AngleProcessor[]{
            new AreaAngleProcessor(),
            new LineBasedAngleProcessor(),
        };

        /// <summary>
        /// Go over all elements of the active document and calculate the angle of the <code>ElementType</code> based on its <code>LocationCurve</code>. 
        /// </summary>
        /// <returns>List of the wrapped elements together with their angle.</returns>
        public static List<ElementWrapper> GetElements(Document d) {
            List<ElementWrapper> list = new List<ElementWrapper>();

            // Elements are collected type by type in this order, so the list groups areas first,
            // then walls, floors, stairs, roofs and ceilings. The class filter refuses Area, so
            // spatial elements are collected and only areas get a wrapper from AreaAngleProcessor.
            Type[] types = new Type[]{typeof(SpatialElement), typeof(Wall), typeof(Floor), typeof(Stairs), typeof(RoofBase), typeof(Ceiling)};

            // Note: Stair Run does not have LocationCurve
            foreach (Type type in types)
            {
                FilteredElementCollector collector = new FilteredElementCollector(d).OfClass(type);
                foreach (Element e in collector)
                {
                    AddWrappers(e, list);
                }
            }
            // The list is empty when the document holds none of these types.
            return list;
        }

        private static void AddWrappers(Element e, List<ElementWrapper> list) {
            // Every processor is asked. Each one that returns a wrapper adds an entry, and
            // an element that no processor accepts is left out of the list.
            foreach (AngleProcessor processor in PROCESSORS)
            {
                ElementWrapper wrapper = processor.GetElementWrapper(e);
                if (wrapper != null)
                {
                    list.Add(wrapper);
                }
            }
        }

    }
}
