// Stand-in for Revit's API (start-up application, ribbon; RevitAPIUI.dll and AdWindows.dll), written from this project's calls.
// The ribbon is recorded so it can be read back: tabs, their panels, and each panel's items.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public partial class UIControlledApplication
    {
        readonly List<(string tab, RibbonPanel panel)> panels = new List<(string, RibbonPanel)>();

        /// <summary>The name of Revit's own tab for add-ins.</summary>
        public const string AddInsTab = "Add-Ins";

        /// <summary>
        /// Each new instance replaces the shared ribbon, so any tabs created earlier are dropped.
        /// </summary>
        public UIControlledApplication() { Windows.ComponentManager.Ribbon = new Windows.RibbonControl(); }

        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();
        /// <summary>
        /// This stub never raises ViewActivated or the ControlledApplication events, unlike Revit.
        /// </summary>
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;

        public void CreateRibbonTab(string tabName)
        {
            if (Windows.ComponentManager.Ribbon.Tabs.Any(t => t.Title == tabName))
                throw new Exceptions.ArgumentException($"Tab {tabName} already exists.");
            Windows.ComponentManager.Ribbon.Tabs.Add(new Windows.RibbonTab { Title = tabName });
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(AddInsTab, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (panelName == null)
                throw new Exceptions.ArgumentNullException(nameof(panelName));
            if (tabName != AddInsTab && !Windows.ComponentManager.Ribbon.Tabs.Any(t => t.Title == tabName))
                throw new Exceptions.ArgumentException($"Tab {tabName} does not exist.");
            if (panels.Any(p => p.tab == tabName && p.panel.Name == panelName))
                throw new Exceptions.ArgumentException($"Panel {panelName} already exists in {tabName}.");
            var panel = new RibbonPanel(panelName);
            panels.Add((tabName, panel));
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName) => panels.Where(p => p.tab == tabName).Select(p => p.panel).ToList();
        public List<RibbonPanel> GetRibbonPanels() => GetRibbonPanels(AddInsTab);
    }

    public partial class RibbonPanel
    {
        readonly List<RibbonItem> items = new List<RibbonItem>();
        internal RibbonPanel(string name) { Name = name; Title = name; }

        public string Name { get; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;
        public object Image { get; set; }
        public object LargeImage { get; set; }

        public IList<RibbonItem> GetItems() => items.ToList();

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (items.Any(i => i.Name == itemData.Name))
                throw new Exceptions.ArgumentException($"Item {itemData.Name} already exists in the panel.");
            var item = RibbonItem.Create(itemData);
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Unlike Revit, the stack is not recorded here. The items are added one by one, just as
        /// AddItem would add them.
        /// </summary>
        public IList<RibbonItem> AddStackedItems(RibbonItemData first, RibbonItemData second) => new[] { AddItem(first), AddItem(second) };
        public IList<RibbonItem> AddStackedItems(RibbonItemData first, RibbonItemData second, RibbonItemData third) => new[] { AddItem(first), AddItem(second), AddItem(third) };
    }

    public abstract partial class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
    }

    public abstract partial class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        public object Image { get; set; }
        public object LargeImage { get; set; }
    }

    public partial class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
    }

    public partial class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public partial class RibbonItem
    {
        public string Name { get; internal set; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;

        internal static RibbonItem Create(RibbonItemData data)
        {
            RibbonItem item;
            switch (data)
            {
                case PushButtonData push: item = new PushButton { ClassName = push.ClassName, AssemblyName = push.AssemblyName }; break;
                case PulldownButtonData _: item = new PulldownButton(); break;
                // Revit also accepts other item data, such as SplitButtonData or TextBoxData, but
                // this stub throws for them.
                default: throw new Exceptions.ArgumentException("Unsupported ribbon item data.");
            }
            item.Name = data.Name;
            item.ToolTip = data.ToolTip;
            item.LongDescription = data.LongDescription;
            if (item is RibbonButton button && data is ButtonData buttonData)
            {
                button.ItemText = buttonData.Text;
                button.Image = buttonData.Image;
                button.LargeImage = buttonData.LargeImage;
            }
            return item;
        }
    }

    public partial class RibbonButton : RibbonItem
    {
        public object Image { get; set; }
        public object LargeImage { get; set; }
    }

    public partial class PushButton : RibbonButton
    {
        public string ClassName { get; internal set; }
        public string AssemblyName { get; internal set; }
    }

    public partial class PulldownButton : RibbonButton
    {
        readonly List<PushButton> items = new List<PushButton>();
        public IList<PushButton> GetItems() => items.ToList();
        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var button = (PushButton)Create(buttonData);
            items.Add(button);
            return button;
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class ViewActivatedEventArgs : EventArgs { }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        public event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
    }

    public partial class ApplicationInitializedEventArgs : EventArgs { }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentOpenedEventArgs : EventArgs { }
    public partial class DocumentClosedEventArgs : EventArgs { }
}

namespace Autodesk.Windows
{
    public enum RibbonItemSize { Standard, Large }

    public partial class RibbonItem
    {
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public object Image { get; set; }
        public object LargeImage { get; set; }
    }

    public partial class RibbonPanel
    {
    }

    public partial class RibbonTab
    {
        public string Title { get; set; }
        public bool IsVisible { get; set; } = true;
    }

    public partial class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }

    /// <summary>Revit's ribbon control: the tabs created through the API.</summary>
    public static partial class ComponentManager
    {
        public static RibbonControl Ribbon { get; set; } = new RibbonControl();
    }
}
