using PanelOpenings.Openings;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelOpenings.Openings
{
    public class TaskListDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ObdelnikTemplateCZ { get; set; }
        public DataTemplate KruhTemplateCZ { get; set; }
        public DataTemplate ObdelnikTemplateEN { get; set; }
        public DataTemplate KruhTemplateEN { get; set; }
        /// <summary>
        /// JazykBool true picks the CZ templates and false the EN ones. The item must be an
        /// OpeningDataBase, since any other type throws on the cast. A shape other than these two
        /// returns null, so no template is chosen.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (Settings.Default.JazykBool)
            {
                case true:
                    if (((OpeningDataBase)item).Nazev == CustomOpeningType.Rectangular)
                        return ObdelnikTemplateCZ;
                    else if (((OpeningDataBase)item).Nazev == CustomOpeningType.Circle)
                        return KruhTemplateCZ;
                    else
                        return null;
                case false:
                    if (((OpeningDataBase)item).Nazev == CustomOpeningType.Rectangular)
                        return ObdelnikTemplateEN;
                    else if (((OpeningDataBase)item).Nazev == CustomOpeningType.Circle)
                        return KruhTemplateEN;
                    else
                        return null;
                // Never reached, since a bool has only the two values handled above.
                default:
                    return null;
            }
        }
    }
}
