using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Opens the room list as a modeless window tied to the active Revit window.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class RoomListCommand : CommandProxy, IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Nothing opens when CheckConditions fails, and the command reports Cancelled.
            if (!this.CheckConditions(ref message))
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            return base.Base_Execute(commandData, ref message, elements, delegate (RevitTask taskData)
            {
                UIApplication application = commandData.Application;
                RoomAreaUpdater.Register(application.ActiveAddInId);
                RoomListForm roomListForm = new RoomListForm(application);
                roomListForm.userPaneHwnd = GetActiveWindow();
                roomListForm.activePaneHwnd = roomListForm.userPaneHwnd;
                IntPtr hwndOwner = GetWindow(roomListForm.Handle, 1u);
                SetWindowLongA(roomListForm.Handle, -8, hwndOwner);
                roomListForm.Prepare();
                roomListForm.WindowState = FormWindowState.Normal;
                roomListForm.TopMost = false;
                // Show with an owner keeps the form above Revit without blocking Revit while it is
                // open.
                roomListForm.Show(new WindowWrapper(roomListForm.userPaneHwnd));
            });
        }
    }
}
