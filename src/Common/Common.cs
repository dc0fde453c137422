using Autodesk.Revit.UI;
using Ixsato.Licence.Client.Shared;
using System;

namespace RevitTools.Common
{
    public static class Common
    {
        /// <summary>
        /// Runs the command's work only while the licence client holds a valid licence; otherwise
        /// the reason goes to the message and the command fails.
        /// </summary>
        public static Result LicenceValidate(ref string message, Action action)
        {
            try
            {
                LicenceManager.Instance.ThrowIfInvalidLicence();
            }
            catch (Exception exception)
            {
                message = exception.Message;
                return Result.Failed;
            }

            action();
            return Result.Succeeded;
        }
    }
}
