using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace net.zaltatec.revit.anglevalidation.data
{
    /// <summary>
    /// This is a simple container for elements and their angle.
    /// </summary>
    public class ElementWrapper
    {
        private Element element;

        /// <summary>
        /// The stored element.
        /// </summary>
        public Element Element
        {
            get { return element; }
        }

        /// <summary>
        /// The name of the stored element.
        /// </summary>
        public string Name
        {
            get { return element.Name; }
        }

        private double angle;
        /// <summary>
        /// The calculated angle of the stored element.
        /// </summary>
        public double Angle
        {
            get { return angle; }
        }

        /// <summary>
        /// Test if the element of this wrapper aligns with any element stored inside the other wrapper.
        /// </summary>
        public bool AlignsWith(System.Collections.IEnumerable other)
        {
            // Every item must be an ElementWrapper, because the foreach cast throws on anything
            // else.
            foreach (ElementWrapper wrapper in other)
            {
                // ElementWrapper does not override Equals, so this is a reference comparison and
                // an entry never aligns with itself. An empty collection yields false.
                if(object.Equals(wrapper, this)) continue;
                if (Util.AlmostEquals(wrapper.Angle, angle)) return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the element and calculates its angle from the two given points.
        /// </summary>
        /// <param name="e">The element to wrap.</param>
        /// <param name="end0">The start point of the element's direction.</param>
        /// <param name="end1">The end point of the element's direction.</param>
        public ElementWrapper(Element e, XYZ end0, XYZ end1)
        {
            element = e;
            // For a view the given points are ignored and the angle comes from the first Grid in
            // the document. First throws if the document has no grid.
            if (e is View)
            {
                FilteredElementCollector collector = new FilteredElementCollector(e.Document);
                collector.OfClass(typeof(Grid));
                Grid g = (Grid)collector.First();
                angle = Util.CalculateAngle(g.Curve.GetEndPoint(0), g.Curve.GetEndPoint(1));
            }
            else
            {
                angle = Util.CalculateAngle(end0, end1);
            }
        }
    }
}
