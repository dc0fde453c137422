namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

/// <summary>
/// Builds the root nodes of the filter tree from a module string: the root names separated by ';'.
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
}
