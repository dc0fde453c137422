namespace RevitTools.PanelAnnotations.Doors.Settings
{
    using System;
    using System.Linq;

    /// <summary>
    /// View model for the door-type settings window; each string property mirrors one macro value
    /// of the "BalderSettings" standard link.
    /// </summary>
    public class VM_Setup : Common.DataContext
    {
        #region Properties

        public Internal.Link Link { get; set; }
        public string Left { get; set; }
        public string Right { get; set; }
        public string DoubleLeft { get; set; }
        public string DoubleRight { get; set; }
        public string Other { get; set; }
        #endregion

        #region Constructor
        public VM_Setup()
        {            
            try
            {
                this.InitializeProperties();
            }
            catch(Exception e)
            {                
                throw;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Each key must exist on the link: FirstOrDefault returns null for a missing key and
        /// reading Value then throws NullReferenceException, which the constructor rethrows.
        /// </summary>
        private void InitializeProperties()
        {            
            if(this.Link == null)
                this.Link = Program.Database.DbManager.StandardLinks.Where(x=>x.Name== "BalderSettings").FirstOrDefault();

            this.Left = Link.Macros.Where(m=>m.Key == "keyLeft").FirstOrDefault().Value;
            this.Right = Link.Macros.Where(m => m.Key == "keyRight").FirstOrDefault().Value;
            this.DoubleLeft = Link.Macros.Where(m => m.Key == "keyDoubleLeft").FirstOrDefault().Value;
            this.DoubleRight = Link.Macros.Where(m => m.Key == "keyDoubleRight").FirstOrDefault().Value;
            this.Other = Link.Macros.Where(m => m.Key == "keyOther").FirstOrDefault().Value;
        }
        /// <summary>
        /// Writes the five properties back into the link's macros; keys outside the five are left
        /// as they are and missing keys are not added.
        /// </summary>
        public void SaveValues()
        {
            // The master key is read before GetMasterKeySetting and written back after it, so the
            // saved link keeps the key it had when this method started.
            var master = this.Link.MasterKey;
            foreach(var macro in this.Link.Macros)
            {
                switch (macro.Key)
                {
                    case "keyLeft":
                        macro.Value = this.Left;
                        break;
                    case "keyRight":
                        macro.Value = this.Right;
                        break;
                    case "keyDoubleLeft":
                        macro.Value = this.DoubleLeft;
                        break;
                    case "keyDoubleRight":
                        macro.Value = this.DoubleRight;
                        break;
                    case "keyOther":
                        macro.Value = this.Other;
                        break;
                    default:
                        break;
                }
            }
            Program.Database.DbManager.GetMasterKeySetting();
            this.Link.MasterKey = master;
            try
            {
                Program.Database.DbManager.SaveLinkAsync2(this.Link);
            }
            catch (Exception e)
            {
                Autodesk.Revit.UI.TaskDialog.Show("test", e.Message);
                throw;
            }
            
        }
        #endregion
    }
}
