using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using A = Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.ClientServices.REST.Enums;
namespace RevitTools.PanelFilter.ExtendedFilter;

[System.ComponentModel.LicenseProvider(typeof(Licensing.ToolLicenseProvider))]
public partial class FilterForm : System.Windows.Forms.Form
{
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd); //This function call required to set focus back to Revit

    public UIApplication UIApplication { get; private set; }

    public UIDocument UIDocument { get; private set; }

    public Document Document { get; private set; }

    public Autodesk.Revit.DB.View ActiveView { get; private set; }

    private List<Category> categories;


    private List<TreeNode> selectedNodes;
    private List<Parameter> parametrs;
    private List<ElementId> selectElements;
    private List<ElementId> pID;

    private List<ExtendedFilterTreeElement> elementsMainCustom;
    private List<ExtendedFilterTreeElement> elementsProjectCustom;
    private List<ExtendedFilterTreeElement> elementsViewCustom;
    private List<ExtendedFilterTreeElement> elementsSelectionCustom;
    protected ArrayList m_treeTypeNodes;
    protected ArrayList m_types;
    private List<string> bannedCategoriesTypes;
    private List<int> bannedCatID;
    private List<int> pIDInteger;
    public int callsRecur = 0;
    private bool isAtLeastOneFinalNodeUnchecked;
    private UserAccess userAccess = new UserAccess();

    static FilterForm()
    {
        // Runs once, before the first use of the class. If LicenseManager.Validate throws, the
        // form cannot be created at all.
        System.ComponentModel.LicenseManager.Validate(typeof(FilterForm));
    }

    public FilterForm(UIApplication uiApplication)
    {
        // The document and active view are fixed here. Switching views in the host later does not
        // change what the View scope reads.
        InitializeComponent();
        UIApplication = uiApplication;
        UIDocument = UIApplication.ActiveUIDocument;
        Document = UIDocument.Document;
        ActiveView = Document.ActiveView;
    }

    #region Form events

    private void FilterForm_Shown(object sender, EventArgs e)
    {
        try
        {
            // Prepare runs on Shown, after the controls exist. Any exception is shown in a dialog
            // instead of leaving the event handler.
            Prepare();
        }
        catch (Exception ex)
        {
            TaskDialog taskDialog = new TaskDialog("Chyba formuláře");
            taskDialog.MainContent = ex.ToString();
            taskDialog.Show();
        }

    }

    private void Filter_Form_V4_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling keeps the form from entering help mode when the help button is pressed.
        e.Cancel = true;
    }

    #endregion


    #region Form events

    private void lbOrder_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        // ItemCheck fires before the clicked item changes state, so unchecking every other index
        // keeps at most one grouping level checked.
        for (int ix = 0; ix < lbOrder.Items.Count; ix++)
            if (e.Index != ix) lbOrder.SetItemChecked(ix, false);
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnUp_Click(object sender, EventArgs e)
    {
        // index is read before the list changes because Insert and RemoveAt shift positions.
        int index = lbOrder.SelectedIndex;

        if ((lbOrder.Items.Count > 1) && (lbOrder.SelectedIndex > 0))
        {
            lbOrder.Items.Insert(lbOrder.SelectedIndex - 1, lbOrder.SelectedItem);
            lbOrder.Items.RemoveAt(lbOrder.SelectedIndex);
            lbOrder.SelectedIndex = index - 1;
        }
    }

    private void btnDown_Click(object sender, EventArgs e)
    {
        int index = lbOrder.SelectedIndex;

        if ((lbOrder.Items.Count > 1) && (lbOrder.SelectedIndex < (lbOrder.Items.Count - 1)))
        {
            // The copy goes in after the next item, then the original is removed. Example: A,B,C
            // with A selected gives A,B,A,C, then B,A,C, with selection moved to index 1.
            lbOrder.Items.Insert(lbOrder.SelectedIndex + 2, lbOrder.SelectedItem);
            lbOrder.Items.RemoveAt(lbOrder.SelectedIndex);
            lbOrder.SelectedIndex = index + 1;
        }
    }

    private void rbtnProject_CheckedChanged(object sender, EventArgs e)
    {
        // CheckedChanged fires on the button losing the check as well as the one gaining it; only
        // the newly checked one rebuilds.
        if (rbtnProject.Checked)
        {
            ExtendedFilterSettingManager settingsM = new ExtendedFilterSettingManager(Document);
            settingsM.ReadSettings();
            // Without EditFilter the tree is not cleared, so FillTree keeps the existing nodes;
            // only the link is shown and parameter filtering is disabled.
            if (userAccess.CanUse(EFeatures.EditFilter))
            {
                rbtnProject.Checked = true;
                rbtnView.Checked = false;
                rbtnSelection.Checked = false;
                FilterTree.Nodes.Clear();
            }
            else
            {
                tbLink.Visible = true;
                btnFilterParameter.Enabled = false;
                rbtnView.Checked = false;
                rbtnSelection.Checked = false;
            }

            // The ViewModule setting chooses the element source; any value other than "TreeFilter"
            // uses ExtendedFilterViewFilter.
            if (settingsM.ViewModule == "TreeFilter")
                elementsProjectCustom = new TreeFilterViewFilter(Document, ActiveView).GetTEFromTreeView();
            else
                elementsProjectCustom = new ExtendedFilterViewFilter(Document, ActiveView).GetAllTreeElements();

            FillTree();


            GiveFocusToRevit();
        }
    }

    private void rbtnView_CheckedChanged(object sender, EventArgs e)
    {
        if (rbtnView.Checked)
        {
            ExtendedFilterSettingManager settingsM = new ExtendedFilterSettingManager(Document);
            settingsM.ReadSettings();

            if (userAccess.CanUse(EFeatures.EditFilter))
            {
                rbtnProject.Checked = false;
                rbtnView.Checked = true;
                rbtnSelection.Checked = false;
                FilterTree.Nodes.Clear();
            }
            else
            {
                tbLink.Visible = true;
                btnFilterParameter.Enabled = false;
                rbtnProject.Checked = false;
                rbtnSelection.Checked = false;
            }

            if (settingsM.ViewModule == "TreeFilter")
                elementsViewCustom = new TreeFilterViewFilter(Document, ActiveView).GetTEFromTreeView();
            else
                elementsViewCustom = new ExtendedFilterViewFilter(Document, ActiveView).GetAllTreeElements();


            FillTree();


            GiveFocusToRevit();
        }
    }

    private void rbtnSelection_CheckedChanged(object sender, EventArgs e)
    {
        if (rbtnSelection.Checked)
        {
            // This scope clears the tree without an access check. GetAllTreeElements(false) reads
            // the selected elements.
            FilterTree.Nodes.Clear();

            elementsSelectionCustom = new ExtendedFilterViewFilter(Document, ActiveView, UIDocument.Selection.GetElementIds()).GetAllTreeElements(false);

            FillTree();

            GiveFocusToRevit();
        }
    }

    private void btnFilter_Click(object sender, EventArgs e)
    {
        selectElements = new List<ElementId>();
        // Walks the tree depth-first with an explicit stack instead of recursion. Only nodes whose
        // Tag is an int are elements; grouping nodes carry ExtendedFilterNodeTag and are skipped.
        // The IDs come out in stack order, not in tree order.
        Stack<TreeNode> stack = new Stack<TreeNode>(FilterTree.Nodes.Cast<TreeNode>());
        while (stack.Count > 0)
        {
            TreeNode node = stack.Pop();
            if (node.Checked && node.Tag is int id)
                selectElements.Add(new ElementId(id));
            foreach (TreeNode childNode in node.Nodes)
                stack.Push(childNode);
        }

        // The checked element IDs replace the host's current selection. With nothing checked, the
        // list is empty and the host is left with no selection.
        UIDocument.Selection.SetElementIds(selectElements);
        GiveFocusToRevit();
    }

    private void btnShowParam_Click(object sender, EventArgs e)
    {
        SetParameter();
    }

    private void btnFilterParameter_Click(object sender, EventArgs e)
    {
        // Runs the same tree-based selection as btnFilter, then keeps the elements that meet every
        // rule whose row is checked as used.
        btnFilter_Click(sender, e);
        List<DataGridViewRow> rules = dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[Pouzit.Index].Value is true).ToList();
        if (rules.Count == 0)
            return;
        ExtendedFilterWorker worker = new ExtendedFilterWorker(Document);
        selectElements = selectElements.Where(id => rules.All(r => worker.MatchesRule(
            Document.GetElement(id)?.LookupParameter((string)r.Cells[Nazev.Index].Value),
            r.Cells[Operator.Index].Value as string, r.Cells[Hodnota.Index].Value as string))).ToList();
        UIDocument.Selection.SetElementIds(selectElements);
    }

    private void dataGridView1_Sorted(object sender, EventArgs e)
    {
        // Sorting can leave a highlighted row, so the grid selection is cleared after each sort.
        dataGridView1.ClearSelection();
    }

    private void tw_AfterCheck(object sender, TreeViewEventArgs e)
    {
        // Action is Unknown when Checked is set from code, including by SetChecked below.
        // Returning here stops each child's change from cascading again through its own subtree.
        if (e.Action == TreeViewAction.Unknown)
            return;
        SetChecked(e.Node.Nodes, e.Node.Checked);
    }


    #endregion

    #region Helper functions
    /// <summary>
    /// Switches to Revit window
    /// </summary>
    public void GiveFocusToRevit()
    {
        // Uses the main window of the current process, which is the host application, because the
        // form runs inside it; SetForegroundWindow may be refused if this process is not the
        // foreground one.
        using (System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess())
        {
            IntPtr intPtrHwndRevit = proc.MainWindowHandle;
            SetForegroundWindow(intPtrHwndRevit);
        }
    }

    public void Prepare()
    {
        ExtendedFilterSettingManager settingsM = new ExtendedFilterSettingManager(Document);
        settingsM.ReadSettings();
        rbtnProject.Focus();
        // All three buttons are reset first, so the later true assignment always changes state and
        // raises CheckedChanged, which fills the tree. A StartingPosition other than "view",
        // "selection" or "project" leaves none checked, and the tree stays empty.
        if (settingsM.StartingPosition != "none")
        {
            rbtnProject.Checked = false;
            rbtnView.Checked = false;
            rbtnSelection.Checked = false;
            if (settingsM.StartingPosition == "view")
            {
                rbtnView.Checked = true;
            }
            else if (settingsM.StartingPosition == "selection")
            {
                rbtnSelection.Checked = true;
            }
            else if (settingsM.StartingPosition == "project")
                rbtnProject.Checked = true;
        }
        else
            rbtnProject.Checked = true;

        cbGroupLevel1.Checked = settingsM.DefaultGroupBy;
    }

    /// <summary>
    /// Checks the node itself and then its direct children only, not deeper levels. Only int Tags
    /// can match an element ID.
    /// </summary>
    public bool ExistInMainNode(TreeNode node, Element el)
    {
        if (node.Tag == null)
        {
            return false;
        }
        if (node.Tag.GetType() == typeof(int) && (int)node.Tag == ((Element)el).Id.IntegerValue)
        {
            return true;
        }

        foreach (TreeNode childrenNode in node.Nodes)
        {
            if (!string.IsNullOrEmpty(childrenNode.ToolTipText))
            {
                if (childrenNode.Tag == null)
                {
                    ((TreeNode)childrenNode.Parent).Nodes.Remove(childrenNode);
                    break;
                }
                if (childrenNode.Tag.GetType() == typeof(int) && (int)childrenNode.Tag == ((Element)el).Id.IntegerValue)
                {
                    return true;
                }
            }
        }


        return false;
    }

    public void FillTree()
    {
        // get category trees
        m_treeTypeNodes = new ArrayList();
        string preview = "";
        ExtendedFilterSettingManager settingsM = new ExtendedFilterSettingManager(Document);
        settingsM.ReadSettings();

        // With no PanelModule stored, the user is asked to pick one. Answering No shows the
        // default module name and returns with the tree unbuilt.
        if (settingsM.PanelModule == null)
        {

            TaskDialog taskDialog = new TaskDialog(Localization.filter_retezec);
            taskDialog.MainContent = Localization.filter_zobrazitvyberq;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
            TaskDialogResult taskDialogResult = taskDialog.Show();
            if (taskDialogResult == TaskDialogResult.Yes)
            {
                using (ExtendedFilterSelector moduleSelector1 = new ExtendedFilterSelector(Document))
                {
                    preview = moduleSelector1.GetSelectedModuleName();
                }
            }
            else
            {
                TaskDialog defaultModuleDialog = new TaskDialog(Localization.filter_retezec);
                defaultModuleDialog.MainContent = Localization.filter_msg2 + "\r\n" + ModuleSelector.panelModuleNameByDefault;
                defaultModuleDialog.Show();
                return;
            }
        }
        else
        {
            preview = settingsM.PanelModule;
        }

        if (!string.IsNullOrEmpty(preview))
        {
            // is format preview correct?
            ExtendedFilterWorker worker = new ExtendedFilterWorker(Document);
            List<TreeNode> previewNodeList = worker.PrepareTempNodesFromString(preview);
            // A module string whose template nodes fail the format check stops the build before
            // any node is added.
            if (worker.CheckFormatPreviewNode(previewNodeList) == false)
            {
                TaskDialog formatErrorDialog = new TaskDialog(Localization.filter_retezec);
                formatErrorDialog.MainContent = Localization.filter_msg3;
                formatErrorDialog.Show();
                return;
            }
        }
        else
        {
            TaskDialog defaultModuleDialog = new TaskDialog(Localization.filter_retezec);
            defaultModuleDialog.MainContent = Localization.filter_msg2 + "\r\n" + ModuleSelector.panelModuleNameByDefault;
            defaultModuleDialog.Show();
            return;
        }

        string varientString = preview;

        // The tree is built only when it is empty, so each scope handler must clear FilterTree
        // first. A handler that skips the clear leaves the previous scope's nodes in place.
        if (FilterTree.Nodes.Count == 0)
        {
            TreeElementHelper teH = new TreeElementHelper();

            //naplneni temp nodes podle stringu nFormatPreview, vcetne vsech moznych
            ExtendedFilterWorker nodeCreator = new ExtendedFilterWorker(Document);
            List<TreeNode> tempNodeList = nodeCreator.PrepareTempNodesFromString(varientString);



            TreeNode tobeNode = new TreeNode();
            foreach (TreeNode tmpNode in tempNodeList)
            {
                tobeNode = teH.GetCloneNode(tmpNode);
                if (tobeNode != null && tobeNode.Text != "")
                {
                    FilterTree.Nodes.Add(tobeNode);
                }
            }


            // m_treeTypeNodes lists the per-type nodes already created, so elements of a known
            // type are merged into that node instead of getting a new one.
            m_treeTypeNodes.Clear();
            TreeNode subNode = null;
            if (FilterTree.Nodes.Count > 0)
            {
                // Type nodes are always attached under the first root node.
                subNode = FilterTree.Nodes[0];
            }
            Type type = null;
            ElementId elementId = null;
            TreeNode matchingTreeNode;
            // "allFilterList" builds only the root nodes, with no element nodes.
            if (varientString != "allFilterList")
            {
                if (rbtnProject.Checked == true)
                {
                    foreach (ExtendedFilterTreeElement te in elementsProjectCustom)
                    {
                        if (te.ElementType != null)
                        {
                            // Elements that carry an ElementType are grouped by that class.
                            type = te.ElementType;
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }
                        }
                        else
                        {
                            ExtendedFilterDocumentReader adfr = new ExtendedFilterDocumentReader(Document);

                            ElementId elId = te.ID;
                            // Otherwise the element is read from the document. IDs that no longer
                            // resolve are skipped.
                            Element el = adfr.GetElement(elId);
                            if (el == null)
                            {
                                continue;
                            }
                            type = el.GetType();
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }

                        }

                    }
                }
                else if (rbtnView.Checked == true)
                {
                    foreach (ExtendedFilterTreeElement te in elementsViewCustom)
                    {
                        if (te.ElementType != null)
                        {
                            type = te.ElementType;
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }
                        }
                        else
                        {
                            ExtendedFilterDocumentReader adfr = new ExtendedFilterDocumentReader(Document);
                            ElementId elId = te.ID;
                            Element el = adfr.GetElement(elId);
                            if (el == null)
                            {
                                continue;
                            }
                            type = el.GetType();
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }

                        }

                    }
                }
                else if (rbtnSelection.Checked == true)
                {
                    foreach (ExtendedFilterTreeElement te in elementsSelectionCustom)
                    {
                        if (te.ElementType != null)
                        {
                            type = te.ElementType;
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }
                        }
                        else
                        {
                            ExtendedFilterDocumentReader adfr = new ExtendedFilterDocumentReader(Document);
                            ElementId elId = te.ID;
                            Element el = adfr.GetElement(elId);
                            if (el == null)
                            {
                                continue;
                            }
                            type = el.GetType();
                            elementId = te.ID;
                            matchingTreeNode = GetExistingNodeForType(type);

                            if (matchingTreeNode == null)
                            {
                                TreeNode treeNode = GetNodeForType(type, te);
                                subNode.Nodes.Add(treeNode);
                                m_treeTypeNodes.Add(treeNode);
                            }
                            else
                            {
                                GetNodeForType(type, te, matchingTreeNode);
                            }

                        }

                    }
                }
            }

            lbOrder.Items.Clear();
            // The grouping list mirrors the root node texts, so reordering works on the same names
            // the tree shows.
            lbOrder.Items.AddRange(FilterTree.Nodes.Cast<TreeNode>().Select(t => t.Text).ToArray());

            // The parameter grid lists the parameters of the scope's elements.
            parametrs = new ExtendedFilterWorker(Document).GetParameters(
                rbtnProject.Checked ? elementsProjectCustom : rbtnView.Checked ? elementsViewCustom : elementsSelectionCustom);
            SetParameter();
        }

        // Expects at least one root node. m_types is a snapshot of the first root's children and
        // is not updated when the tree changes later.
        m_types = new ArrayList(FilterTree.Nodes[0].Nodes);
    }

    public void GetNodesForPosition(int pozice, TreeNode node)
    {
        // Moves each ancestor to the front of its own parent's children, climbing pozice levels.
        // It stops at the top level, at a parent already first among its siblings, or at a
        // Root-tagged parent. Example: pozice 2 moves the parent and then the grandparent to index
        // 0.
        if (node.Parent == null)
            return;
        if (node.Parent.Index == 0)
            return;
        if (node.Parent.Tag != null && ((ExtendedFilterNodeTag)node.Parent.Tag).nodeCategory == ENodeCategory.Root)
            return;
        if (pozice == 0)
        {
            return;
        }
        TreeNode parentNode = (TreeNode)node.Parent;
        TreeNode grandParentNode = (TreeNode)parentNode.Parent;
        grandParentNode.Nodes.Remove(parentNode);
        grandParentNode.Nodes.Insert(0, parentNode);
        pozice = pozice - 1;
        GetNodesForPosition(pozice, grandParentNode);

    }


    public static string GetElementLabel(Element elem)
    {
        try
        {
            if (elem == null)
                return "<Null element>";
            // Named elements are labelled as Category "Name". A FamilySymbol outside the Lines
            // category falls through to its family name instead. GetHashCode on the enum yields
            // its underlying integer.
            if (!string.IsNullOrEmpty(elem.Name) && !(elem is FamilySymbol && elem.Category.Id.IntegerValue != BuiltInCategory.OST_Lines.GetHashCode()))
            {
                if (elem.Category != null && elem.Category.Name != "")
                    return elem.Category.Name + " \"" + elem.Name + "\"";
                else
                    return "\"" + elem.Name + "\"";
            }
            FamilySymbol familySymbol = elem as FamilySymbol;
            if (familySymbol != null)
                return familySymbol.Family == null || string.IsNullOrEmpty(familySymbol.Family.Name) ? "<Empty family name>" : "\"" + familySymbol.Family.Name + "\"";
            // For other unnamed elements, the type name is tried through SYMBOL_ID_PARAM, then
            // ELEM_TYPE_PARAM. Failing both, the CLR type name is used.
            Parameter parameter = elem.get_Parameter(BuiltInParameter.SYMBOL_ID_PARAM);
            if (parameter == null)
                parameter = elem.get_Parameter(BuiltInParameter.ELEM_TYPE_PARAM);
            return parameter != null && parameter.HasValue ? elem.Document.GetElement(parameter.AsElementId()).Name : elem.GetType().ToString();
        }
        catch (Exception ex)
        {
            // Any failure while building the label falls back to the element ID text.
            return elem.Id.ToString();
        }
    }

    private ExtendedFilterTreeElement GetTreeElementFromElement(Element el)
    {
        // Searches only the list for the checked scope. It returns null when that list is not
        // built yet or holds no entry with the element's ID.
        switch (rbtnProject.Checked)
        {
            case true:
                if (elementsProjectCustom != null)
                    foreach (ExtendedFilterTreeElement te in elementsProjectCustom)
                    {
                        if (te.ID == el.Id)
                        {
                            return te;
                        }
                    }
                break;
            case false:
                if (rbtnView.Checked == true)
                {
                    if (elementsViewCustom != null)
                        foreach (ExtendedFilterTreeElement te in elementsViewCustom)
                        {
                            if (te.ID == el.Id)
                            {
                                return te;
                            }
                        }
                }
                else
                {
                    if (elementsSelectionCustom != null)
                        foreach (ExtendedFilterTreeElement te in elementsSelectionCustom)
                        {
                            if (te.ID == el.Id)
                            {
                                return te;
                            }
                        }
                }
                break;
        }
        return null;
    }

    /// <summary>
    /// A new class node holding the element, or the given class node with the element added.
    /// Elements listed by id alone are read from the document.
    /// </summary>
    private TreeNode GetNodeForType(Type type, ExtendedFilterTreeElement te, TreeNode typeNode = null)
    {
        return new TreeElementHelper().GetNodeForType(type, te.Element ?? Document.GetElement(te.ID), GetElementLabel, typeNode);
    }

    private System.Windows.Forms.TreeNode GetExistingNodeForType(Type objType)
    {
        // Levels and spatial elements are matched by the category name stored in userTag; other
        // classes by the Type stored there. The first match wins.
        if (objType == typeof(Level))
        {
            List<System.Windows.Forms.TreeNode> nodesByCategory;
            nodesByCategory = m_treeTypeNodes.Cast<System.Windows.Forms.TreeNode>().Where(p =>
                                                                       ((ExtendedFilterNodeTag)p.Tag).userTag as string == BuiltInCategory.OST_Levels.ToString()).ToList();
            if (nodesByCategory.Count > 0)
            {
                return nodesByCategory[0];
            }
        }
        else if (objType == typeof(SpatialElement))
        {
            List<System.Windows.Forms.TreeNode> nodesByCategory;
            nodesByCategory = m_treeTypeNodes.Cast<System.Windows.Forms.TreeNode>().Where(p =>
                                                                       ((ExtendedFilterNodeTag)p.Tag).userTag as string == BuiltInCategory.OST_Rooms.ToString()).ToList();
            if (nodesByCategory.Count > 0)
            {
                return nodesByCategory[0];
            }
        }
        else
        {
            List<System.Windows.Forms.TreeNode> nodesByType;
            nodesByType = m_treeTypeNodes.Cast<System.Windows.Forms.TreeNode>().Where(p =>
                                                        ((ExtendedFilterNodeTag)p.Tag).userTag as Type == objType).ToList();
            if (nodesByType.Count > 0)
            {
                return nodesByType[0];
            }
        }
        return null;
    }

    private TreeNode GetExistingNodeForLevel(int levelID, Type objType)
    {
        List<System.Windows.Forms.TreeNode> nodesByLevel;
        nodesByLevel = m_treeTypeNodes.Cast<System.Windows.Forms.TreeNode>().Where(p =>
                                                        ((int)((ExtendedFilterNodeTag)p.Parent.Tag).userTag == levelID) &&
                                                        GetExistingNodeForType(objType).Text == p.Text).ToList();

        if (nodesByLevel.Count > 0)
        {
            return nodesByLevel[0];
        }
        return null;
    }

    /// <summary>
    /// Children are handled before their parent. Category nodes are unchecked; any other unchecked
    /// node sets isAtLeastOneFinalNodeUnchecked.
    /// </summary>
    private void GetNodeRecursive(TreeNode treeNode)
    {
        if (treeNode.Nodes.Count > 0)
        {
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                GetNodeRecursive(childNode);
            }
        }
        if (((ExtendedFilterNodeTag)treeNode.Tag).nodeCategory != ENodeCategory.Category)
        {
            if (isAtLeastOneFinalNodeUnchecked == false && treeNode.Checked == false)
                isAtLeastOneFinalNodeUnchecked = true;
            return;
        }
        treeNode.Checked = false;
    }

    private void CallNodesSelector(bool par)
    {

    }

    private void GetNodeRecursivePar(TreeNode treeNode)
    {
        if (treeNode.Nodes.Count > 0)
        {
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                GetNodeRecursive(childNode);
            }
        }
        if (((ExtendedFilterNodeTag)treeNode.Tag).nodeCategory != ENodeCategory.Category)
        {
            if (isAtLeastOneFinalNodeUnchecked == false && treeNode.Checked == false)
                isAtLeastOneFinalNodeUnchecked = true;
            return;
        }
        treeNode.Checked = false;
    }

    private void SetParameter()
    {
        // The grid is rebuilt from parametrs each time. A null list leaves it empty.
        dataGridView1.Rows.Clear();
        if (parametrs == null)
            return;
        foreach (Parameter parametr in parametrs)
        {
            int rowIndex = dataGridView1.Rows.Add();
            DataGridViewRow row = dataGridView1.Rows[rowIndex];
            // Each condition row starts unused. The parameter ID and storage type go into hidden
            // columns for later lookup.
            row.Cells[Pouzit.Index].Value = false;
            row.Cells[Nazev.Index].Value = parametr.Definition.Name;
            row.Cells[storageType.Index].Value = parametr.StorageType.ToString();
            row.Cells[parID.Index].Value = parametr.Id.IntegerValue;
            DataGridViewComboBoxCell operatorCell = (DataGridViewComboBoxCell)row.Cells[Operator.Index];
            // The operators offered depend on the storage type. A storage type not listed in
            // GetOperator gets an empty operator list.
            operatorCell.DataSource = GetOperator(parametr.StorageType.ToString());
            operatorCell.ValueMember = "Value";
            operatorCell.DisplayMember = "Display";
        }
    }


    public string GetHumanUnit(ForgeTypeId unit)
    {
        // A null unit is shown as "N/A" instead of being passed to LabelUtils.
        if (unit == null)
            return "N/A";
        return LabelUtils.GetLabelForUnit(unit);
    }

    private DataTable GetOperator(string storageType)
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add("Value", typeof(string));
        dataTable.Columns.Add("Display", typeof(string));
        switch (storageType)
        {
            case "Double":
                dataTable.Rows.Add("=", Localization.FiltrRovno);
                dataTable.Rows.Add("<>", Localization.FiltrNerovno);
                dataTable.Rows.Add(">", Localization.FiltrVetsiNez);
                dataTable.Rows.Add("<", Localization.FiltrMensiNez);
                dataTable.Rows.Add(">=", Localization.FiltrVetsiRovno);
                dataTable.Rows.Add("<=", Localization.FiltrMensiRovno);
                break;
            case "Integer":
                dataTable.Rows.Add("=", Localization.FiltrRovno);
                dataTable.Rows.Add("<>", Localization.FiltrNerovno);
                dataTable.Rows.Add(">", Localization.FiltrVetsiNez);
                dataTable.Rows.Add("<", Localization.FiltrMensiNez);
                dataTable.Rows.Add(">=", Localization.FiltrVetsiRovno);
                dataTable.Rows.Add("<=", Localization.FiltrMensiRovno);
                break;
            case "String":
                dataTable.Rows.Add("=", Localization.FiltrRovno);
                dataTable.Rows.Add("BeginsWith", Localization.FiltrZacinaS);
                dataTable.Rows.Add("EndsWith", Localization.FiltrKonciS);
                dataTable.Rows.Add("Contains", Localization.FiltrObsahuje);
                break;
            case "ElementId":
                dataTable.Rows.Add("=", Localization.FiltrRovno);
                dataTable.Rows.Add("<>", Localization.FiltrNerovno);
                break;
        }
        return dataTable;
    }



    private void SetChecked(TreeNodeCollection nodes, bool action)
    {
        if (nodes.Count > 0)
        {
            foreach (TreeNode childNode in nodes)
            {
                // State image 2 marks checked and 1 unchecked. Children are updated recursively to
                // the same state as the parent.
                childNode.StateImageIndex = action == true ? 2 : 1;
                childNode.Checked = action;
                SetChecked(childNode.Nodes, action);
            }
        }
    }

    private void tbLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Specify that the link was visited.
        ((LinkLabel)sender).LinkVisited = true;
        // Navigate to a URL.
        System.Diagnostics.Process.Start(e.Link.LinkData as string);
    }


    #endregion

}
