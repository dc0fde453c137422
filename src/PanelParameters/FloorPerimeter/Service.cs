using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    public class Service
    {
        /// <summary>
        /// These static fields are shared by every run of the tool in the same process, so their
        /// values carry over from one run to the next until overwritten.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static FloorPerimeterForm Form;

        /// <summary>
        /// Asks in the dialog which floors and which parameter, then writes the perimeters.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            Form = new FloorPerimeterForm();
            Form.SetupForm();
            if (Form.ShowDialog() == true)
                RunProcess();
        }

        public static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        public static void RunProcess()
        {
            string parameterName = Form.VM_FloorPerimeter.GetParameter();
            if (Form.VM_FloorPerimeter.NewParameterChecked)
                Form.VM_FloorPerimeter.CreateParameter();
            List<FloorContainer> floors = InitializeFloors();
            foreach (FloorContainer floor in floors)
                floor.SetPerimeterValue(parameterName);
            FloorPerimeterPanelParameter.Instance.FloorPerimeter = floors.Select(floor => floor.Definition(parameterName))
                .FirstOrDefault(definition => definition != null) ?? FloorPerimeterPanelParameter.Instance.FloorPerimeter;
        }

        private static List<FloorContainer> InitializeFloors()
        {
            return Form.VM_FloorPerimeter.GetElements().Select(floor => new FloorContainer(floor)).ToList();
        }
    }
}
