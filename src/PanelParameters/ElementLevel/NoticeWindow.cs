using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Tells the user what failed, in a task dialog.
    /// </summary>
    public class NoticeWindow
    {
        private readonly string Title;
        private readonly string Message;

        public NoticeWindow(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public bool? ShowDialog()
        {
            return TaskDialog.Show(Title, Message) == TaskDialogResult.Ok;
        }
    }
}
