namespace RevitTools.Internal
{
	/// <summary>
	/// Features for one stacked ribbon menu; a null ThirdItem gives two buttons.
	/// </summary>
	public class StackedFeatures
    {
        public FeatureData FirstItem;
        public FeatureData SecondItem;
        public FeatureData ThirdItem;

        /// <summary>
        /// StackedMenu uses this to add a third button and size its loops to three.
        /// </summary>
        public bool TripleMenu
        {
            get
            {
                return !(ThirdItem is null);
            }
        }

        public StackedFeatures(FeatureData item)
        {
            FirstItem = item;
            SecondItem = null;
        }

        public StackedFeatures(FeatureData firstItem, FeatureData secondItem)
        {
            FirstItem = firstItem;
            SecondItem = secondItem;
        }

        public StackedFeatures(FeatureData firstItem, FeatureData secondItem, FeatureData thirdItem)
        {
            FirstItem = firstItem;
            SecondItem = secondItem;
            ThirdItem = thirdItem;
        }
    }
}
