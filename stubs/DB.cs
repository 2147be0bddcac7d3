// A stand-in for the Revit API (Autodesk.Revit.DB): plain model classes that a caller fills in,
// holding only what the add-in uses. It is not Revit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public XYZ Normalize()
        {
            double length = Math.Sqrt(X * X + Y * Y + Z * Z);
            return new XYZ(X / length, Y / length, Z / length);
        }
    }

    public class UV
    {
        public UV(double u, double v) { U = u; V = v; }

        public double U { get; }
        public double V { get; }

        public UV Subtract(UV other) { return new UV(U - other.U, V - other.V); }

        public UV Normalize()
        {
            double length = Math.Sqrt(U * U + V * V);
            return new UV(U / length, V / length);
        }

        /// <summary>The angle in radians, 0 to 2π, counterclockwise from this vector to the given one.</summary>
        public double AngleTo(UV other)
        {
            double angle = Math.Atan2(other.V, other.U) - Math.Atan2(V, U);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }

    public abstract class Curve
    {
        private readonly XYZ[] ends;

        protected Curve(XYZ end0, XYZ end1) { ends = new[] { end0, end1 }; }

        public XYZ GetEndPoint(int index) { return ends[index]; }
    }

    public class Line : Curve
    {
        private Line(XYZ end0, XYZ end1) : base(end0, end1) { }

        /// <summary>
        /// Revit's CreateBound throws when the ends are closer than its short-curve tolerance; this
        /// stub accepts any two points, even equal ones.
        /// </summary>
        public static Line CreateBound(XYZ end0, XYZ end1) { return new Line(end0, end1); }

        public XYZ Direction
        {
            get
            {
                XYZ a = GetEndPoint(0), b = GetEndPoint(1);
                return new XYZ(b.X - a.X, b.Y - a.Y, b.Z - a.Z).Normalize();
            }
        }
    }

    public class Location { }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }

        public Curve Curve { get; }
    }

    public class Document
    {
        public List<Element> Elements { get; } = new List<Element>();
    }

    /// <summary>An element adds itself to the document it is made in.</summary>
    public class Element
    {
        /// <summary>
        /// Revit elements have no public constructor and are made by creation methods inside a
        /// transaction; here the constructor alone adds the element to the document.
        /// </summary>
        public Element(Document document, string name)
        {
            Document = document;
            Name = name;
            document.Elements.Add(this);
        }

        public Document Document { get; }
        public string Name { get; }
        public Location Location { get; set; }
    }

    public class Wall : Element { public Wall(Document d, string name) : base(d, name) { } }
    public class Floor : Element { public Floor(Document d, string name) : base(d, name) { } }
    public class RoofBase : Element { public RoofBase(Document d, string name) : base(d, name) { } }
    public class Ceiling : Element { public Ceiling(Document d, string name) : base(d, name) { } }
    public class View : Element { public View(Document d, string name) : base(d, name) { } }

    public class Grid : Element
    {
        public Grid(Document d, string name, Curve curve) : base(d, name) { Curve = curve; }

        public Curve Curve { get; }
    }

    public enum SpatialElementBoundaryLocation { CoreBoundary }

    public class SpatialElementBoundaryOptions
    {
        public SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; }
    }

    public class BoundarySegment
    {
        public BoundarySegment(Curve curve) { Curve = curve; }

        public Curve Curve { get; }
    }

    public class SpatialElement : Element
    {
        public SpatialElement(Document d, string name) : base(d, name) { }
    }

    public class Area : SpatialElement
    {
        private readonly IList<IList<BoundarySegment>> loops;

        public Area(Document d, string name, IList<IList<BoundarySegment>> loops) : base(d, name) { this.loops = loops; }

        /// <summary>
        /// The options are ignored: Revit works out the loops for the chosen boundary location,
        /// while this stub returns the loops it was given.
        /// </summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options) { return loops; }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        /// <summary>
        /// Revit refuses to iterate a collector that has no filter applied; this stub then yields
        /// every element of the document.
        /// </summary>
        public FilteredElementCollector(Document document) { elements = document.Elements; }

        /// <summary>Keeps the elements of the given class or of a class derived from it.</summary>
        public FilteredElementCollector OfClass(Type type)
        {
            // As in Revit, Area is a class of the API only and not of the native model: the
            // filter refuses it, and its base class SpatialElement is collected instead.
            if (type == typeof(Area))
            {
                throw new ArgumentException("Input type (" + type.FullName + ") exists in the API but not in the native object model; try " + type.BaseType.FullName + " instead.");
            }
            elements = elements.Where(type.IsInstanceOfType).ToList();
            return this;
        }

        public IEnumerator<Element> GetEnumerator() { return elements.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> elements = new List<Element>();

        public void Add(Element e) { elements.Add(e); }

        public void Clear() { elements.Clear(); }

        public IEnumerator<Element> GetEnumerator() { return elements.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Stairs : Element { public Stairs(Document d, string name) : base(d, name) { } }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural }
}
