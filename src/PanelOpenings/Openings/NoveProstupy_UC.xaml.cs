using Ixsato.Licence.ClientServices.REST;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using RevitTools.PanelOpenings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;
using License = Ixsato.Licence;

namespace RevitTools.PanelOpenings.Openings
{
    public partial class NoveProstupy_UC : UserControl
    {
        public Document document;
        /// <summary>
        /// The toolbar only raises these events; whoever owns the control subscribes and does the
        /// actual search, creation, import and other work.
        /// </summary>
        public event EventHandler onSearch;

        public event EventHandler onCreateAll;

        public event EventHandler onCreateRequestAll;

        public event EventHandler onImport;

        public event EventHandler onExport;

        public event EventHandler onMerge;

        public event EventHandler onUnMerge;

        public event EventHandler onValidate;

        private Dictionary<string, object> _items;
        private Dictionary<string, object> _selectedItems;

        /// <summary>
        /// Only the keys are shown in cmbKategorie; the values stay here and are returned through
        /// SelectedItems. Null clears the list.
        /// </summary>
        public Dictionary<string, object> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                if(_items is null)
                {
                    cmbKategorie.ItemsSource = null;
                }
                else
                {
                    cmbKategorie.ItemsSource = _items.Keys;
                }               
            }
        }

        /// <summary>
        /// Built afresh from the combo's current selection on every read, so callers get a
        /// snapshot. Setting it replaces the whole item set, as Items does, not the selection.
        /// </summary>
        public Dictionary<string, object> SelectedItems
        {
            get
            {
                _selectedItems = new Dictionary<string, object>();
                if (cmbKategorie.SelectedItem != null)
                {
                    // SelectedItem is read as a collection of keys; each one must be a key of
                    // _items.
                    foreach (string key in (System.Collections.IEnumerable)cmbKategorie.SelectedItem)
                    {
                        _selectedItems.Add(key, _items[key]);
                    }
                }
                return _selectedItems;
            }
            set
            {
                _items = value;
                cmbKategorie.ItemsSource = _items.Keys;
            }
        }

        public Categorie selectedCategory;

        
        public NoveProstupy_UC()
        {
            InitializeComponent();
        }

        private void btnSeach_Click(object sender, RoutedEventArgs e)
        {
            this.onSearch(this, new EventArgs());
        }

        /// <summary>
        /// Settings are saved only when the dialog raises onOK.
        /// </summary>
        private void btnSetFiles_Click(object sender, RoutedEventArgs e)
        {
            SetFiles_Form fileSet = new SetFiles_Form();
            fileSet.onOK += new EventHandler(F_onOK);
            fileSet.ShowDialog();
        }

        private void F_onOK(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        private void btnCreateAll_Click(object sender, RoutedEventArgs e)
        {
            this.onCreateAll(this, new EventArgs());
        }

        private void btnCreateRequestAll_Click(object sender, RoutedEventArgs e)
        {
            this.onCreateRequestAll(this, new EventArgs());
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            this.onExport(this, new EventArgs());
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            this.onImport(this, new EventArgs());
        }

        private void btnMerge_Click(object sender, RoutedEventArgs e)
        {
            this.onMerge(this, new EventArgs());
        }

        private void btnUnMerge_Click(object sender, RoutedEventArgs e)
        {
            this.onUnMerge(this, new EventArgs());
        }

        /// <summary>
        /// Opens the error list as a modal dialog; no event is raised.
        /// </summary>
        private void btnExportChyby_Click(object sender, RoutedEventArgs e)
        {
            ChybyForm SM = new ChybyForm();
            SM.ShowDialog();
        }

        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            this.onValidate(this, new EventArgs());
        }

        /// <summary>
        /// selectedCategory keeps its previous value unless the selection of cmbKategorie is a
        /// Categorie.
        /// </summary>
        private void cmbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbKategorie.SelectedItem is Categorie c)
            {
                selectedCategory = c;
            }
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// The request the new openings are for (null: none).
        /// </summary>
        public ProstupDetail pozadavek;

        public void setPozadavek(ProstupDetail pd)
        {
            pozadavek = pd;
        }

        /// <summary>
        /// Searches the crossings of one category.
        /// </summary>
        public void btnAdd_Click(Categorie category)
        {
            selectedCategory = category;
            cmbKategorie.SelectedItems.Clear();
            this.onSearch(this, new EventArgs());
        }

        /// <summary>
        /// Searches the crossings of the categories chosen in the combo box.
        /// </summary>
        public void searchComboBoxCategory()
        {
            this.onSearch(this, new EventArgs());
        }
    }
}
