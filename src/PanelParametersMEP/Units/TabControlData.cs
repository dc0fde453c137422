using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// Data for one dialog tab. CheckAll_Click and UnCheckAll_Click find a tab by comparing
    /// TabItemName with TabItem.Name, so the two must be equal.
    /// </summary>
    public class TabControlData
        : INotifyPropertyChanged
    {
        /// <summary>
        /// Null after the parameterless constructor. Callers count and enumerate this list without
        /// a null check, so it must be set before the tab is used.
        /// </summary>
        private List<CategoryItemInfo> _CategoryItemInfos;
        private string _TabItemName = "";
        private string _TabItemHeader = "";
        private string _LabelText;

        public List<CategoryItemInfo> CategoryItemInfos
        {
            get { return _CategoryItemInfos; }
            set { _CategoryItemInfos = value; }
        }
        public string TabItemName
        {
            get { return _TabItemName; }
            set { _TabItemName = value; }
        }
        public string TabItemHeader
        {
            get { return _TabItemHeader; }
            set { _TabItemHeader = value; }
        }
        public string LabelText
        {
            get { return _LabelText; }
        }

        public TabControlData()
        {
        }
        public TabControlData(List<CategoryItemInfo> categoryItemInfos, string tabItemName, string tabItemHeader)
        {
            CategoryItemInfos = categoryItemInfos;
            TabItemName = tabItemName;
            TabItemHeader = tabItemHeader;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
