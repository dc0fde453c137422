using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Linq;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace RevitTools.PanelViews.MeasureIn3D
{
    [LicenseProvider(typeof(Licencovanie))]
    public static class Utils
    {
        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Utils()
        {
            LicenseManager.Validate(typeof(Utils));
        }

        #endregion Constructor(s)

        #region Function(s)

        /// <summary>
        /// Loading a family changes the document, so the search and the load run inside a
        /// transaction. Returns null when the symbol is neither found nor loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilySymbol LoadFamily()
        {
            FamilySymbol familySymbol = null;

            using (Transaction transaction = new Transaction(Service.Document, "Slope Measurement Load Family"))
            {
                transaction.Start();

                familySymbol = LoadFamilySymbol();

                transaction.Commit();
            }

            return familySymbol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FamilySymbol LoadFamilySymbol()
        {
            FamilySymbol familySymbol = SearchFamilySymbol();

            if (familySymbol == null)
            {
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                DirectoryInfo directoryInfo = new DirectoryInfo(directory);
                // The family file is expected in a Resources folder next to the assembly's folder.
                // For example, an assembly in Contents\20 reads from Contents\Resources.
                string resourcesFolder = Path.Combine(directoryInfo.Parent.FullName, "Resources");
                string familyFullFilePath = Path.Combine(resourcesFolder, "ARK_Messpunkt.rfa");

                // If the file or the type is missing, familySymbol stays null.
                Service.Document.LoadFamilySymbol(familyFullFilePath, "MP2021_Unit1_Norm_rund", out familySymbol);
            }

            return familySymbol;
        }

        /// <summary>
        /// Matches by type name only and takes the first hit in collector order, whichever family
        /// it belongs to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FamilySymbol SearchFamilySymbol()
        {
            return new FilteredElementCollector(Service.Document)
                .OfClass(typeof(FamilySymbol))
                .Cast<FamilySymbol>()
                .FirstOrDefault(fs => fs.Name.Equals("MP2021_Unit1_Norm_rund"));
        }

        #endregion Function(s)
    }
}
