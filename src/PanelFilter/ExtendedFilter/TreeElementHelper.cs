namespace RevitTools.PanelFilter.ExtendedFilter;

using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

/// <summary>
/// Builds the nodes of the filter tree: a node for each class of element, holding the elements
/// grouped by category, family and type.
/// </summary>
public class TreeElementHelper
{
    /// <summary>
    /// A copy of the node with its children, or null for no node.
    /// </summary>
    public TreeNode GetCloneNode(TreeNode node)
    {
        return (TreeNode)node?.Clone();
    }

    /// <summary>
    /// Adds the element under the class node of its type, creating that node when none is given,
    /// and returns the class node. Levels and spatial elements are tagged with their category's
    /// name, other classes with the class itself.
    /// </summary>
    public TreeNode GetNodeForType(Type type, Element element, Func<Element, string> label, TreeNode typeNode = null)
    {
        if (typeNode == null)
        {
            object userTag = type == typeof(Level) ? BuiltInCategory.OST_Levels.ToString()
                : type == typeof(SpatialElement) ? BuiltInCategory.OST_Rooms.ToString()
                : type;
            typeNode = new TreeNode(type.Name) { Tag = new ExtendedFilterNodeTag(ENodeCategory.Type, userTag) };
        }

        Element typeElement = (element as FamilyInstance)?.Symbol
            ?? element.Document?.GetElement(element.get_Parameter(BuiltInParameter.ELEM_TYPE_PARAM)?.AsElementId());
        string family = (typeElement as FamilySymbol)?.Family?.Name ?? (typeElement as ElementType)?.FamilyName;

        TreeNode node = typeNode;
        node = GetGroupNode(node, ENodeCategory.Category, element.Category?.Name);
        node = GetGroupNode(node, ENodeCategory.Family, family);
        node = GetGroupNode(node, ENodeCategory.ElementType, typeElement?.Name);
        node.Nodes.Add(new TreeNode(label(element)) { Tag = element.Id.IntegerValue });
        return typeNode;
    }

    /// <summary>
    /// The child of the node that groups by this name, made when missing. A blank name adds no
    /// level.
    /// </summary>
    private TreeNode GetGroupNode(TreeNode parent, ENodeCategory nodeCategory, string name)
    {
        if (string.IsNullOrEmpty(name))
            return parent;
        TreeNode node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n =>
            n.Tag is ExtendedFilterNodeTag tag && tag.nodeCategory == nodeCategory && n.Text == name);
        if (node == null)
        {
            node = new TreeNode(name) { Tag = new ExtendedFilterNodeTag(nodeCategory, name) };
            parent.Nodes.Add(node);
        }
        return node;
    }
}
