/*
 * Extension helpers for the doors feature: collecting views, reading the arcs of a door's geometry
 * and picking the longest, small point and line arithmetic, writing a marker into a door's
 * comments, and storing and reading the feature's on/off flag as an extensible storage entity.
 * SaveStatus builds the entity with GetDataEntity and writes it, while GetDataStorage and
 * GetBoolProperty read it back; both sides look up fields through the schema from Utils.GetSchema,
 * so they depend on that schema having the Activity field.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.Doors
{
    public static class Extensions
    {
        public static List<ViewContainer> GetViews(this Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            ElementClassFilter filter          = new ElementClassFilter(typeof(View));

            // View types outside the listed cases map to null and are dropped by the following
            // Where.
            Func<Element, ViewContainer> selection = ele =>
            {
                View view = ele as View;

                switch (view.ViewType)
                {
                    case ViewType.FloorPlan:
                    case ViewType.CeilingPlan:
                    case ViewType.Elevation:
                    case ViewType.ThreeD:
                    case ViewType.Walkthrough:
                    case ViewType.Detail:
                    case ViewType.DraftingView:
                        return new ViewContainer(view);
                    default:
                        return null;
                };
            };

            // DefaultIfEmpty means a document with no matching view yields a list holding one null
            // entry, not an empty list.
            return collector.WherePasses(filter).Select(selection).Where(_ => _ != null).DefaultIfEmpty().ToList();
        }

        #region Instances

        /// <summary>
        /// The arcs of the instance geometry, top-level or one GeometryInstance deep, using an exact
        /// type match.
        /// </summary>
        public static List<Arc> GetArcs(this FamilyInstance instance, View view)
        {
            #region Geometry Reference

            // The view setting returns the geometry as drawn in that view, which is where a door's
            // plan swing arc appears.
            Options geomOptions = new Options() { IncludeNonVisibleObjects = false, View = view };
            GeometryElement geomElem = instance.get_Geometry(geomOptions);

            #endregion

            // Nested GeometryInstance objects are expanded one level with GetInstanceGeometry,
            // which gives their geometry placed at the instance's position; the exact type test
            // keeps only objects whose runtime type is Arc itself.
            IEnumerable<Arc> arcs = geomElem.SelectMany(_ => _ is GeometryInstance instanceGeometry ? instanceGeometry.GetInstanceGeometry() : Enumerable.Repeat(_, 1)).Where(_ => _.GetType() == typeof(Arc)).Cast<Arc>();
            return arcs.Where(_ => _.Radius > 0).ToList();
        }

        public static Arc GetLongest(this List<Arc> arcs)
        {
            Func<Arc, double> distances = arc => arc.Distance();
            // Arcs are ranked by Distance() from largest to smallest; on an empty list First
            // throws InvalidOperationException.
            return arcs.OrderByDescending(distances).First();
        }

        #endregion

        #region XYZ

        public static XYZ GetPointAtDistance(this XYZ startPoint, XYZ vector, double distanceRatio)
        {
            // The point is start plus vector times ratio, before AbsoluteValue: start (1, 0, 0),
            // vector (2, 4, 0) and ratio 0.5 give (2, 2, 0).
            double xValue = startPoint.X + (vector.X * distanceRatio);
            double yValue = startPoint.Y + (vector.Y * distanceRatio);
            double zValue = startPoint.Z + (vector.Z * distanceRatio);

            return new XYZ(xValue, yValue, zValue).AbsoluteValue();
        }

        public static XYZ GetLocationPoint(this FamilyInstance instance)
        {
            // Only a door placed by a point has a LocationPoint; for any other location the cast
            // yields null.
            LocationPoint point = instance.Location as LocationPoint;
            return point.Point.AbsoluteValue();
        }
        #endregion

        #region Line

        public static XYZ GetCenterPoint(this XYZ stPoint, XYZ enPoint)
        {
            XYZ sumPoints = stPoint + enPoint;
            // This is the midpoint: (0, 0, 0) and (4, 2, 0) give (2, 1, 0) before AbsoluteValue.
            return new XYZ(sumPoints.X * 0.5, sumPoints.Y * 0.5, sumPoints.Z * 0.5).AbsoluteValue();
        }

        public static Line GetLine(this XYZ startPoint, XYZ normalVector, double distance)
        {
            XYZ stPoint = startPoint;
            // The end point lies distance units along normalVector; a distance that is zero or too
            // short is rejected by Line.CreateBound.
            XYZ enPoint = startPoint + (normalVector * distance);
            return Line.CreateBound(stPoint, enPoint);
        }
        #endregion

        #region Dataset

        /// <summary>
        /// Writes the marker text into the door's comments.
        /// </summary>
        public static void SetParameter(this FamilyInstance instance, string value)
        {
            Parameter parameter = instance.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
            // A door without the comments parameter, or with a read-only one, is left unchanged
            // without any error.
            if (parameter != null && !parameter.IsReadOnly)
                parameter.Set(value);
        }

        /// <summary>
        /// Forwards to the FamilyInstance overload for the package's door.
        /// </summary>
        public static void SetParameter(this DataPackage package, string value)
        {
            package.Door.SetParameter(value);
        }

        #endregion

        #region Document

        public static bool Activate(this Document document)
        {
            try
            {
                const bool isEnabled = true;
                document.SaveStatus(isEnabled);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while saving is logged and reported as false instead of being
                // rethrown.
                ex.ToErrorLog();
                return false;
            }
        }

        public static void SaveStatus(this Document document, bool activeStatus)
        {
            // The entity goes to the storage element named Dataset.StorageName, the same name
            // GetDataStorage searches for.
            ExtensibleStorageEntity extensibleStorage = new ExtensibleStorageEntity(document, Dataset.StorageName);
            extensibleStorage.SetEntity(activeStatus.GetDataEntity());
        }

        public static Entity GetDataEntity(this bool activeStatus)
        {
            Schema schema = Utils.GetSchema();
            Guid guid     = schema.GUID;
            Entity entity = new Entity(guid);

            // The entity holds only the Activity field, so the stored value is the one flag.
            Field field   = schema.LookupField(DatasetDoors.Activity);
            entity.Set(field, activeStatus);
            return entity;
        }

        /// <summary>
        /// Returns the DataStorage that SaveStatus writes, named Dataset.StorageName, or null when
        /// there is none.
        /// </summary>
        public static DataStorage GetDataStorage(this Document document)
        {
            FilteredElementCollector storages = new FilteredElementCollector(document);
            ElementClassFilter filter         = new ElementClassFilter(typeof(DataStorage));
            storages.WherePasses(filter);
            // Scans every DataStorage element in the document and returns the first one with a
            // matching name.
            return storages.Cast<DataStorage>().FirstOrDefault(s => s.Name == Dataset.StorageName);
        }

        public static bool GetBoolProperty(this Entity entity, string propertyName)
        {
            Schema schema       = Utils.GetSchema();
            Field field         = schema.LookupField(propertyName);
            // The field is looked up by name in the shared schema; the entity must belong to that
            // schema for the read to succeed.
            return entity.Get<bool>(field);
        }

        #endregion

        #region View And Filter

        public static bool IsValid(this View view)
        {
            if (view == null)
                return false;

            // IsValidObject is false once the Revit object has been deleted or its document
            // closed, so a stale reference counts as invalid.
            if (view.IsValidObject == false)
                return false;
            
            return true;
        }

        public static bool IsValid(this FamilyInstance instance)
        {
            if (instance == null)
                return false;

            if (instance.IsValidObject == false)
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// The first parameter of this name wins; the result is null when none has it.
        /// </summary>
        public static Parameter LookParameter(this Element element, string parameterName)
        {
            ParameterSet parameters   = element.Parameters;
            // Names are compared with string.Equals, which is exact and case-sensitive.
            Func<Parameter, bool> selection = _ => _.Definition.Name.Equals(parameterName);
            return parameters.Cast<Parameter>().FirstOrDefault(selection);
        }
    }
}
