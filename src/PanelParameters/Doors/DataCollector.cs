using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Builds the door packages for one updater pass from the added and modified ids, together with
    /// the plan-type views a door can be read in.
    /// </summary>
    public class DataCollector
    {
        private Document Document;

        private List<ElementId> UpdatedElements;

        private List<View> DocumentViews;

        /// <summary>
        /// Finds the first level whose name matches DatasetDoors.DefaultActiveViewLevelName
        /// exactly, case included. When nothing matches, InvalidElementId is returned. Every read
        /// runs a new collector.
        /// </summary>
        private ElementId ActiveViewLevel
        {
            get
            {
                string parameterName = DatasetDoors.DefaultActiveViewLevelName;

                ParameterValueProvider provider     = new ParameterValueProvider(new ElementId(BuiltInParameter.DATUM_TEXT));
                FilterStringRuleEvaluator evaluator = new FilterStringEquals();

                FilterStringRule ruleLevel   = new FilterStringRule(provider, evaluator, parameterName, true);
                ElementParameterFilter filter      = new ElementParameterFilter(ruleLevel);

                FilteredElementCollector levels    = new FilteredElementCollector(Document);
                levels.OfClass(typeof(Level));
                levels.WherePasses(filter);

                return levels.FirstElement()?.Id ?? ElementId.InvalidElementId;
            }
        }

        /// <summary>
        /// Added ids are narrowed by AddedElementsFilter, and the modified ids are then appended
        /// with no duplicates removed.
        /// </summary>
        public DataCollector(UpdaterData updaterData)
        {
            Document = updaterData.GetDocument();

            AddedElementsFilter addedElementsFilter = new AddedElementsFilter(Document);
            List<ElementId> addedModifiedElements   = addedElementsFilter.GetAddedModifiedElements(updaterData.GetAddedElementIds());

            UpdatedElements = addedModifiedElements.Concat(updaterData.GetModifiedElementIds())
                                                   .ToList();

            // Views are collected once per pass, before any package is built.
            GetBaseViews();
        }

        /// <summary>
        /// Picks the view a door on the given level is read in. A door on the default level gets
        /// the first base view. A door on another level gets a view whose level holds the elevation
        /// difference. Ids that are not levels fall back to the first base view. The result can be
        /// null.
        /// </summary>
        private View FindInBaseViews(ElementId idDoorLevel)
        {
            ElementId idActiveViewLevel = ActiveViewLevel;
            if (idActiveViewLevel == idDoorLevel)
                return DocumentViews.FirstOrDefault();

            Element elementDoorLevel     = Document.GetElement(idDoorLevel);
            Element elementActiveViewLevel = Document.GetElement(idActiveViewLevel);

            if (elementDoorLevel is Level && elementActiveViewLevel is Level)
            {
                double elevationAssign        = (elementDoorLevel as Level).Elevation;
                double currentActiveViewLevel = (elementActiveViewLevel as Level).Elevation;
                // Difference is the default level's elevation minus the door level's elevation, in
                // feet: 10 minus 0 gives 10.
                double difference             = currentActiveViewLevel - elevationAssign;

                string parameterName = DatasetDoors.AssociatedViewLevelRangeName;

                Func<Element, ViewContainer> selection = element =>
                {
                    View view = element as View;

                    if (view.IsValid() == false)
                        return null;

                    if (view.GenLevel == null)
                        return null;

                    Parameter parameter = view.GenLevel.LookParameter(parameterName);

                    // LookParameter returns null when the level has no such parameter, and
                    // such a view is passed over.
                    if (parameter == null)
                        return null;

                    double associatedLevel = parameter.AsDouble();

                    // Compared within the platform's default tolerance, so values that differ
                    // only by rounding still match.
                    return new XYZ(associatedLevel, 0, 0).IsAlmostEqualTo(new XYZ(difference, 0, 0)) && DocumentViews.Contains(element)
                           ? new ViewContainer(element as View)
                           : null;
                };

                // The first matching view in collector order wins; the result is null when none
                // matches.
                ViewContainer containerView = DocumentViews.Select(selection)
                                                           .FirstOrDefault(_ => _ != null);
                return containerView?.View;
            }

            return DocumentViews.FirstOrDefault();
        }

        /// <summary>
        /// Base views are valid floor, ceiling, detail, drafting and area plan views; every other
        /// view type is left out.
        /// </summary>
        private void GetBaseViews()
        {
            DocumentViews         = new List<View>();

            ElementClassFilter views = new ElementClassFilter(typeof(View));

            Func<Element, bool> searchBaseViews = element =>
            {
                View view = element as View;

                if (view.IsValid() == false)
                    return false;

                ViewType viewType = view.ViewType;

                switch (viewType)
                {
                    case ViewType.FloorPlan:
                    case ViewType.CeilingPlan:
                    case ViewType.Detail:
                    case ViewType.DraftingView:
                    case ViewType.AreaPlan:
                        break;
                    default:
                        return false;
                }

                return true;
            };

            DocumentViews = new FilteredElementCollector(Document).WherePasses(views)
                                                                  .Where(searchBaseViews)
                                                                  .Cast<View>()
                                                                  .ToList();
        }

        /// <summary>
        /// Yields one package for each updated element that is a valid door family instance and has
        /// sub-components, a base view, a parallel nested door and a reference; every other id is
        /// dropped.
        /// </summary>
        public List<DataPackage> GetDataPackages()
        {
            Func<ElementId, DataPackage> goThrough = id =>
            {
                Element element = Document.GetElement(id);

                if (element.IsValid() == false)
                    return null;

                ElementCategoryFilter instances  = new ElementCategoryFilter(BuiltInCategory.OST_Doors);
                bool accomplished                = instances.PassesFilter(element);

                if (accomplished == false)
                    return null;

                // An element that passes the door filter but is not a FamilyInstance becomes null
                // here, and IsValid drops it.
                FamilyInstance instance          = element as FamilyInstance;

                if (instance.IsValid() == false)
                    return null;

                ICollection<ElementId> idDoors   = instance.GetSubComponentIds();

                // Doors with no nested sub-components are skipped.
                if (idDoors.Count == 0)
                    return null;

                UV uv                            = instance.GetLocationPoint().ToUv();

                // A null view gives the model bounding box; its U extent bounds the radius worked
                // out below.
                BoundingBoxXYZ boundBoundingBoxXYZ = instance.get_BoundingBox(null);
                UV uvMin                           = boundBoundingBoxXYZ.Min.ToUv();
                UV uvMax                           = boundBoundingBoxXYZ.Max.ToUv();

                // baseView can be null; the IsValid check below catches that.
                View baseView                      = FindInBaseViews(instance.LevelId);

                if (baseView.IsValid() == false)
                    return null;

                baseView.ToWindow();

                Func<ElementId, FamilyInstance> getDoors = subDoorId =>
                {
                    if (subDoorId == ElementId.InvalidElementId)
                        return null;

                    return Document.GetElement(subDoorId) as FamilyInstance;
                };

                // Takes the first nested instance whose hand orientation is parallel to the
                // host's. Ids equal to InvalidElementId map to null and are passed over.
                FamilyInstance door = idDoors.Select(getDoors)
                                             .FirstOrDefault(_ => (_.IsValid()) && (_.HandOrientation.IsParallels(instance.HandOrientation)));

                if (door.IsValid() == false)
                    return null;

                // isLeftSide, which GetReference also returns, decides which bounding-box edge the
                // radius is measured to.
                XYZ reference = door.GetReference(baseView, out bool isLeftSide);

                if (reference.IsValid() == false)
                    return null;

                // With location U at 5 and max U at 8, isLeftSide gives 8 - 5 = 3; otherwise the
                // radius is U minus the min U.
                double radius = isLeftSide
                                ? uvMax.U - uv.U
                                : uv.U - uvMin.U;

                XYZ referencePoint   = reference.ToXYZ(uv.U);
                XYZ handOrienation   = door.HandOrientation;

                // Traces markers for the base view's document (nothing is drawn in the model): red
                // for the reference point, green for the left-side point and its line.
                referencePoint.ToPoint(baseView.Document, new Color(255, 0, 0));
                handOrienation.ToVector(referencePoint, baseView);

                XYZ normalOrientation = reference.GetNormalOrientation();
                XYZ pointAtLeftSide   = Reference.LeftSide(door.GetLocationPoint(), referencePoint, radius, normalOrientation);

                pointAtLeftSide.ToPoint(baseView.Document, new Color(0, 255, 0));

                pointAtLeftSide.ToLine(door.HandOrientation, referencePoint, baseView.Document, new Color(0, 255, 0));

                XYZ newVector = -(door.HandOrientation.ToUv().ToXYZ());

                pointAtLeftSide.ToLine(newVector, referencePoint, baseView.Document);

                // Only the host instance and its view are passed on; the points worked out above
                // are not.
                return new DataPackage
                {
                    ActiveView = baseView,
                    Door       = instance
                };
            };

            // Nulls are removed, so callers only get complete packages, in the order the ids were
            // updated.
            return UpdatedElements.Select(goThrough)
                                  .Where(_ => _ != null)
                                  .ToList();
        }
    }
}
