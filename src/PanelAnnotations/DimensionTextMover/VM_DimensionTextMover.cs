namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    using System;
    using System.Windows.Media.Imaging;

    public class VM_DimensionTextMover : Common.DataContext
    {
        #region Properties
        /// <summary>
        /// All five options start checked when the window opens.
        /// </summary>
        public bool AllDimensionsInViewIsChecked { get; set; } = true;
        public bool OnlySelectedDimensionsIsChecked { get; set; } = true;
        public bool MoveOnDimensionLineIsChecked { get; set; } = true;
        public bool MoveOutsideDimensionLineWithReferenceIsChecked { get; set; } = true;
        public bool MoveOutsideDimensionLineIsChecked { get; set; } = true;
        public BitmapImage TextMoveToImage { get; set; }

        #endregion
        #region Constructors
        public VM_DimensionTextMover()
        {
            SetProperties();
        }
        #endregion
        #region Methods
        private void SetProperties()
        {
            try
            {
                // The path from settings may be relative or absolute; a malformed one throws here.
                Uri uri = new Uri(Properties.Settings.Default.ImageSourceToDimensionTextMover, UriKind.RelativeOrAbsolute);
                BitmapImage bmp = new BitmapImage(uri);
                this.TextMoveToImage = bmp;
            }
            catch(Exception e)
            {
                // Shows the full exception text, then rethrows so the view model is not created
                // without its image.
                Autodesk.Revit.UI.TaskDialog.Show("Exception", e.ToString());
                throw;
            }
        }
        #endregion
    }
}
