/*
 * Checks with xUnit, on stub models, how elements are listed with angles, how directions fold into
 * one angle, how the selection becomes references and how aligned wrappers are matched. Each fact
 * builds its own Document, so no elements are shared between facts.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using net.zaltatec.revit.anglevalidation;
using net.zaltatec.revit.anglevalidation.data;
using Xunit;

public class AngleTests
{
    private static XYZ P(double x, double y) { return new XYZ(x, y, 0); }

    private static Wall AddWall(Document doc, string name, XYZ a, XYZ b)
    {
        return new Wall(doc, name) { Location = new LocationCurve(Line.CreateBound(a, b)) };
    }

    [Fact]
    public void GetElementsListsAreasThenWallsWithAnglesAndLeavesOutElementsWithoutCurve()
    {
        var doc = new Document();
        AddWall(doc, "east", P(0, 0), P(10, 0));
        AddWall(doc, "diagonal", P(0, 0), P(1, -1));
        AddWall(doc, "diagonal reversed", P(1, -1), P(0, 0));
        // The floor gets no Location, and the expected list leaves it out.
        new Floor(doc, "floor");
        var boundary = new List<BoundarySegment> { new BoundarySegment(Line.CreateBound(P(0, 0), P(0, 5))) };
        new Area(doc, "area", new List<IList<BoundarySegment>> { boundary });

        List<ElementWrapper> list = ViewModel.GetElements(doc);

        // The area is expected first even though it was added last; the walls keep document order.
        Assert.Equal(new[] { "area", "east", "diagonal", "diagonal reversed" }, list.Select(w => w.Name));
        // Both diagonals give 45, so swapping a wall's ends leaves its angle unchanged.
        Assert.Equal(new double[] { 90, 0, 45, 45 }, list.Select(w => System.Math.Round(w.Angle, 6)));
    }

    [Fact]
    public void CalculateAngleFoldsOppositeDirectionsAndFullTurnToZero()
    {
        Assert.Equal(Util.CalculateAngle(P(0, 0), P(3, 1)), Util.CalculateAngle(P(3, 1), P(0, 0)), 9);
        // A line along negative x is expected to give 0, the same as one along positive x.
        Assert.Equal(0, Util.CalculateAngle(P(0, 0), P(-1, 0)), 9);
        Assert.Equal(0, Util.CalculateAngle(P(0, 0), P(1, 1e-9)), 9);
        // A gap of PRECISION still counts as equal; twice that gap does not.
        Assert.True(Util.AlmostEquals(1, 1 + Util.PRECISION));
        Assert.False(Util.AlmostEquals(1, 1 + 2 * Util.PRECISION));
    }

    [Fact]
    public void ReferencesWrapTheSelectedWallAndGiveASelectedViewTheGridAngle()
    {
        var doc = new Document();
        Wall wall = AddWall(doc, "wall", P(0, 0), P(1, 1));
        AddWall(doc, "other", P(0, 0), P(5, 0));
        new Grid(doc, "grid A", Line.CreateBound(P(0, 0), P(0, 8)));
        var view = new View(doc, "plan");
        var uidoc = new UIDocument(doc);
        uidoc.Selection.Elements.Add(wall);
        uidoc.Selection.Elements.Add(view);

        var model = new ViewModel(doc, uidoc);

        Assert.Same(uidoc, model.uidocument);
        // Only the two walls are counted; the grid and the view are not.
        Assert.Equal(2, model.Elements.Count);
        Assert.Equal(new Element[] { wall, view }, model.References.Select(w => w.Element));
        // The selected (1, 1) wall is expected at 135; the selected view takes 90, the angle of
        // the grid along y.
        Assert.Equal(new double[] { 135, 90 }, model.References.Select(w => System.Math.Round(w.Angle, 6)));
    }

    [Fact]
    public void AlignsWithMatchesAnotherWrapperWithinPrecisionOnly()
    {
        var doc = new Document();
        ElementWrapper wrapper = new ElementWrapper(new Wall(doc, "a"), P(0, 0), P(1, 0));
        ElementWrapper close = new ElementWrapper(new Wall(doc, "b"), P(0, 0), P(1, 1e-9));
        ElementWrapper apart = new ElementWrapper(new Wall(doc, "c"), P(0, 0), P(1, 1));

        Assert.True(wrapper.AlignsWith(new[] { apart, close }));
        // The wrapper itself in the list is not counted as a match.
        Assert.False(wrapper.AlignsWith(new[] { wrapper, apart }));
        Assert.False(wrapper.AlignsWith(new ElementWrapper[0]));
    }
}
