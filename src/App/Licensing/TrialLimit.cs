using System.Data.OleDb;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace App.Licensing
{
    /// <summary>
    /// Which limit a trial applies; explicit values keep each member's integer unchanged if members
    /// are reordered.
    /// </summary>
    enum TrialLimit
    {
        /// <summary>
        /// Trial <c>Days</c>.
        /// 
        /// </summary>
        Trial_Days = 0,
        /// <summary>Runtime <c>Minutes</c>.
        /// 
        /// </summary>
        Runtime_Minutes = 1,
    }
    }
