using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using RpTiFQF3dqN5Y2APV9M;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// PropertyChanged is a field-like event, so its backing field is part of the serialized state
    /// and any subscribed handlers are serialized with it.
    /// </summary>
    [Serializable]
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public class VM_Jednotky : INotifyPropertyChanged {
        #region Fields

        private List<TabControlData> _TabControlDatas;
        private List<CategoryItemInfo> _AllCategoryItemInfos;


        /// <summary>
        /// These are two independent flags; the fields themselves do not enforce that only one of
        /// them is set.
        /// </summary>
        private bool _UseExistingParameterIsChecked;
        private bool _CreateNewParameterIsChecked;

        private List<string> _ComBoxSharedParameters;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other reference fields.
        /// </summary>
        private string _SelectedSharedParameter = "";
        private string _NameForNewParameter;

        #endregion

        #region Properties

        public List<TabControlData> TabControlData {
            get { return _TabControlDatas; }
            set { _TabControlDatas = value; NotifyPropertyChanged(); }
        }

        public List<CategoryItemInfo> AllCategoryItemInfos {
            get { return _AllCategoryItemInfos; }
            set { _AllCategoryItemInfos = value; NotifyPropertyChanged(); }
        }


        public bool UseExistingParameterIsChecked {
            get { return _UseExistingParameterIsChecked; }
            set { _UseExistingParameterIsChecked = value; NotifyPropertyChanged(); }
        }

        public bool CreateNewParameterIsChecked {
            get { return _CreateNewParameterIsChecked; }
            set { _CreateNewParameterIsChecked = value; NotifyPropertyChanged(); }
        }

        public List<string> ComBoxSharedParameters {
            get { return _ComBoxSharedParameters; }
            set { _ComBoxSharedParameters = value; NotifyPropertyChanged(); }
        }

        public string SelectedSharedParameter {
            get { return _SelectedSharedParameter; }
            set { _SelectedSharedParameter = value; NotifyPropertyChanged(); }
        }

        public string NameForNewParameter {
            get { return _NameForNewParameter; }
            set { _NameForNewParameter = value; NotifyPropertyChanged(); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Runs before the first instance is made through either constructor; a validation failure
        /// stops both.
        /// </summary>
        static VM_Jednotky()
        {
            LicenseManager.Validate(typeof(VM_Jednotky));
        }

        public VM_Jednotky() 
        {
            InitializeProperties();
        }

        public VM_Jednotky(bool nonImportant) 
        {
        }

        #endregion

        #region Methods

        private void InitializeProperties()

        {
            SetTabControlDatas();
            SetAllCategoryItemInfos();
            GetAvailableParameters();
            UseExistingParameterIsChecked = true;
        }

        /// <summary>
        /// Gets all unique category with related ParameterBindingInfo.
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_HVAC()

        {
            // The rows RunMainProcess reads; Unit is the parameter each one writes.
            return new List<CategoryItemInfo>
            {
                new CategoryItemInfo("HVAC", "Vzduchotechnical Unit", BuiltInCategory.OST_MechanicalEquipment, true, "Air Flow"),
                new CategoryItemInfo("HVAC", "Duct Curves, Fitting - Size", BuiltInCategory.OST_DuctCurves, true, "Duct Size"),
                new CategoryItemInfo("HVAC", "Duct Curves, Fitting - Velocity", BuiltInCategory.OST_DuctFitting, true, "Air Velocity"),
            };
        }

        /// <summary>
        /// Gets all unique category with related ParameterBindingInfo.
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_PlumbingAndPiping()

        {
            return new List<CategoryItemInfo>();
        }

        /// <summary>
        /// Gets categories which should be available in tapControl "Electrical".
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_Electrical()

        {
            return new List<CategoryItemInfo>();
        }

        private void SetTabControlDatas()

        {
            TabControlData = new List<TabControlData>
            {
                new TabControlData(GetCategoryItemInfos_HVAC(), "HVAC", Localization.TabItem_HVAC_Header),
                new TabControlData(GetCategoryItemInfos_PlumbingAndPiping(), "PlumbingAndPiping", Localization.TabItem_PlumbingAndPiping_Header),
                new TabControlData(GetCategoryItemInfos_Electrical(), "Electrical", Localization.TabItem_Electrical_Header),
            };
        }

        public void SetAllCategoryItemInfos()

        {
            AllCategoryItemInfos = TabControlData.SelectMany(t => t.CategoryItemInfos).ToList();
        }

        /// <summary>
        /// The names of the project's parameters bound to the categories of the tabs.
        /// </summary>
        public void GetAvailableParameters()
        {
            var categories = GetCategorySetFromAllCollections();
            ComBoxSharedParameters = Service.Document == null ? new List<string>() : Service.Document.Settings.Categories.Cast<Category>()
                .Where(c => categories.Contains(c.BuiltInCategory))
                .SelectMany(c => new FilteredElementCollector(Service.Document).OfCategory(c.BuiltInCategory).WhereElementIsNotElementType())
                .SelectMany(e => e.Parameters.Cast<Parameter>().Where(p => !p.IsReadOnly).Select(p => p.Definition.Name))
                .Distinct().OrderBy(n => n).ToList();
        }

        /// <summary>
        /// Gets FilteredElementCollector from all categories of all tabs.
        /// </summary>
        /// <returns></returns>
        public FilteredElementCollector GetFilteredElementCollector()
        {
            var categories = GetCategorySetFromAllCollections();
            return new FilteredElementCollector(Service.Document).WhereElementIsNotElementType()
                .WherePasses(new ElementMulticategoryFilter(categories.ToList()));
        }

        public string GetParameterName()
        {
            return UseExistingParameterIsChecked ? SelectedSharedParameter : NameForNewParameter;
        }

        /// <summary>
        /// Collects set of BuiltInCategories from all collections without distinction.
        /// </summary>
        /// <param name="categoryItemInfos"></param>
        /// <returns></returns>
        public IList<BuiltInCategory> GetCategorySetFromSingleCollection(List<CategoryItemInfo> categoryItemInfos)
        {
            return categoryItemInfos.Select(c => c.Category).Distinct().ToList();
        }

        /// <summary>
        /// Collects set of BuiltInCategories from all collections.
        /// </summary>
        /// <returns></returns>
        public IList<BuiltInCategory> GetCategorySetFromAllCollections()

        {
            return GetCategorySetFromSingleCollection(AllCategoryItemInfos ?? new List<CategoryItemInfo>());
        }

        #endregion

        #region NotifyPropertyChanged

        /// <summary>
        /// Null while nothing is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling member's name, so a property
        /// setter can call this without naming itself. An explicit argument overrides it.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "" )

        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
