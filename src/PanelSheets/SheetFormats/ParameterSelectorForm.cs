using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// Lets the user pick the project parameter the sheet formats are written to.
    /// </summary>
    public class ParameterSelectorForm : Form
    {
        /// <summary>
        /// Each item is a ProjectParameterInfo; DisplayMember makes the list show its Name.
        /// </summary>
        private readonly ListBox listParameters = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };

        public ParameterSelectorForm(Document document, string title)
        {
            Text = title;
            Width = 320;
            Height = 400;
            StartPosition = FormStartPosition.CenterScreen;

            Button btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            // Enter and Esc map to these buttons; their DialogResult closes the dialog without a
            // click handler.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The list is added first so it docks last and fills only what the two bottom-docked
            // buttons leave; Cancel, added last, sits lowest.
            Controls.Add(listParameters);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);

            listParameters.Items.AddRange(GetProjectParameters(document).ToArray());
        }

        public static ProjectParameterInfo SelectParameter(Document document)
        {
            return Show(document, "Select the sheet format parameter");
        }

        public static ProjectParameterInfo ReselectParameter(Document document)
        {
            return Show(document, "Select the sheet format parameter again");
        }

        private static ProjectParameterInfo Show(Document document, string title)
        {
            using (ParameterSelectorForm form = new ParameterSelectorForm(document, title))
            {
                // Null both on cancel and on OK with nothing selected, so callers must handle null
                // either way.
                return form.ShowDialog() == DialogResult.OK ? form.listParameters.SelectedItem as ProjectParameterInfo : null;
            }
        }

        /// <summary>
        /// The document's project parameters with their bindings.
        /// </summary>
        private static List<ProjectParameterInfo> GetProjectParameters(Document document)
        {
            List<ProjectParameterInfo> parameters = new List<ProjectParameterInfo>();
            DefinitionBindingMapIterator iterator = document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                // Keys that are not internal definitions are still listed, with a null ID.
                InternalDefinition definition = iterator.Key as InternalDefinition;
                // A key with no element binding gets null Categories and counts as a type
                // parameter.
                ElementBinding binding = iterator.Current as ElementBinding;
                // Only shared parameters have a SharedParameterElement; for the others GUID stays
                // null.
                SharedParameterElement shared = document.GetElement(definition?.Id) as SharedParameterElement;
                parameters.Add(new ProjectParameterInfo
                {
                    Name = iterator.Key.Name,
                    ID = definition?.Id,
                    Group = iterator.Key.ParameterGroup,
                    Type = iterator.Key.GetDataType(),
                    IsInstance = binding is InstanceBinding,
                    Categories = binding?.Categories.Cast<Category>().ToList(),
                    IsShared = shared != null,
                    GUID = shared?.GuidValue.ToString(),
                    // The model the parameter belongs to; its key is written to that model.
                    Owner = document.Title,
                    Visible = true
                });
            }

            // One entry per binding, in the binding map's order; nothing is sorted or filtered.
            return parameters;
        }
    }
}
