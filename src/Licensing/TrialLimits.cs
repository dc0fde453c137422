using Autodesk.Revit.DB;
using System.Runtime.Remoting.Contexts;

namespace Licensing
{
    /// <summary>
    /// Selects whether a trial licence is limited by days or running minutes.
    /// </summary>
    internal enum TrialLimits
    {
        Trial_Days,
        Runtime_Minutes
    }
}
