using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelViews.ViewDuplicate
{
    /// <summary>
    /// One row of the view list: the view, its name and whether it is checked for duplication.
    /// </summary>
    public class ViewContainer : DataContext
    {
        bool _check = true;

        public View View { get; }
        public string Name => View.Name;
        public bool Check
        {
            get { return _check; }
            set { _check = value; NotifyPropertyChanged(); }
        }

        public ViewContainer(View view)
        {
            View = view;
        }

        /// <summary>
        /// The views of the document that can be duplicated: no templates, browsers or sheets.
        /// </summary>
        public static List<ViewContainer> GetAnalyticViews(Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>()
                .Where(v => !v.IsTemplate && v.CanViewBeDuplicated(ViewDuplicateOption.Duplicate))
                .Select(v => new ViewContainer(v)).ToList();
        }
    }

    public class ViewCollection : ObservableCollection<ViewContainer> { }

    /// <summary>
    /// The document the views are read from: the active one.
    /// </summary>
    public class Link
    {
        public Document Doc { get; set; } = Service.Document;
    }

    public static class Tools
    {
        public static Document Doc => Service.Document;

        /// <summary>
        /// Duplicates each view copyCount times with the option, in one transaction; views that can't be
        /// duplicated with it are skipped. With a prefix or suffix the copies are named prefix + view
        /// name + suffix (and the copy's number when there are several), otherwise Revit names them.
        /// A prefix or suffix holding a prohibited character duplicates nothing.
        /// </summary>
        public static List<View> DuplicateViews(Document document, IEnumerable<View> views, ViewDuplicateOption option, int copyCount, string prefix, string sufix)
        {
            List<View> copies = new List<View>();
            if ((prefix + sufix).IndexOfAny(Dataset.ProhibitedChars) >= 0)
            {
                TaskDialog.Show(Localization.ToolTitle, Localization.ProhibitedCharError);
                return copies;
            }
            using (var t = new Transaction(document, Localization.ToolTitle))
            {
                t.Start();
                foreach (View view in views.Where(v => v.CanViewBeDuplicated(option)))
                {
                    for (int i = 1; i <= copyCount; i++)
                    {
                        View copy = document.GetElement(view.Duplicate(option)) as View;
                        if (!string.IsNullOrEmpty(prefix + sufix))
                            copy.Name = prefix + view.Name + sufix + (copyCount > 1 ? " " + i : "");
                        copies.Add(copy);
                    }
                }
                t.Commit();
            }
            return copies;
        }
    }
}
