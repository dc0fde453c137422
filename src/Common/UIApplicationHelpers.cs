using System;
using System.Windows.Forms;

namespace RevitTools.Helpers
{
    /// <summary>
    /// Helpers for the Windows Forms dialogs that the commands open over Revit's main window.
    /// </summary>
    public static class UIApplicationHelpers
    {
#if REVIT2026
        public const int RevitVersion = 2026;
#elif REVIT2025
        public const int RevitVersion = 2025;
#else
        public const int RevitVersion = 2024;
#endif

        /// <summary>
        /// Revit's main window as the owner of a dialog; null when there is no window.
        /// </summary>
        public static IWin32Window GetIWin32Window(this IntPtr handle, int revitVersion)
        {
            return handle == IntPtr.Zero ? null : new WindowHandle(handle);
        }

        /// <summary>
        /// Brings the window forward when it is one of this process's forms.
        /// </summary>
        public static void BringToFront(this IntPtr handle)
        {
            Control.FromHandle(handle)?.BringToFront();
        }

        /// <summary>
        /// Adds a column bound to a property of the grid's rows: a check box for a bool, text otherwise.
        /// </summary>
        public static DataGridViewColumn AddColumn(this DataGridView grid, string header, Type type, string dataPropertyName)
        {
            DataGridViewColumn column = type == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.Name = dataPropertyName;
            column.DataPropertyName = dataPropertyName;
            column.ValueType = type;
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(column);
            return column;
        }

        private class WindowHandle : IWin32Window
        {
            public WindowHandle(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
