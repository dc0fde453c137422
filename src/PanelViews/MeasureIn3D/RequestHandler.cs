using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// A class which handles making external requests asynchronously, using Revit's ExternalEvent pattern.
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class RequestHandler : IExternalEventHandler
    {
        #region Field(s)

        /// <summary>
        /// There is one Request per handler. The dialog writes it through Make and Execute reads it
        /// through Take.
        /// </summary>
        private Request request = new Request();

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RequestHandler()
        {
            LicenseManager.Validate(typeof(RequestHandler));
        }

        #endregion Constructor(s)

        #region Property(ies)

        public Request Request
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.request; }
        }

        #endregion Property(ies)

        #region Function(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName()
        {
            // This is the name Revit reports for this external event handler.
            return "Forge Coords MeasureIn3D";
        }

        /// <summary>
        /// A method that contains a piece of code in an Idling event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(UIApplication uiapplication)
        {
            // Revit calls Execute after ExternalEvent.Raise, once it can run API code. Take clears
            // the request, so a raise with no new Make yields None.
            Service.RunMainProcess(Request.Take());
        }

        #endregion Function(s)
    }
}
