using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Deletes every warning so commits run without warning dialogs. Errors are left to Revit's
    /// normal handling.
    /// </summary>
    public class WarningSwallower : IFailuresPreprocessor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            foreach (FailureMessageAccessor failure in failuresAccessor.GetFailureMessages())
            {
                if (failure.GetSeverity() == FailureSeverity.Warning)
                {
                    failuresAccessor.DeleteWarning(failure);
                }
            }

            return FailureProcessingResult.Continue;
        }
    }
}
