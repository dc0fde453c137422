// Stand-in for Revit's API (element types, floor types, materials, text notes, drafting views), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ElementTypeGroup { TextNoteType, ViewTypeDrafting, ViewType3D }

    public partial class Document
    {
        readonly Dictionary<ElementTypeGroup, ElementId> defaultTypes = new Dictionary<ElementTypeGroup, ElementId>();

        public ElementId GetDefaultElementTypeId(ElementTypeGroup group) =>
            defaultTypes.TryGetValue(group, out var id) ? id : ElementId.InvalidElementId;

        public void SetDefaultElementTypeId(ElementTypeGroup group, ElementId id) => defaultTypes[group] = id;
    }

    public partial class HostObjAttributes : ElementType { }

    public partial class FloorType : HostObjAttributes
    {
        public bool IsFoundationSlab { get; set; }
    }

    public partial class Material : Element
    {
        public string MaterialCategory { get; set; } = "";
    }

    public partial class TextNoteType : ElementType { }

    public partial class TextElement : Element
    {
        public XYZ Coord { get; set; }
    }

    /// <summary>A text note: its text, where it stands and the view that owns it.</summary>
    public partial class TextNote : TextElement
    {
        string text;

        public string Text
        {
            get => text;
            set { Document?.CheckModifiable(); text = value; }
        }

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, ElementId typeId)
        {
            document.CheckModifiable();
            var note = document.AddElement(new TextNote { Coord = position, OwnerViewId = viewId, TypeId = typeId });
            note.text = text;
            return note;
        }
    }

    public partial class View
    {
        int scale = 100;

        public int Scale
        {
            get => scale;
            set { Document?.CheckModifiable(); scale = value; }
        }

        /// <summary>A view's name is unique in its document; sheets may share names.</summary>
        public override string Name
        {
            get => base.Name;
            set
            {
                if (Document != null && new FilteredElementCollector(Document).OfClass(typeof(View)).Any(v => v != this && !(this is ViewSheet) && !(v is ViewSheet) && v.Name == value))
                    throw new Exceptions.ArgumentException("The name is already in use.");
                base.Name = value;
            }
        }
    }

    public partial class ViewDrafting : View
    {
        public static ViewDrafting Create(Document document, ElementId viewFamilyTypeId)
        {
            document.CheckModifiable();
            return document.AddElement(new ViewDrafting { ViewType = ViewType.DraftingView, TypeId = viewFamilyTypeId });
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>Groups transactions into one undo step; Assimilate and Commit end it, RollBack too (no undo here).</summary>
    public partial class TransactionGroup : IDisposable
    {
        TransactionStatus status = TransactionStatus.Uninitialized;
        public TransactionGroup(Document document, string name = null) { }
        public TransactionStatus Start() => status = TransactionStatus.Started;
        public TransactionStatus Start(string name) => status = TransactionStatus.Started;
        public TransactionStatus Assimilate() => status = TransactionStatus.Committed;
        public TransactionStatus Commit() => status = TransactionStatus.Committed;
        public TransactionStatus RollBack() => status = TransactionStatus.RolledBack;
        public TransactionStatus GetStatus() => status;
        /// <summary>
        /// Disposing does nothing here. Revit rolls back a group that is still started when it is
        /// disposed.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>
        /// This is a fixed id here, whatever add-in is running.
        /// </summary>
        public DB.AddInId ActiveAddInId { get; set; } = new DB.AddInId(new Guid("5A5E1D2C-0000-4000-8000-000000000001"));
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public IntPtr MainWindowHandle { get; set; }
    }
}

namespace Autodesk.Windows
{
    public partial class RibbonControl
    {
        /// <summary>
        /// This always returns true here. WPF's Focus returns false when the control cannot take
        /// focus.
        /// </summary>
        public bool Focus() => true;
    }
}
