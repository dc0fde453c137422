namespace RevitTools.PanelManage.ParameterManager
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Wraps a ComboBox whose items come from a sorted string list. When the All option was added
    /// before other values, it stays at index 0.
    /// </summary>
    public class GridViewComboBox
    {
        private string AllOption;
        private ComboBox ComboBox;
        private List<string> ItemsSource;

        public GridViewComboBox(ComboBox comboBox)
        {
            this.ComboBox = comboBox;
            this.ItemsSource = new List<string>();
            // Read once here; every later comparison with the All option uses this text.
            this.AllOption = GridViewMain.GetLocalization(user_interface.AllOption);
        }

        public void AddItem(string item)
        {
            if (!this.ItemsSource.Contains(item))
            {
                if (item == this.AllOption)
                {
                    this.ItemsSource.Add(item);
                }
                else
                {
                    this.ItemsSource.Add(item);
                    if (this.ItemsSource.Contains(this.AllOption))
                    {
                        // Sort, then move All back to the front. With All as "All", adding
                        // "Acceleration" to [All, Length] sorts to [Acceleration, All, Length] and
                        // ends as [All, Acceleration, Length].
                        this.ItemsSource.Sort();
                        this.ItemsSource.Remove(this.AllOption);
                        this.ItemsSource.Insert(0, this.AllOption);
                    }
                    else
                        this.ItemsSource.Sort();
                }

                this.ResetItemsSource();
                this.SetSelectedItem(item);
            }
        }

        public void RemoveItem(string item)
        {
            if (this.ItemsSource.Contains(item))
            {
                this.ItemsSource.Remove(item);
                this.ResetItemsSource();
                // Removing a value moves the selection back to All; removing All itself leaves
                // nothing selected.
                if (item != this.AllOption)
                    this.SetSelectedItem(this.AllOption);
                else
                    this.ComboBox.SelectedIndex = -1;
            }
        }

        public void ResetItemsSource()
        {
            // The list raises no change notifications, and assigning the same instance again does
            // not refresh, so the source is cleared first to make the ComboBox rebuild its items.
            this.ComboBox.ItemsSource = null;
            this.ComboBox.ItemsSource = this.ItemsSource;
        }

        public bool Contains(string value)
        {
            return this.ComboBox.Items.Cast<object>().Any(i => i.ToString() == value);
        }

        public void SetSelectedItem(string item)
        {
            this.ComboBox.SelectedItem = item;
        }

        /// <summary>
        /// No selection reads as the All option.
        /// </summary>
        public string GetSelectedItem()
        {
            if (this.ComboBox.SelectedItem != null)
                return this.ComboBox.SelectedItem.ToString();
            else
                return this.AllOption;
        }
    }
}
