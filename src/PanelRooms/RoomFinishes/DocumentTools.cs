using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// What a parameter pick returns: the chosen parameter's item, or null when nothing was chosen.
    /// </summary>
    public class SelectionResult
    {
        public Item Data;
    }

    /// <summary>
    /// Collecting elements, picking an element and one of its parameters, and the items the parameter
    /// boxes list.
    /// </summary>
    public static class DocumentTools
    {
        /// <summary>
        /// The picked element, or null when the pick is cancelled.
        /// </summary>
        public static Element pSelectElement(UIDocument uiDocument)
        {
            try
            {
                var reference = uiDocument.Selection.PickObject(ObjectType.Element);
                return uiDocument.Document.GetElement(reference.ElementId);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return null;
            }
        }

        /// <summary>
        /// Lets the user choose one of the parameters in a list; the select entry itself is not listed.
        /// </summary>
        public static SelectionResult pSelectParameter(DebugLog debug, int selectItemName, ParameterSet parameters)
        {
            var items = GetParameterItems(parameters.Cast<Parameter>()).Where(p => p.ParameterName != selectItemName).ToList();
            var form = new ParameterSelectForm(items);
            var result = new SelectionResult();
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                result.Data = form.SelectedItem;
            debug.AddLog("Parameter selected: " + (result.Data?.Name ?? "none"));
            return result;
        }

        public static List<Element> GetElementsOfTypeInDocument(Document document, System.Type type, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).OfCategory(category).WhereElementIsNotElementType()
                .Where(e => type.IsInstanceOfType(e)).ToList();
        }

        public static List<Element> GetElementsInView(View view, BuiltInCategory category)
        {
            return new FilteredElementCollector(view.Document, view.Id).OfCategory(category).WhereElementIsNotElementType().ToList();
        }

        /// <summary>
        /// The parameters that every element has, by parameter id, with the first element's values.
        /// </summary>
        public static List<Item> GetCommonParameters(List<Element> elements, MemoryCube memory)
        {
            if (elements.Count == 0)
                return new List<Item>();

            var common = elements.Skip(1).Aggregate(elements[0].Parameters.Cast<Parameter>().ToList(),
                (list, element) => list.Where(p => element.Parameters.Cast<Parameter>().Any(q => q.Id == p.Id)).ToList());
            return GetParameterItems(common).OrderBy(p => p.Name).ToList();
        }

        /// <summary>
        /// One item per parameter id of the elements. Instance parameters are read by their name,
        /// type parameters through their built-in parameter.
        /// </summary>
        public static List<Item> GetParameterItems(IEnumerable<Element> elements)
        {
            return elements.SelectMany(e => GetParameterItems(e.Parameters.Cast<Parameter>()))
                .GroupBy(p => p.ParameterName).Select(g => g.First()).ToList();
        }

        static List<Item> GetParameterItems(IEnumerable<Parameter> parameters)
        {
            return parameters.Select(p => (Item)new ParameterItem(p.Definition.Name,
                    (p.Definition as InternalDefinition)?.BuiltInParameter ?? BuiltInParameter.INVALID, !(p.Element is ElementType))
                { Name = p.Definition.Name, Type = p.StorageType, ParameterName = p.Id.IntegerValue }).ToList();
        }
    }

    /// <summary>
    /// A list of parameters to choose one from.
    /// </summary>
    public class ParameterSelectForm : System.Windows.Forms.Form
    {
        readonly System.Windows.Forms.ListBox List = new System.Windows.Forms.ListBox { Dock = System.Windows.Forms.DockStyle.Fill };

        public Item SelectedItem => List.SelectedItem as Item;

        public ParameterSelectForm(List<Item> items)
        {
            Text = "Select from view";
            List.DisplayMember = nameof(Item.Name);
            List.Items.AddRange(items.ToArray());
            var ok = new System.Windows.Forms.Button { Text = "OK", Dock = System.Windows.Forms.DockStyle.Bottom, DialogResult = System.Windows.Forms.DialogResult.OK };
            Controls.Add(List);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
