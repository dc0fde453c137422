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

        public List<TabControlData> TabControlDatas {
            get { return null; }
            set { }
        }

        public List<CategoryItemInfo> AllCategoryItemInfos {
            get { return null; }
            set { }
        }


        public bool UseExistingParameterIsChecked {
            get { return true; }
            set { }
        }

        public bool CreateNewParameterIsChecked {
            get { return true; }
            set { }
        }

        public List<string> ComBoxSharedParameters {
            get { return null; }
            set { }
        }

        public string SelectedSharedParameter {
            get { return null; }
            set { }
        }

        public string NameForNewParameter {
            get { return null; }
            set { }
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

        }

        public VM_Jednotky(bool nonImportant) 
        {
        }

        #endregion

        #region Methods

        private void InitializeProperties()

        {
        }

        /// <summary>
        /// Gets all unique category with related ParameterBindingInfo.
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_HVAC()

        {
            return null;
        }

        /// <summary>
        /// Gets all unique category with related ParameterBindingInfo.
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_PlumbingAndPiping()

        {
            return null;
        }

        /// <summary>
        /// Gets categories which should be available in tapControl "Electrical".
        /// </summary>
        /// <returns></returns>
        private List<CategoryItemInfo> GetCategoryItemInfos_Electrical()

        {
            return null;
        }

        private void SetTabControlDatas()

        {
        }

        public void SetAllCategoryItemInfos()

        {
        }

        public void GetAvailableParameters()
        {
        }

        /// <summary>
        /// Gets FilteredElementCollector from all categories of all tabs.
        /// </summary>
        /// <returns></returns>
        public FilteredElementCollector GetFilteredElementCollector()
        {
            return null;
        }

        public string GetParameterName()
        {
            return null;
        }

        /// <summary>
        /// Collects set of BuiltInCategories from all collections without distinction.
        /// </summary>
        /// <param name="categoryItemInfos"></param>
        /// <returns></returns>
        public IList<BuiltInCategory> GetCategorySetFromSingleCollection(List<CategoryItemInfo> categoryItemInfos)
        {
            return null;
        }

        /// <summary>
        /// Collects set of BuiltInCategories from all collections.
        /// </summary>
        /// <returns></returns>
        public IList<BuiltInCategory> GetCategorySetFromAllCollections()

        {
            return null;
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
        }

        #endregion
    }
}
