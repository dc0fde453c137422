using System;
using System.ComponentModel;
using System.Linq;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Xunit;

namespace RevitTools.Tests
{
    public class ElementConnectorTests
    {
        /// <summary>
        /// Only connectors are set, so the tool has connector origins and no location to go by.
        /// </summary>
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

        /// <summary>
        /// Connector origins in the order they were added: start, then end.
        /// </summary>
        static XYZ[] Origins(MEPCurve curve) => curve.ConnectorManager.Connectors.Select(c => c.Origin).ToArray();

        [Fact]
        public void SecondDuctIsMovedOntoNearestFreeConnectorOfFirstAndConnected()
        {
            var first = Duct(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            // second's start at (12, 1) is nearest to first's end at (10, 0), about 2.24 ft away.
            var second = Duct(new XYZ(12, 1, 0), new XYZ(20, 1, 0));
            var document = Model.Document(new View(), first, second);

            var (result, _) = Connect(document, first, second);

            Assert.Equal(Result.Succeeded, result);
            // first is selected first and stays where it is.
            Assert.Equal(new[] { (0.0, 0.0), (10.0, 0.0) }, Origins(first).Select(p => (p.X, p.Y)));
            // second is shifted by (−2, −1) as a whole, so it keeps its 8 ft length.
            Assert.Equal(new[] { (10.0, 0.0), (18.0, 0.0) }, Origins(second).Select(p => (p.X, p.Y)));
            var end = first.ConnectorManager.Connectors.Last();
            Assert.Same(second.ConnectorManager.Connectors.First(), end.AllRefs.Single());
            // first's start, the end away from second, stays free.
            Assert.False(first.ConnectorManager.Connectors.First().IsConnected);
        }

        [Fact]
        public void OtherDomainsCategoriesAndTakenConnectorsAreLeftAlone()
        {
            var first = Duct(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            // taken already starts on first's end.
            var taken = Duct(new XYZ(10, 0, 0), new XYZ(10, 5, 0));
            // It lies 1 ft from first's end, but it is in the piping domain and the Pipes
            // category.
            var pipe = Duct(new XYZ(11, 0, 0), new XYZ(15, 0, 0), Domain.DomainPiping);
            pipe.Category = new Category(BuiltInCategory.OST_PipeCurves, "Pipes");
            var wall = Duct(new XYZ(0, 1, 0), new XYZ(0, 2, 0));
            // It has the same HVAC connectors as the ducts but is in the Walls category.
            wall.Category = new Category(BuiltInCategory.OST_Walls, "Walls");
            // third's start at (−3, 0) is 3 ft from first's start.
            var third = Duct(new XYZ(-3, 0, 0), new XYZ(-9, 0, 0));
            var document = Model.Document(new View(), first, taken, pipe, wall, third);

            Connect(document, first, taken, pipe, wall, third);

            // taken meets first's end; third cannot use that end any more and is moved onto first's start.
            Assert.Same(taken.ConnectorManager.Connectors.First(), first.ConnectorManager.Connectors.Last().AllRefs.Single());
            // third is shifted 3 ft as a whole and now runs from 0 to −6.
            Assert.Equal((0.0, 0.0), (Origins(third)[0].X, Origins(third)[0].Y));
            Assert.Same(first.ConnectorManager.Connectors.First(), third.ConnectorManager.Connectors.First().AllRefs.Single());
            // pipe stays at 11 even though it is close to first's end.
            Assert.Equal(11, Origins(pipe)[0].X);
            Assert.DoesNotContain(pipe.ConnectorManager.Connectors, c => c.IsConnected);
            Assert.DoesNotContain(wall.ConnectorManager.Connectors, c => c.IsConnected);
        }
    }

    public class ExtendedFilterTests
    {
        static Element Wall(string name) =>
            new Element { Name = name, Category = new Category(BuiltInCategory.OST_Walls, "Walls") };

        /// <summary>A view showing two walls of one type, two doors of two types of one family and a hidden wall.</summary>
        static (Document, View, Element[]) Model3()
        {
            var view = new View();
            var wallType = new ElementType { Name = "Generic 200", FamilyName = "Basic Wall" };
            var family = new Family { Name = "Single Door" };
            FamilyInstance Door(string typeName) => new FamilyInstance
            {
                Name = "Door", Category = new Category(BuiltInCategory.OST_Doors, "Doors"),
                Symbol = new FamilySymbol { Name = typeName, Family = family }
            };
            // Walls and doors alternate, so the grouping has to gather them. elements[4] is the
            // one that gets hidden.
            var elements = new[] { Wall("W1"), Door("900"), Wall("W2"), Door("800"), Wall("Hidden") };
            var document = Model.Document(view, new Element[] { wallType }.Concat(elements).ToArray());
            // Only walls get a Type parameter pointing at wallType; doors take their type from
            // Symbol.
            foreach (var wall in elements.Where(e => !(e is FamilyInstance)))
                wall.AddParameter(new Parameter(new Definition("Type", BuiltInParameter.ELEM_TYPE_PARAM), StorageType.ElementId, wallType.Id));
            // Hiding elements[4] keeps it out of the view's tree.
            Model.Change(document, () => view.HideElements(new[] { elements[4].Id }));
            return (document, view, elements);
        }

        /// <summary>Builds the tree as the form's FillTree does, one class node per element class.</summary>
        static TreeNode Tree(Document document, System.Collections.Generic.List<PanelFilter.ExtendedFilter.ExtendedFilterTreeElement> elements)
        {
            var worker = new PanelFilter.ExtendedFilter.ExtendedFilterWorker(document);
            var roots = worker.PrepareTempNodesFromString(PanelFilter.ExtendedFilter.ModuleSelector.panelModuleNameByDefault);
            // The default module string has to pass the same check as a typed one.
            Assert.True(worker.CheckFormatPreviewNode(roots));
            var helper = new PanelFilter.ExtendedFilter.TreeElementHelper();
            var root = helper.GetCloneNode(roots[0]);
            foreach (var te in elements)
            {
                // Elements from TreeFilterViewFilter come with only an ID, so they are looked up
                // here.
                var element = te.Element ?? document.GetElement(te.ID);
                // Without an ElementType, the runtime class picks the class node, e.g.
                // FamilyInstance for the doors.
                var type = te.ElementType ?? element.GetType();
                // An existing class node is found by the Type kept in its tag's userTag.
                var existing = root.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((PanelFilter.ExtendedFilter.ExtendedFilterNodeTag)n.Tag).userTag as Type == type);
                var node = helper.GetNodeForType(type, element, e => e.Name, existing);
                // GetNodeForType was handed the existing node, so only a new one is added.
                if (existing == null)
                    root.Nodes.Add(node);
            }
            return root;
        }

        /// <summary>
        /// Writes a node as Text(child,child,...); a leaf is just its text.
        /// </summary>
        static string Dump(TreeNode node) =>
            node.Text + (node.Nodes.Count == 0 ? "" : "(" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Dump)) + ")");

        [Fact]
        public void ViewElementsAreGroupedByClassCategoryFamilyAndType()
        {
            var (document, view, elements) = Model3();

            var treeElements = new PanelFilter.ExtendedFilter.ExtendedFilterViewFilter(document, view).GetAllTreeElements();
            var root = Tree(document, treeElements);

            // The levels are class, category, family, type, then element names. Type nodes keep
            // element order, 900 before 800, and the hidden wall is missing.
            Assert.Equal("ExtendedFilter(Element(Walls(Basic Wall(Generic 200(W1,W2)))),FamilyInstance(Doors(Single Door(900(Door),800(Door)))))", Dump(root));
            // The path is FamilyInstance, Doors, Single Door, 800, Door; the leaf's tag is the
            // element's integer id.
            var leaf = root.Nodes[1].Nodes[0].Nodes[0].Nodes[1].Nodes[0];
            Assert.Equal(elements[3].Id.IntegerValue, leaf.Tag);
        }

        [Fact]
        public void SelectionScopeAndTreeFilterModuleReadTheirOwnElements()
        {
            var (document, view, elements) = Model3();

            // An explicit selection is taken as given, in the order passed and with the hidden
            // wall included.
            var selected = new PanelFilter.ExtendedFilter.ExtendedFilterViewFilter(document, view, new[] { elements[3].Id, elements[4].Id })
                .GetAllTreeElements(false);
            var byId = new PanelFilter.ExtendedFilter.TreeFilterViewFilter(document, view).GetTEFromTreeView();

            Assert.Equal(new[] { elements[3], elements[4] }, selected.Select(te => te.Element));
            // The tree module returns IDs without elements. Once Tree resolves them, they give the
            // same tree as the view scope, without the hidden wall.
            Assert.All(byId, te => Assert.Null(te.Element));
            Assert.Equal("ExtendedFilter(Element(Walls(Basic Wall(Generic 200(W1,W2)))),FamilyInstance(Doors(Single Door(900(Door),800(Door)))))", Dump(Tree(document, byId)));
        }

        [Fact]
        public void ModuleStringWithNoRootOrARootTwiceIsRefused()
        {
            var worker = new PanelFilter.ExtendedFilter.ExtendedFilterWorker(new Document());

            // Segments are split on ';' and trimmed, so " " becomes an empty node between the two
            // named ones.
            Assert.Equal(new[] { "Kategorie", "", "Podlaží" }, worker.PrepareTempNodesFromString("Kategorie; ;Podlaží").Select(n => n.Text));
            Assert.True(worker.CheckFormatPreviewNode(worker.PrepareTempNodesFromString("Kategorie; ;Podlaží")));
            // Blank segments alone give no root and are refused.
            Assert.False(worker.CheckFormatPreviewNode(worker.PrepareTempNodesFromString(" ; ")));
            // The same root name twice is refused.
            Assert.False(worker.CheckFormatPreviewNode(worker.PrepareTempNodesFromString("Kategorie;Kategorie")));
        }

        [Fact]
        public void ParameterRulesCompareByStorageType()
        {
            var (document, _, elements) = Model3();
            var door = elements[1];
            var mark = door.AddParameter(new Parameter(new Definition("Mark"), StorageType.String, "D-12"));
            var width = door.AddParameter(new Parameter(new Definition("Width"), StorageType.Double, 900.0));
            var count = door.AddParameter(new Parameter(new Definition("Count"), StorageType.Integer, 3));
            var type = elements[0].LookupParameter("Type");
            var worker = new PanelFilter.ExtendedFilter.ExtendedFilterWorker(document);

            // These are the parameter names across all tree elements, each listed once and sorted
            // by name.
            Assert.Equal(new[] { "Count", "Mark", "Type", "Width" },
                worker.GetParameters(new PanelFilter.ExtendedFilter.ExtendedFilterViewFilter(document, document.ActiveView).GetAllTreeElements()).Select(p => p.Definition.Name));
            // String parameters are compared as text.
            Assert.True(worker.MatchesRule(mark, "BeginsWith", "D-"));
            Assert.True(worker.MatchesRule(mark, "Contains", "-1"));
            Assert.False(worker.MatchesRule(mark, "EndsWith", "D"));
            // Doubles compare as numbers: 900 differs from 800, is not below 900 but is at most
            // 900.
            Assert.True(worker.MatchesRule(width, "<>", "800"));
            Assert.False(worker.MatchesRule(width, "<", "900"));
            Assert.True(worker.MatchesRule(width, "<=", "900"));
            Assert.True(worker.MatchesRule(count, ">", "2"));
            // A value that does not parse as an integer fails the rule instead of throwing.
            Assert.False(worker.MatchesRule(count, "=", "three"));
            // An ElementId parameter compares by the name of the element it points to, here
            // wallType.
            Assert.True(worker.MatchesRule(type, "=", "Generic 200"));
            Assert.True(worker.MatchesRule(type, "<>", "Generic 300"));
            // A parameter the element lacks comes back null and matches no rule.
            Assert.False(worker.MatchesRule(door.LookupParameter("Fire rating"), "=", ""));
        }

        [Fact]
        public void WithoutLicenceTheFormIsRefusedAndTheCommandFails()
        {
            var (document, _, elements) = Model3();
            var app = Model.App(document);
            app.ActiveUIDocument.Selection.SetElementIds(new[] { elements[0].Id });

            var (result, output) = Model.Run(new PanelFilter.ExtendedFilter.FilterCommand(), app);

            // The command fails and shows a TaskDialog, and the selection is left as it was.
            Assert.Equal(Result.Failed, result);
            Assert.Contains("[TaskDialog]", output);
            Assert.Equal(new[] { elements[0].Id }, app.ActiveUIDocument.Selection.GetElementIds());
            // The form's type initializer refuses it, with the licence exception as the inner one.
            var refusal = Assert.Throws<TypeInitializationException>(() => new PanelFilter.ExtendedFilter.FilterForm(app));
            Assert.IsType<LicenseException>(refusal.InnerException);
        }
    }
}
