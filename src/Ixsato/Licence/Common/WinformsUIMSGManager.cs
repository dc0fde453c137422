using System.Windows.Forms;

namespace Ixsato.Licence.Common
{
    /// <summary>
    /// The kind of a message the tools show.
    /// </summary>
    public enum LicenceStatus
    {
        Error
    }

    /// <summary>
    /// Shows the tools' messages in Windows Forms message boxes.
    /// </summary>
    public static class WinformsUIMSGManager
    {
        /// <summary>
        /// Shows the message, with its details below it when there are any, titled by its status and code.
        /// </summary>
        public static void AddError(LicenceStatus status, string message, int code, string details)
        {
            MessageBox.Show(string.IsNullOrEmpty(details) ? message : message + "\n" + details, status + " " + code, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
