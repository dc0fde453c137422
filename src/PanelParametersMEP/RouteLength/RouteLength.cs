/*
 * Lets the user pick elements and turns the picked ids into the route length report text.
 * InitContent picks and then calls GetContent, which validates the ids through RouteLengthInfo and
 * returns either Result's report or the validation message. The UI document and document sit in
 * static fields, so each new instance replaces them for every instance.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    public class RouteLength
    {
        static UIDocument UIDocument;
        static Document Document;
        private List<ElementId> idElements;
        internal List<ElementId> IdElements { get => idElements; set => idElements = value; }

        public RouteLength(
            UIDocument uIDocument,
            Document document
            )
        {
            UIDocument = uIDocument;
            Document = document;
        }

        internal string InitContent()
        {
            var curveFilter = new PreSelectionFilter();
            try
            {
                SetIdElements();
                return GetContent();
            }
            catch (System.Exception ex)
            {
                // Whatever the exception, including a null id list reaching RouteLengthInfo after
                // a cancelled pick, the same cancel text is returned.
                return ex.Message
                    .Equals("The user aborted the pick operation.")
                    ? "Command undone by user."
                    : "Command undone by user.";
            }
        }

        internal string GetContent()
        {
            var content = string.Empty;
            var routeLengthInfo = new RouteLengthInfo(
                   Document,
                   idElements
               );
            content = routeLengthInfo
               .IsValidInput(out string mgs)
               ? new Result(
                   Document,
                   routeLengthInfo)
                   .Print()
               : mgs;
            return content;
        }
        internal void SetIdElements()
        {
            var curveFilter = new PreSelectionFilter();
            try
            {
                // A cancelled pick is swallowed here, leaving idElements unchanged, which is null
                // on a new instance.
                idElements = UIDocument.Selection
                    .PickObjects(ObjectType.Element)
                    .Select(t => t.ElementId)
                    .ToList();
            }
            catch (System.Exception ex)
            {
                
            }
        }
    }
}
