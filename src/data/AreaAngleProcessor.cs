/*
 * Gives an Area the angle of its first straight boundary segment. It passes the origin and that
 * segment's unit direction to ElementWrapper, so the angle is measured from the origin toward the
 * direction. Any other element, or an area without a straight segment, yields null.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace net.zaltatec.revit.anglevalidation.data
{
    /// <summary>
    /// Delivers the angle of e.g. Area, Wall and Floor.
    /// </summary>
    public class AreaAngleProcessor : AngleProcessor
    {
        #region AngleProcessor Members

        public ElementWrapper GetElementWrapper(Element e)
        {
            if (e is Area)
            {
                Area area = e as Area;

                SpatialElementBoundaryOptions ops = new SpatialElementBoundaryOptions();
                ops.SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.CoreBoundary;

                foreach (IList<BoundarySegment> loop in area.GetBoundarySegments(ops)) {
                    foreach (BoundarySegment bs in loop) {
                        // Arcs and other curves are skipped, and the scan goes on through every
                        // loop until a Line turns up.
                        if (bs.Curve != null &&
                            bs.Curve is Line) {
                            XYZ dir = ((Line)bs.Curve).Direction.Normalize();
                            return new ElementWrapper(e, new XYZ(0, 0, 0), dir);
                        }
                    }
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
