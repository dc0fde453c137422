using System.Collections.Generic;
using System.ComponentModel;
using RevitTools;
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Diagnostics.CodeAnalysis;

namespace RevitTools.PanelViews.FocusOnItem
{
    /// <summary>
    /// The static constructor validates the licence on first use of Service, the same way as the
    /// command.
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class Service
    {
        #region Field(s)

        /// <summary>
        /// These static fields hold the state of the last Start call, and each run overwrites them.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static View ActiveView;

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Service()
        {
            LicenseManager.Validate(typeof(Service));
        }

        #endregion Constructor(s)

        #region Function(s)

        /// <summary>
        /// The fields are set before RunProcess so that it can read them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            RunProcess();
        }

        /// <summary>
        /// With no document open, ActiveUIDocument is null and the next line throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = Document.ActiveView;
        }

        /// <summary>
        /// The selected elements, or the element the user picks when nothing is selected, get a
        /// red line colour in the active view and become the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunProcess()
        {
            ICollection<ElementId> ids = UIDocument.Selection.GetElementIds();
            if (ids.Count == 0)
                ids = new List<ElementId> { UIDocument.Selection.PickObject(ObjectType.Element).ElementId };

            OverrideGraphicSettings settings = new OverrideGraphicSettings().SetProjectionLineColor(new Color(255, 0, 0));
            using (Transaction transaction = new Transaction(Document, "Focus on item"))
            {
                transaction.Start();
                foreach (ElementId id in ids)
                    ActiveView.SetElementOverrides(id, settings);
                transaction.Commit();
            }
            UIDocument.Selection.SetElementIds(ids);
        }

        #endregion Function(s)
    }
}
