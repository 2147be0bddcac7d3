using System;
using Autodesk.Revit.DB;

namespace net.zaltatec.revit.anglevalidation.data
{
    public class Util
    {
        /// <summary>
        /// The precision by which angles will be considered equal.
        /// </summary>
        public const double PRECISION = 0.000001;
        /// <summary>
        /// This matches the five-decimal StringFormat in the lists, while equality uses 1e-6, so
        /// two angles can display alike without comparing equal.
        /// </summary>
        public const string PRECISION_FORMAT = "{0:0.00000}";


        /// <summary>
        /// For the given XYZs, calculate the angle of their x-y-plane projection
        /// to axis <i>i</i>, normalize the result to 0°-360° and ensure the angle's
        /// value is within 0-180°.
        /// </summary>
        public static double CalculateAngle(XYZ a, XYZ b)
        {
            UV i = new UV(1, 0);
            UV start = new UV(a.X, a.Y);
            UV end = new UV(b.X, b.Y);

            UV ab = end.Subtract(start).Normalize();
            double angle = ab.AngleTo(i) * (180 / Math.PI);
            // The angle is folded into 0–180 so opposite directions agree: 200 becomes 20, 180
            // becomes 0, and 360 within PRECISION becomes 0.
            if (AlmostEquals(angle, 360))
            {
                angle = 0;
            }
            else if (angle > 180 ||
                AlmostEquals(angle, 180))
            {
                angle -= 180;
            }
            return angle;
        }

        /// <summary>
        /// Test two doubles for being almost equal.
        /// </summary>
        public static bool AlmostEquals(double double1, double double2)
        {
            return Math.Abs(double1 - double2) <= PRECISION;
        }
    }
}
