using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;


namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Collects the family instances of the door and generic-model categories that can be seen in
    /// one view.
    /// </summary>
    public class ViewContainer
    {
        public View View;

        public List<FamilyInstance> Doors;

        public ViewContainer(View view)
        {
            InitializeProperties(view);
        }

        private void InitializeProperties(View view)
        {
            View  = view;
            Doors = new List<FamilyInstance>();

            BuiltInCategory[] categories =
            {
                BuiltInCategory.OST_Doors,
                BuiltInCategory.OST_GenericModel
            };
            
            // Runs one collector per category and appends its results; the bool result is only
            // there so Select can be used.
            Func<BuiltInCategory, bool> ready = assign =>
            {
                ElementCategoryFilter  category = new ElementCategoryFilter(assign);
                FilteredElementCollector doors  = new FilteredElementCollector(view.Document, View.Id);
                doors.WherePasses(category);

                // `as` gives null for anything that is not a FamilyInstance, so Doors can contain
                // nulls.
                List<FamilyInstance> instances = doors.Select(_ => _ as FamilyInstance)
                                                      .ToList();
                Doors.AddRange(instances);

                return true;
            };

            // ToList forces the lazy Select, so each category's collector actually runs.
            categories.Select(ready).ToList();
        }
    }   
}
