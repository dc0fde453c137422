using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomHeight
{
    /// <summary>
    /// The 3D view the heights are measured in: the room height view when the document has one.
    /// </summary>
    public class View3DContainer
    {
        private Document Document;

        public View3D View3D { get; private set; }

        public bool Exist => View3D != null;

        public View3DContainer(Document document)
        {
            Document = document;
            View3D = new FilteredElementCollector(Document).OfClass(typeof(View3D)).Cast<View3D>()
                .FirstOrDefault(v => !v.IsTemplate && v.Name == Localization.ViewName);
        }

        /// <summary>
        /// Creates the room height view in a transaction of its own; false when that fails.
        /// </summary>
        public bool CreateNew()
        {
            try
            {
                using (Transaction transaction = new Transaction(Document, Localization.CreateDefault3DView))
                {
                    transaction.Start();
                    View3D = View3D.CreateIsometric(Document, Document.GetDefaultElementTypeId(ElementTypeGroup.ViewType3D));
                    View3D.Name = Localization.ViewName;
                    transaction.Commit();
                }
                return true;
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException)
            {
                Autodesk.Revit.UI.TaskDialog.Show(Localization.ErrorDialogTitle, Localization.ViewCreationError);
                return false;
            }
        }
    }
}
