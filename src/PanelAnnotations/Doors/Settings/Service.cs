namespace RevitTools.PanelAnnotations.Doors.Settings
{
    using Autodesk.Revit.UI;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Interop;

    public class Service
    {
        #region Methods
        public static void Start()
        {
            // Only records the call, logged as "VM_Setup.Start".
            Common.LogUserInfo.Collect(typeof(VM_Setup).Name + "." + MethodBase.GetCurrentMethod().Name);
        }
        #endregion        
    }
}
