using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Mechanical;
using System.Windows.Controls;
using Autodesk.Revit.DB.Plumbing;
namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    internal partial class GenerateSheet
    {
        /// <summary>
        /// Revit context shared as static state across this partial class. Setters are private, so
        /// only GenerateSheet code can assign them.
        /// </summary>
        public static Autodesk.Revit.UI.UIApplication UIApplication { get; private set; }
        public static Autodesk.Revit.UI.UIDocument UIDocument { get; private set; }
        public static Autodesk.Revit.DB.Document Document { get; private set; }
        public static Autodesk.Revit.DB.View ActiveView { get; private set; }

        /// <summary>
        /// How far beside the duct a tag placed to its left or right stands, in feet.
        /// </summary>
        private const double SideOffset = 0.5;

        /// <summary>
        /// Takes the Revit context of one run of the command.
        /// </summary>
        public static void Initialize(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = Document.ActiveView;
        }

        /// <summary>
        /// The ducts and duct fittings selected before the command ran.
        /// </summary>
        public static List<SelectedELE> SelectElements()
        {
            return ToSelectedElements(UIDocument.Selection.GetElementIds().Select(Document.GetElement));
        }

        /// <summary>
        /// Lets the user pick the ducts to describe; a cancelled pick gives no ducts.
        /// </summary>
        public static List<SelectedELE> PickElements()
        {
            try
            {
                return ToSelectedElements(UIDocument.Selection.PickObjects(ObjectType.Element, new SelectDuct(), "Vyberte potrubí")
                    .Select(reference => Document.GetElement(reference.ElementId)));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<SelectedELE>();
            }
        }

        /// <summary>
        /// The ducts of the active view.
        /// </summary>
        public static List<SelectedELE> ViewElements()
        {
            return ToSelectedElements(new FilteredElementCollector(Document, ActiveView.Id).OfClass(typeof(Duct)));
        }

        /// <summary>
        /// Each duct or duct fitting with its connector points, its profile and the tag orientation
        /// along its run; other elements are left out.
        /// </summary>
        private static List<SelectedELE> ToSelectedElements(IEnumerable<Element> elements)
        {
            var result = new List<SelectedELE>();
            foreach (Element element in elements)
            {
                var fitting = element as FamilyInstance;
                var connectors = element is Duct duct ? duct.ConnectorManager.Connectors
                    : fitting?.MEPModel != null && element.Category?.BuiltInCategory == BuiltInCategory.OST_DuctFitting ? fitting.MEPModel.ConnectorManager.Connectors
                    : null;
                if (connectors == null || connectors.IsEmpty)
                    continue;

                var points = connectors.Cast<Connector>().Select(c => c.Origin).ToList();
                var run = points.Last() - points.First();
                result.Add(new SelectedELE
                {
                    Ref = new Reference(element),
                    Ele = element,
                    DuctFitting = fitting != null,
                    PointsList = points,
                    Orientation = Math.Abs(run.Y) > Math.Abs(run.X) ? TagOrientation.Vertical : TagOrientation.Horizontal,
                    Typ = connectors.Cast<Connector>().First().Shape == ConnectorProfileType.Round ? Typ.Kruhovy : Typ.Hranaty
                });
            }
            return result;
        }

        /// <summary>
        /// Places the description tags the window's choices ask for, on the ducts the user picks
        /// now when the window closed for a pick.
        /// </summary>
        public static void Generate(DuctDescriptionForm form)
        {
            if (form.PickElements)
                form.ListofSelectedElements = PickElements();
            var elements = form.rb_vybranepotrubi.IsChecked == true ? form.ListofSelectedElements : ViewElements();
            GenerateTags(elements, form.combb_kruhove.SelectedValue as ElementId, form.combb_hranate.SelectedValue as ElementId,
                form.chb_zleva.IsChecked == true, form.chb_zprava.IsChecked == true, form.chb_koncove.IsChecked == true,
                form.chb_vynechatpopsane.IsChecked == true);
        }

        /// <summary>
        /// Tags each duct in the active view with the tag type of its profile (round or rectangular):
        /// at its middle, or at both its ends ("koncové"); on the duct, or beside it to the left
        /// and/or to the right with a leader. Ducts that already carry a tag in the view are skipped
        /// when skipDescribed is set. Returns the tags placed.
        /// </summary>
        public static List<IndependentTag> GenerateTags(List<SelectedELE> elements, ElementId roundTagType, ElementId rectangularTagType,
            bool left, bool right, bool ends, bool skipDescribed)
        {
            var described = skipDescribed ? GetAlreadyTags() : new List<Alreadytags>();
            var tags = new List<IndependentTag>();
            using (Transaction transaction = new Transaction(Document, "Popis potrubí"))
            {
                transaction.Start();
                foreach (var element in elements)
                {
                    var tagType = element.Typ == Typ.Kruhovy ? roundTagType : rectangularTagType;
                    if (tagType == null || described.Any(t => t.ID == element.Ele.Id))
                        continue;

                    var start = element.PointsList.First();
                    var end = element.PointsList.Last();
                    var basePoints = ends ? new List<XYZ> { start, end } : new List<XYZ> { (start + end) * 0.5 };
                    var run = end - start;
                    // Left of the run, in plan.
                    var across = new XYZ(-run.Y, run.X, 0);
                    var side = across.GetLength() > 0 ? across.Normalize() * SideOffset : XYZ.Zero;
                    var offsets = new List<XYZ>();
                    if (left) offsets.Add(side);
                    if (right) offsets.Add(-side);
                    if (offsets.Count == 0) offsets.Add(XYZ.Zero);

                    foreach (var point in basePoints)
                        foreach (var offset in offsets)
                            tags.Add(IndependentTag.Create(Document, tagType, ActiveView.Id, element.Ref, left || right, element.Orientation, point + offset));
                }
                transaction.Commit();
            }
            return tags;
        }

        /// <summary>
        /// The elements tagged in the active view, with where their tags stand.
        /// </summary>
        private static List<Alreadytags> GetAlreadyTags()
        {
            return new FilteredElementCollector(Document, ActiveView.Id).OfClass(typeof(IndependentTag)).Cast<IndependentTag>()
                .SelectMany(tag => tag.GetTaggedLocalElementIds().Select(id => new Alreadytags { ID = id, pozice = tag.TagHeadPosition }))
                .ToList();
        }
    }
}
