using RevitTools.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using RevitTools.Helpers;
using RevitTools.Common;
using RevitTools.UI.Windows;
using RevitTools.Updaters;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Interaction logic for Filtr_UC.xaml
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public partial class Filtr_UC : UserControl
    {
        public Prostupy_Form parentForm;

        public ObservableCollection<MEPSystemFilter> mepSystems;
        public ObservableCollection<ElementMaterial> materials;
        public ObservableCollection<ElementMaterial> materialsSelected;

        /// <summary>
        /// Gates the filter handlers. It is false until the filter menu is shown or the materials
        /// list is expanded, so edits made while the menu is hidden do not refilter.
        /// </summary>
        bool isEventEnabled = false;
        bool isLeftMenuExpanded = false;
        bool isLeftMenuVisible = false;

        static Filtr_UC()
        {
            LicenseManager.Validate(typeof(Filtr_UC));
        }

        /// <summary>
        /// The control's DataContext is itself, but lvMaterialsAll gets the materials collection.
        /// This lets its ItemsSource="{Binding}" show that collection directly; cbMaterialy shows
        /// materialsSelected. The list starts disabled because isLeftMenuExpanded starts false.
        /// </summary>
        public Filtr_UC()
        {
            InitializeComponent();
            mepSystems = new ObservableCollection<MEPSystemFilter>();
            materials = new ObservableCollection<ElementMaterial>();
            materialsSelected = new ObservableCollection<ElementMaterial>();
            this.DataContext = this;

            this.lvMaterialsAll.DataContext = materials;
            this.cbMaterialy.ItemsSource = materialsSelected;
            this.lvMaterialsAll.IsEnabled = isLeftMenuExpanded;
        }
        public void initFiltr()
        {
        }

        public void applyFiltr()
        {

        }
        public void resetFiltr()
        {

        }

        public void Initialize()
        {
        }

        /// <summary>
        /// This toggle and the show toggle write the same isEventEnabled and
        /// lvMaterialsAll.IsEnabled, so whichever was clicked last decides. FindResource throws if
        /// a resource key is missing.
        /// </summary>
        private void btnExpandLeftMenu_Click(object sender, RoutedEventArgs e)
        {
            isLeftMenuExpanded = !isLeftMenuExpanded;

            if (isLeftMenuExpanded)
            {
                btnExpandLeftMenu.Content = FindResource("ContentBtnLeftMenuExpanded");
                lvMaterialsAll.IsEnabled = true;
                isEventEnabled = true;
            }
            else
            {
                btnExpandLeftMenu.Content = FindResource("ContentBtnLeftMenuUnExpanded");
                lvMaterialsAll.IsEnabled = false;
                isEventEnabled = false;
            }
        }
        private void btnShowLeftMenu_Click(object sender, RoutedEventArgs e)
        {
            isLeftMenuVisible = !isLeftMenuVisible;

            if (isLeftMenuVisible)
            {
                spLeftMenu.Visibility = Visibility.Visible;
                lvMaterialsAll.IsEnabled = true;
                btnShowLeftMenu.Content = FindResource("ContentBtnLeftMenuVisible");
                isEventEnabled = true;
            }
            else
            {
                spLeftMenu.Visibility = Visibility.Collapsed;
                lvMaterialsAll.IsEnabled = false;
                btnShowLeftMenu.Content = FindResource("ContentBtnLeftMenuHidden");
                isEventEnabled = false;
            }
        }
        /// <summary>
        /// parentForm and its parentUC must be set before the menu enables events, because they are
        /// dereferenced here.
        /// </summary>
        private void cbFilterMepSystem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!isEventEnabled)
                return;

            Filtr.FilterElements(parentForm.parentUC._openingsUC, parentForm.parentUC._panelsUC, parentForm.parentUC.isPanelsMode);
        }
        private void txtFilterRozmer_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isEventEnabled)
                return;

            Filtr.FilterElements(parentForm.parentUC._openingsUC, parentForm.parentUC._panelsUC, parentForm.parentUC.isPanelsMode);


        }

        #region lvAllMaterials
        /// <summary>
        /// Unlike the other handlers, this one always refilters, whatever isEventEnabled is.
        /// </summary>
        private void btnAddMaterial_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied first, because removing items from materials changes
            // SelectedItems while it would be enumerated.
            foreach (ElementMaterial m in this.lvMaterialsAll.SelectedItems.OfType<ElementMaterial>().ToList())
            {
                this.materials.Remove(m);
                this.materialsSelected.Add(m);
            }

            Filtr.FilterElements(parentForm.parentUC._openingsUC, parentForm.parentUC._panelsUC, parentForm.parentUC.isPanelsMode);
        }
        /// <summary>
        /// Removes the selected entries from materialsSelected, then rebuilds materials with one
        /// entry per distinct material name among the remaining selected elements.
        /// </summary>
        private void btnRemoveMaterial_Click(object sender, RoutedEventArgs e)
        {
            foreach (ElementMaterial em in this.cbMaterialy.SelectedItems.OfType<ElementMaterial>().ToList())
            {
                this.materialsSelected.Remove(em);
            }
            this.materials.Clear();
            // Distinct keeps each name once, even when several elements share a material.
            foreach (string m in this.materialsSelected.SelectMany(p => p.Param.MaterialsNames).Distinct().ToList<string>())
            {
                ElementMaterial material = new ElementMaterial()
                {
                    Material = m,
                    Count = this.materialsSelected.Where(p => p.Param.MaterialsNames.Contains(m)).Select(p => p.Count).ToList().StringSum()
                };
                this.materials.Add(material);
            }
            Filtr.FilterElements(parentForm.parentUC._openingsUC, parentForm.parentUC._panelsUC, parentForm.parentUC.isPanelsMode);
        }
        #endregion

        private void cmbKategorie_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cmbKategorieArch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
