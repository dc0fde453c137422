using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;
using RevitTools.Helpers;
using Ixsato.Licence.Database;
using Ixsato.Licence.Common;
using RevitTools.ViewModels;
using System.Windows.Forms;
using System.ComponentModel;

namespace RevitTools.Internal
{
    [LicenseProvider(typeof(SDSLicenseProvider))]
    public class FunctionStorage
    {
        protected DocumentData DocumentData;
        /// <summary>
        /// Read on every access, so DocumentData must be set first.
        /// </summary>
        protected string DocumentPath => DocumentHelper.GetDocumentPath(DocumentData.Document);

        protected string AutodeskUser => DocumentData.UiApplication.Application.Username;

        public FunctionStorage(DocumentData documentData)
        {
            DocumentData = documentData;
        }
        /// <summary>
        /// Runs once before first use; if the licence provider refuses, Validate throws and the
        /// type cannot be used for the rest of the process.
        /// </summary>
        static FunctionStorage()
        {
            LicenseManager.Validate(typeof(FunctionStorage));
        }
    }
}
