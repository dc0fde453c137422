using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Internal.UI;
#if (REVIT2024 || REVIT2025)
using Ixsato.Licence.UI.WPF.Classes;
#endif

namespace RevitTools.Internal
{
	public class StackedMenu : IStructure
    {
        protected ParentData ParentData;
        protected StackedFeatures Features;
        protected List<StackedButton> Buttons;

        public StackedMenu(StackedFeatures features, ParentData parentData)
        {
            Features = features;
            ParentData = parentData;
        }

        private bool AddItems(RibbonPanel owner)
        {
            IList<RibbonItem> ribbonItems = Features.TripleMenu
                ? owner.AddStackedItems(Buttons[0].ButtonData, Buttons[1].ButtonData, Buttons[2].ButtonData)
                : owner.AddStackedItems(Buttons[0].ButtonData, Buttons[1].ButtonData);

            if (Features.TripleMenu)
            {
                Buttons[2].Button = (PushButton)ribbonItems[2];
            }
            else if (ribbonItems.Count < 2)
            {
                return false;
            }

            Buttons[0].Button = (PushButton)ribbonItems[0];
            Buttons[1].Button = (PushButton)ribbonItems[1];

            return true;
        }

        public bool Add(RibbonPanel owner)
        {
            Buttons = new List<StackedButton>()
            {
                new StackedButton(Features.FirstItem, ParentData),
                new StackedButton(Features.SecondItem, ParentData)
            };

            if (Features.TripleMenu)
            {
                Buttons.Add(new StackedButton(Features.ThirdItem, ParentData));
            }
#if (REVIT2024 || REVIT2025 || REVIT2026)
			UpdateImage();
#endif
            return AddItems(owner);
        }

#if (REVIT2024 || REVIT2025 || REVIT2026)
		public void UpdateImage()
		{
			UpdateImage(FrmMain.IconSet);
		}

		public void UpdateImage(IconSet iconSet)
		{
			int buttonCount = Features.TripleMenu ? 3 : 2;
			for (int i = 0; i < buttonCount; i++)
			{
				StackedButton stackedButton = Buttons[i];
				if (stackedButton.Button != null)
				{
					stackedButton.Button.Image = BasisHelper.ResizeImage(ImageHelper.BitmapSourceToBitmap(stackedButton.FeatureItem.GetImage(iconSet)), 16, 16);
				}
			}
		}
#endif
        public void UpdateLocalization()
        {
            int buttonCount = Features.TripleMenu ? 3 : 2;

            for (int i = 0; i < buttonCount; i++)
            {
                StackedButton stackedButton = Buttons[i];

                if (stackedButton.Button != null)
                {
                    stackedButton.Button.ItemText = stackedButton.FeatureItem.Localize(stackedButton.FeatureItem.Text);
                    stackedButton.Button.ToolTip = stackedButton.FeatureItem.Localize(stackedButton.FeatureItem.Description);
                }
            }
        }

        public Button GetButton(string name)
        {
            if (Buttons is null || Buttons.Count == 0)
            {
                throw new Exception($"You must run {nameof(Add)} first.");
            }

            return Buttons.FirstOrDefault(item => item.FeatureItem.Name == name)?.Button;
        }
    }
}
