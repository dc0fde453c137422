/*
 * View model behind the dialog. It owns the Properties object shared with DimensionManager and
 * exposes its choices as bindable properties. Building it creates the form, the manager and
 * Properties, which reads two settings and picks the selected dimensions when there are any,
 * otherwise all of the view. Choosing a dimension source reloads the list and runs RefreshConfirm,
 * which re-raises the options, the button label and the confirm state. Reset and Adjust call
 * DimensionManager between ActivateProcess and CloseProcess of the shared ControlsManager.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public class VM_DimensionTextMover : DataContext
{
    private Document Document;
    public Selection Selection;
    public DimensionManager DimensionManager;
    public DimensionTextMoverForm Form;
    public Properties Properties;

    public ControlsManager ControlsManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Kept on Properties, so DimensionManager, which gets the same Properties, works with
            // the same progress manager.
            return this.Properties.ControlsManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.ControlsManager = value;
            this.OnPropertyChanged(nameof(this.ControlsManager));
        }
    }
    public bool AllDimensionsInView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.Properties.AllDimensionsInView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.AllDimensionsInView = value;
            // Clearing the option keeps the current list; only setting it reloads every dimension
            // of the active view and refreshes the dependent bindings.
            if (value)
            {
                this.Properties.SetDimensions(this.Document);
                this.RefreshConfirm();
            }
            this.OnPropertyChanged(nameof(this.AllDimensionsInView));
        }
    }

    public bool OnlySelectedDimensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.Properties.OnlySelectedDimensions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.OnlySelectedDimensions = value;
            // Likewise, only setting it reloads, and then from the current selection.
            if (value)
            {
                this.Properties.SetDimensions(this.Selection);
                this.RefreshConfirm();
            }
            this.OnPropertyChanged(nameof(this.OnlySelectedDimensions));
        }
    }
    public bool MoveOnDimension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.Properties.MoveOnDimension;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.MoveOnDimension = value;
            this.OnPropertyChanged(nameof(this.MoveOnDimension));
        }
    }
    public bool MoveOutsideDimension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.Properties.MoveOutsideDimension;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.MoveOutsideDimension = value;
            this.OnPropertyChanged(nameof(this.MoveOutsideDimension));
        }
    }
    public bool WithReference
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.Properties.WithReference;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.Properties.WithReference = value;
            this.OnPropertyChanged(nameof(this.WithReference));
        }
    }

    public string BtnSelectFromViewContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Counts Properties.Dimensions, the list loaded last, whether it came from the
            // selection or from the view.
            return $"Alle Bemaßungen in der View bearbeiten ({this.Properties.Dimensions.Count})";
        }
    }

    public bool IsConfirmEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            // Not raised by itself; RefreshConfirm and the select-from-view handler raise it after
            // the list changes.
            return this.Properties.Dimensions.Count > 0;
        }
    }


    public BitmapImage TextMoveToImage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            string textureName = "TextMoveTo";

            string assemblyFolder = Assembly.GetExecutingAssembly().Location;

            string folderName = Path.GetDirectoryName(assemblyFolder);

            // Looked up in a subfolder of the folder that holds the add-in assembly, and the image
            // is built again on every read.
            string textPath = Path.Combine(folderName, $"Schnittstellen\\Icons\\32x32\\{textureName}.png");

            // A missing file gives null instead of an image that fails to load.
            if (File.Exists(textPath) == false)
            {
                return null;
            }

            Uri  uri = new Uri(textPath, UriKind.RelativeOrAbsolute);

            return new BitmapImage(uri);
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public VM_DimensionTextMover(UIDocument uiDocument)
    {
        this.Document = uiDocument.Document;

        this.Selection = new Selection(uiDocument);

        // The form gets its back reference here, but binds to this only when SetupForm runs.
        this.Form = new DimensionTextMoverForm { VM_DimensionTextMover = this };

        this.DimensionManager = new DimensionManager();

        // Runs last because it needs Selection, Document and DimensionManager already set.
        this.InitializeProperties(uiDocument);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeProperties(UIDocument uiDocument)
    {
        // ControlsManager comes first because SetDimensions calls CalculateUpdateValue on it; its
        // constructor also shows the progress window.
        this.Properties = new Properties
        {
            
            ControlsManager = new ControlsManager(this.RefreshConfirm),

            LeaderValue = this.GetLeaderValue(),
            MoveOnLine = this.GetMoveOnLine()
        };

        // The selected dimensions when there are any, otherwise all of the view; the text goes on the line when
        // the settings say so, otherwise outside.
        this.Properties.SetDimensions(this.Selection);
        this.Properties.OnlySelectedDimensions = this.Properties.Dimensions.Count > 0;
        this.Properties.AllDimensionsInView = !this.Properties.OnlySelectedDimensions;
        if (this.Properties.AllDimensionsInView)
            this.Properties.SetDimensions(this.Document);
        this.Properties.MoveOnDimension = this.Properties.MoveOnLine;
        this.Properties.MoveOutsideDimension = !this.Properties.MoveOnLine;

        // The same object, not a copy, so later changes in the dialog reach the manager.
        this.DimensionManager.Properties = this.Properties;
    }

    /// <summary>
    /// A value of the tools' settings file, or the default when it holds none.
    /// </summary>
    private string ReadINI(string section, string key, string defaultValue)
    {
        string value = SettingsIni.GetIni(section, key);
        return value == string.Empty ? defaultValue : value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetLeaderValue()
    {
        // The setting must hold a whole number; anything else makes int.Parse throw a
        // FormatException.
        return int.Parse(this.ReadINI("Settings", "Leader_Länge_in_cm", "20"));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool GetMoveOnLine()
    {
        // Only the value 1 turns MoveOnLine on; the default 0 or any other integer leaves it off.
        return int.Parse(this.ReadINI("Settings", "Text_direkt_auf_Bemassungslinie", "0")) == 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Properties GetProperties()
    {
        var properties = new Properties {};

        properties.SetDimensions(this.Document);

        return properties;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshConfirm()
    {
        // All of these depend on the chosen source or the list behind it, so they are raised
        // together.
        this.RefreshProperty(nameof(this.AllDimensionsInView));
        this.RefreshProperty(nameof(this.OnlySelectedDimensions));
        this.RefreshProperty(nameof(this.MoveOnDimension));
        this.RefreshProperty(nameof(this.MoveOutsideDimension));

        this.RefreshProperty(nameof(this.BtnSelectFromViewContent));
        this.RefreshProperty(nameof(this.IsConfirmEnabled));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetDimensionText()
    {
        this.Properties.ControlsManager.ActivateProcess();

        // Reset gets the document, not the chosen dimension list.
        this.DimensionManager.ResetDimensionText(this.Document, this.Properties.ControlsManager);

        this.Properties.ControlsManager.CloseProcess();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AdjustDimensionText()
    {
        var selectionDimensions = this.Properties.Dimensions;

        // Runs before ActivateProcess, so during setup the dialog stays enabled and the progress
        // counter has not been reset.
        this.DimensionManager.SetupDynamicDimensions(selectionDimensions, this.Document, this.Properties);

        this.Properties.ControlsManager.ActivateProcess();

        this.DimensionManager.AdjustDimensionText(selectionDimensions, this.Properties.ControlsManager);

        this.Properties.ControlsManager.CloseProcess();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshProperty(string propertyName)
    {

        // Public so the form's code-behind can raise a change notification for any property by
        // name.
        this.OnPropertyChanged(propertyName);
    }
}
