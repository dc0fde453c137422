using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// The legend tool's shared state: the document the command runs on, the failure handler that
    /// runs while a legend is created, and the names and defaults of the types it creates or loads.
    /// </summary>
    public class Core
    {
        public static Core Singleton { get; } = new Core();

        /// <summary>
        /// Set by the command before the form is opened.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Added to the application's failure processing while a legend is created: the warnings
        /// the new views and schedule raise are dropped, so they don't stop the transactions.
        /// </summary>
        public EventHandler<FailuresProcessingEventArgs> useraddFailureProcessing { get; } = (sender, e) =>
            e.GetFailuresAccessor().DeleteAllWarnings();

        public static string AddInName => Localization.ApplicationTitle;

        /// <summary>
        /// Names of the text note font and of the hidden-text stamp family and its family file; the
        /// first commit gives their texts nowhere, so each holds its own name.
        /// </summary>
        public static string TextNotetypeStandardFont = nameof(TextNotetypeStandardFont);
        public static string TextNotetypeHiddenText = nameof(TextNotetypeHiddenText);
        public static string FamilyToLoadFilters = nameof(FamilyToLoadFilters);
        public static string FamilyToLoadAddInDirectory = nameof(FamilyToLoadAddInDirectory);

        /// <summary>
        /// Leader arrowhead of new text note types: none.
        /// </summary>
        public static ElementId ArrowheadStandardType = ElementId.InvalidElementId;

        /// <summary>
        /// Background and text colour numbers of the stamp family; 0 takes the family's default.
        /// </summary>
        public static int StampBccol = 0;
        public static int StampTextcol = 0;

        /// <summary>
        /// The stamp's scope box point of the last legend; cleared after each legend.
        /// </summary>
        public static XYZ StampScopeXYZ { get; set; }
    }
}
