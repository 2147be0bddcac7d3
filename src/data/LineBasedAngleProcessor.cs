/*
 * Wraps any element located by a curve, taking its angle from the curve's first end point to its
 * second; other elements yield null.
 */
using Autodesk.Revit.DB;

namespace net.zaltatec.revit.anglevalidation.data
{
    /// <summary>
    /// This angle processor calculates the angle of any line based elements.
    /// </summary>
    public class LineBasedAngleProcessor : AngleProcessor
    {

        #region AngleProcessor Members
        public ElementWrapper GetElementWrapper(Element e)
        {
            if (e.Location is LocationCurve)
            {
                Curve curve = ((LocationCurve)e.Location).Curve;
                // For an arc, only the chord between the two ends sets the angle.
                XYZ end0 = curve.GetEndPoint(0);
                XYZ end1 = curve.GetEndPoint(1);
                return new ElementWrapper(e, end0, end1);
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
