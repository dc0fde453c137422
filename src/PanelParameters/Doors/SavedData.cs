using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;


namespace RevitTools.PanelParameters.Doors 
{ 
    /// <summary>
    /// Fixed marker strings for doors. Left and Right return their stored text, while DoubleLeft,
    /// DoubleRight and Other always return an empty string whatever is stored. Changing a value
    /// here changes the text written to doors.
    /// </summary>
    public class SavedData
    {
        private string SavedLeft;

        private string SavedRight;

        private string SavedDoubleLeft;

        private string SavedDoubleRight;

        private string SavedOther;

        public string Left
        {
            get
            {
                return SavedLeft;
            }
        }

        public string Right
        {
            get
            {
                return SavedRight;
            }
        }

        public string DoubleLeft
        {
            get
            {
                return String.Empty;
            }
        }

        public string DoubleRight
        {
            get
            {
                return String.Empty;
            }
        }

        public string Other
        {
            get
            {
                return String.Empty;
            }
        }

        public SavedData()
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            SavedLeft        = $"<---------";
            SavedRight       = $"--------->";
            SavedDoubleLeft  = $"<--|--|";
            SavedDoubleRight = $"|--|-->";
            SavedOther       = $"D283";
        }
    }
}
