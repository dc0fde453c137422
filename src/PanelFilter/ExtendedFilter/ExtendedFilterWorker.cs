namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

/// <summary>
/// Builds the root nodes of the filter tree from a module string (the root names separated by
/// ';'), and matches elements against the parameter rules of the form's grid.
/// </summary>
public class ExtendedFilterWorker
{
    private readonly Document document;

    public ExtendedFilterWorker(Document document)
    {
        this.document = document;
    }

    /// <summary>
    /// One root node for each part of the string, blank parts included (as nodes with no text).
    /// </summary>
    public List<TreeNode> PrepareTempNodesFromString(string preview)
    {
        return preview.Split(';')
            .Select(name => new TreeNode(name.Trim()) { Tag = new ExtendedFilterNodeTag(ENodeCategory.Root, name.Trim()) })
            .ToList();
    }

    /// <summary>
    /// A format is correct when it names at least one root and no root twice.
    /// </summary>
    public bool CheckFormatPreviewNode(List<TreeNode> previewNodes)
    {
        List<string> names = previewNodes.Select(n => n.Text).Where(t => t != "").ToList();
        return names.Count > 0 && names.Distinct().Count() == names.Count;
    }

    /// <summary>
    /// The parameters the elements carry, one for each name, in name order.
    /// </summary>
    public List<Parameter> GetParameters(List<ExtendedFilterTreeElement> elements)
    {
        return elements.Select(te => te.Element ?? document.GetElement(te.ID)).Where(e => e != null)
            .SelectMany(e => e.Parameters.Cast<Parameter>())
            .GroupBy(p => p.Definition.Name).Select(g => g.First())
            .OrderBy(p => p.Definition.Name).ToList();
    }

    /// <summary>
    /// Whether the parameter meets the rule "parameter operator value". Numbers are compared as
    /// the parameter shows them (its value string), element ids by the name of the element they
    /// point to. A missing parameter or a value that is no number meets no rule.
    /// </summary>
    public bool MatchesRule(Parameter parameter, string op, string value)
    {
        if (parameter == null || op == null)
            return false;
        value = value ?? "";
        switch (parameter.StorageType)
        {
            case StorageType.String:
                string text = parameter.AsString() ?? "";
                switch (op)
                {
                    case "=": return text == value;
                    case "BeginsWith": return text.StartsWith(value);
                    case "EndsWith": return text.EndsWith(value);
                    case "Contains": return text.Contains(value);
                }
                return false;
            case StorageType.ElementId:
                bool equal = parameter.AsValueString() == value;
                return op == "=" ? equal : op == "<>" && !equal;
            case StorageType.Integer:
            case StorageType.Double:
                string shown = parameter.StorageType == StorageType.Integer
                    ? parameter.AsInteger().ToString(CultureInfo.CurrentCulture)
                    : (parameter.AsValueString() ?? "").Split(' ')[0];
                if (!double.TryParse(shown, NumberStyles.Float, CultureInfo.CurrentCulture, out double actual)
                    || !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double wanted))
                    return false;
                switch (op)
                {
                    case "=": return actual == wanted;
                    case "<>": return actual != wanted;
                    case ">": return actual > wanted;
                    case "<": return actual < wanted;
                    case ">=": return actual >= wanted;
                    case "<=": return actual <= wanted;
                }
                return false;
        }
        return false;
    }
}
