/*
 * Builds a small model with the stub API, puts one wall in the selection and runs the Validator
 * command once, printing the Result it returns. Each element adds itself to the document in its
 * constructor, so the other constructor calls still land in the model even though their return
 * values are dropped.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using net.zaltatec.revit.anglevalidation;

/// <summary>
/// Does Revit's part with the stand-in API: builds a small model, selects one wall and runs the command.
/// </summary>
public static class Program
{
    private static Wall AddWall(Document doc, string name, double x, double y)
    {
        var wall = new Wall(doc, name);
        // Every wall starts at the origin, so (x, y) alone sets its direction: for example, (-8,
        // 0) runs along negative x.
        wall.Location = new LocationCurve(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(x, y, 0)));
        return wall;
    }

    [STAThread]
    public static void Main()
    {
        var doc = new Document();
        Wall east = AddWall(doc, "Wall east", 10, 0);
        AddWall(doc, "Wall north", 0, 10);
        AddWall(doc, "Wall diagonal", 5, 5);
        AddWall(doc, "Wall west", -8, 0);
        var boundary = new List<BoundarySegment> { new BoundarySegment(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(4, 4, 0))) };
        new Area(doc, "Area 1", new List<IList<BoundarySegment>> { boundary });
        new Grid(doc, "Grid A", Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 20, 0)));
        new View(doc, "Level 1");

        var uidoc = new UIDocument(doc);
        uidoc.Selection.Elements.Add(east);

        string message = "";
        Result result = new Validator().Execute(new ExternalCommandData(new UIApplication(uidoc)), ref message, new ElementSet());
        Console.WriteLine(result);
    }
}
