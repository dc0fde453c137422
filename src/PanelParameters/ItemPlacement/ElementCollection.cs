using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Creating the collection leaves its members' groups alone; AskUngroup asks and then ungroups.
    /// </summary>
    public class ElementCollection : List<ElementId>
    {
        public ElementCollection(List<ElementId> elements)
        {
            this.AddRange(elements);
        }

        private void UngroupElements()
        {
            UIDocument uiDoc = AddInApplication.UIDocument;

            foreach (ElementId id in this)
            {
                Element element = uiDoc.Document.GetElement(id);
                // One transaction per element. A later element whose group was already dissolved
                // has GroupId -1 and is skipped.
                using (Transaction trans = new Transaction(uiDoc.Document, "Ungroup Elements"))
                {
                    trans.Start();
                    Ungroup(element);
                    trans.Commit();
                }
            }
        }

        private void Ungroup(Element element)
        {
            if (!IsInGroup(element))
                return;
            Group group = element.Document.GetElement(element.GroupId) as Group;
            // Dissolves the whole group, so every member leaves it, not just this element.
            group.UngroupMembers();
        }

        public bool AnyGroupElement()
        {
            return this.Any(item => IsInGroup(AddInApplication.UIDocument.Document.GetElement(item)));
        }

        public bool IsInGroup(Element element)
        {
            return element.GroupId.IntegerValue != -1;
        }

        public void AskUngroup()
        {
            bool anyGroupElement = AnyGroupElement();
            if (anyGroupElement)
            {
                using (MessageBoxWindow dialog = new MessageBoxWindow("Ungroup", "The selected instances are group members...", "Do you agree to ungroup the selected elements?",MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    if (dialog.ShowDialog() == true)
                        UngroupElements();
                    else
                        return;
                }
            }
        }
    }
}
