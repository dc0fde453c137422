using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;

using RevitTools;
using RevitTools.Common;
using RevitTools.Internal;

namespace RevitTools.PanelViews.ViewDuplicate
{
    /// <summary>
    /// Panel state for bulk view duplication: the view list, copy options and filter lists.
    /// </summary>
    public class VM_DuplicateViews : DataContext
    {
        public ViewCollection ViewCollection;

        Link _link;
        public Link Link
        {
            get
            {
                // Created on first read, so assigning null only lasts until the next read.
                if (_link == null) _link = new Link();
                return _link;
            }
            set
            {
                _link = value;
            }
        }
        ObservableCollection<ViewContainer> _views;
        public ObservableCollection<ViewContainer> Views
        {

            // There is no setter; RefreshListView reorders the existing collection instead.
            get
            {
                if (_views == null) _views = new ObservableCollection<ViewContainer>();
                return _views;
            }
        }
        List<string> _nameFilters;
        public List<string> NameFilters
        {
            get
            {
                if (_nameFilters == null) _nameFilters = new List<string>();
                return _nameFilters;
            }
            set
            {
                _nameFilters = value;
            }
        }
        List<string> _familyNamesFilter;
        public List<string> FamilyNamesFilter
        {
            get
            {
                if (_familyNamesFilter == null) _familyNamesFilter = new List<string>();
                return _familyNamesFilter;
            }
            set
            {
                _familyNamesFilter = value;
            }
        }
        List<string> _familyTypeNamesFilter;
        public List<string> FamilyTypeNamesFilter
        {
            get
            {
                if (_familyTypeNamesFilter == null) _familyTypeNamesFilter = new List<string>();
                return _familyTypeNamesFilter;
            }
            set
            {
                _familyTypeNamesFilter = value;
            }
        }
        /// <summary>
        /// With all three flags true by default, GetDuplicateType starts at AsDependent (a
        /// dependent view shows the detailing of its primary view).
        /// </summary>
        public bool Duplicate { get; set; } = true;
        public bool DuplicateDetails { get; set; } = true;
        public bool DuplicateDependent { get; set; } = true;
        public bool IsAllViewChecked { get; set; } = true;
        /// <summary>
        /// Kept as text for input binding; GetCopyCount turns it into a number.
        /// </summary>
        public string CopyCount { get; set; }
        public string Prefix { get; set; }
        public string Sufix { get; set; }
        public string SelectedNameFilter { get; set; }
        public string NameFilterInputString { get; set; }
        public string SelectedFamilyName { get; set; }
        public string SelectedFamilyTypeName { get; set; }
        public bool CheckAll { get; set; } = true;

        public VM_DuplicateViews()
        {
            RevitTools.Validation.ValidationManager.ValidateLicenseAccess();
            InitializeProperties();
        }

        void InitializeProperties()
        {
            SetDefaultValues();
            // A failure while loading views shows a message instead of failing construction, so
            // Views may be empty or partly filled.
            try
            {
                GetViews();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        void SetDefaultValues()
        {
            CopyCount = "1";
        }

        void GetViews()
        {
            List<ViewContainer> vc = ViewContainer.GetAnalyticViews(Link.Doc).OrderBy(a => a.Name).ToList();
            foreach (ViewContainer v in vc)
            {
                Views.Add(v);
            }
            var views = Views.ToList();
            // The count is read from Views after filling, so it includes any views already in it.
            DataContext.Companion.ViewCount = views.Count;
        }
        void GetNameFilters()
        {
            NameFilters.AddRange(Enum.GetNames(typeof(NameFilter)));
        }
        void GetFamilyNames()
        {
            FamilyNamesFilter.AddRange(Selection.GetFamilyNamesFilter(Tools.Doc));
            // ToList makes a new list, so references to the earlier list keep the unsorted
            // contents.
            FamilyNamesFilter = FamilyNamesFilter.OrdAlpha(st => st).ToList();
        }
        void GetFamilyTypeNames()
        {
            FamilyTypeNamesFilter.AddRange(Selection.GetFamilyTypeNamesFilter(Tools.Doc));
            FamilyTypeNamesFilter = FamilyTypeNamesFilter.OrdAlpha(st => st).ToList();
        }

        void CheckAllViews(bool value)
        {
            Views.ToList().ForEach(v => v.Check = value);
        }

        public int GetCopyCount()
        {
            int res;
            // Non-numeric or empty text gives 1, "3" gives 3, and "0" or "-2" pass through
            // unchanged.
            return int.TryParse(CopyCount, out res) ? res : 1;
        }
        public void ChangeCopyCount(int value)
        {
            CopyCount = value.ToString();
        }
        public List<ViewContainer> GetCheckedViews()
        {
            return Views.Where(a => a.Check).ToList();
        }
        public ViewDuplicateOption GetDuplicateType()
        {
            // When Duplicate is set, DuplicateDetails and DuplicateDependent pick one of the
            // options; without it, a dependent view or one with detailing.
            if (Duplicate)
            {
                if (DuplicateDetails)
                {
                    if (DuplicateDependent)
                    {
                        return ViewDuplicateOption.AsDependent;
                    }
                    else
                    {
                        return ViewDuplicateOption.WithDetailing;
                    }
                }
                else
                {
                    if (DuplicateDependent)
                    {
                        return ViewDuplicateOption.AsDependent;
                    }
                    else
                    {
                        return ViewDuplicateOption.Duplicate;
                    }
                }
            }
            else
            {
                return DuplicateDependent ? ViewDuplicateOption.AsDependent : ViewDuplicateOption.WithDetailing;
            }
        }

        public void RefreshListView()
        {
            // Sorts the existing collection by name in place, so bound lists see the new order.
            List<ViewContainer> sorted = Views.OrderBy(a => a.Name).ToList();
            Views.Clear();
            foreach (ViewContainer v in sorted)
            {
                Views.Add(v);
            }
        }
    }
}
