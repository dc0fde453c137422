using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Xunit;

namespace RevitTools.Tests
{
    public class ElementConnectorTests
    {
        static Duct Duct(XYZ start, XYZ end, Domain domain = Domain.DomainHvac)
        {
            var duct = new Duct { Category = new Category(BuiltInCategory.OST_DuctCurves, "Ducts") };
            duct.ConnectorManager.AddConnector(domain, start);
            duct.ConnectorManager.AddConnector(domain, end);
            return duct;
        }

        static (Result, UIApplication) Connect(Document document, params Element[] selected)
        {
            var app = Model.App(document);
            app.ActiveUIDocument.Selection.SetElementIds(selected.Select(e => e.Id).ToList());
            return (Model.Run(new PanelConnect.ElementConnector.Command(), app).result, app);
        }

        static XYZ[] Origins(MEPCurve curve) => curve.ConnectorManager.Connectors.Select(c => c.Origin).ToArray();

        [Fact]
        public void SecondDuctIsMovedOntoNearestFreeConnectorOfFirstAndConnected()
        {
            var first = Duct(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var second = Duct(new XYZ(12, 1, 0), new XYZ(20, 1, 0));
            var document = Model.Document(new View(), first, second);

            var (result, _) = Connect(document, first, second);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { (0.0, 0.0), (10.0, 0.0) }, Origins(first).Select(p => (p.X, p.Y)));
            Assert.Equal(new[] { (10.0, 0.0), (18.0, 0.0) }, Origins(second).Select(p => (p.X, p.Y)));
            var end = first.ConnectorManager.Connectors.Last();
            Assert.Same(second.ConnectorManager.Connectors.First(), end.AllRefs.Single());
            Assert.False(first.ConnectorManager.Connectors.First().IsConnected);
        }

        [Fact]
        public void OtherDomainsCategoriesAndTakenConnectorsAreLeftAlone()
        {
            var first = Duct(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            var taken = Duct(new XYZ(10, 0, 0), new XYZ(10, 5, 0));
            var pipe = Duct(new XYZ(11, 0, 0), new XYZ(15, 0, 0), Domain.DomainPiping);
            pipe.Category = new Category(BuiltInCategory.OST_PipeCurves, "Pipes");
            var wall = Duct(new XYZ(0, 1, 0), new XYZ(0, 2, 0));
            wall.Category = new Category(BuiltInCategory.OST_Walls, "Walls");
            var third = Duct(new XYZ(-3, 0, 0), new XYZ(-9, 0, 0));
            var document = Model.Document(new View(), first, taken, pipe, wall, third);

            Connect(document, first, taken, pipe, wall, third);

            // taken meets first's end; third cannot use that end any more and is moved onto first's start.
            Assert.Same(taken.ConnectorManager.Connectors.First(), first.ConnectorManager.Connectors.Last().AllRefs.Single());
            Assert.Equal((0.0, 0.0), (Origins(third)[0].X, Origins(third)[0].Y));
            Assert.Same(first.ConnectorManager.Connectors.First(), third.ConnectorManager.Connectors.First().AllRefs.Single());
            Assert.Equal(11, Origins(pipe)[0].X);
            Assert.DoesNotContain(pipe.ConnectorManager.Connectors, c => c.IsConnected);
            Assert.DoesNotContain(wall.ConnectorManager.Connectors, c => c.IsConnected);
        }
    }
}
