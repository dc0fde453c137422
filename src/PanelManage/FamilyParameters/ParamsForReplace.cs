using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// The licence is checked once, in the static constructor. If it fails, the LicenseException is
    /// raised as a TypeInitializationException on first use, and the type stays unusable for the
    /// rest of the AppDomain.
    /// </summary>
    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public class ParamsForReplace : INotifyPropertyChanged
    {
        static ParamsForReplace()
        {
            LicenseManager.Validate(typeof(ParamsForReplace));
        }

        /// <summary>
        /// The shared parameter of the file, its instance and type forms, and the family parameter
        /// it replaces (none when the family has no parameter of its GUID).
        /// </summary>
        public FamilyParam Parameter { get; } = new FamilyParam();
        public FamilyParam Instance { get; } = new FamilyParam();
        public FamilyParam Type { get; } = new FamilyParam();
        public FamilyParam Replace { get; } = new FamilyParam();
        public bool Add { get; set; }

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                if (value != this._IsSelected)
                {
                    this._IsSelected = value;
                    this.NotifyPropertyChanged("IsSelected");
                }
            }
        }
        private string _ParameterType;
        public string ParameterType
        {
            get
            {
                return this._ParameterType;
            }
            set
            {
                if (value != this._ParameterType)
                {
                    this._ParameterType = value;
                    this.NotifyPropertyChanged("ParameterType");
                }
            }
        }
        private string _Value;
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                if (value != this._Value)
                {
                    this._Value = value;
                    this.NotifyPropertyChanged("Value");
                }
            }
        }
        private ExternalDefinition _definition;
        public ExternalDefinition Definition
        {
            get { return this._definition; }
            // No change notification is raised here, so bindings do not refresh when Definition is
            // replaced.
            set
            {
                this._definition = value;
            }
        }
        private BuiltInParameterGroup _ParamGroup;
        public BuiltInParameterGroup ParamGroup
        {
            get
            {
                return this._ParamGroup;
            }
            set
            {
                if (value != this._ParamGroup)
                {
                    this._ParamGroup = value;
                    this.NotifyPropertyChanged("ParamGroup");
                }
            }
        }
        private bool _IsInstance;
        public bool IsInstance
        {
            get
            {
                return this._IsInstance;
            }
            // Unlike the other setters, this one raises IsInstance even when the value is
            // unchanged.
            set
            {
                this._IsInstance = value;
                this.NotifyPropertyChanged("IsInstance");
            }
        }
        /// <summary>
        /// Derived from IsInstance and has no field of its own. Setting it goes through IsInstance,
        /// so listeners get an IsInstance notification, never an IsType one.
        /// </summary>
        public bool IsType
        {
            get
            {
                return this._IsInstance == false;
            }
            set
            {
                if (value == true)
                    this.IsInstance = false;
                else
                    this.IsInstance = true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so a listener unsubscribing between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }

    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public class FamilyDocument
    {
        static FamilyDocument()
        {
            LicenseManager.Validate(typeof(FamilyDocument));
        }

        private Document _document;

        public string PathName => this._document.PathName;
        public FamilyParameterSet ParameterSet => this._document.FamilyManager.Parameters;
        public Document Document
        {
            get
            {
                return this._document;
            }
            set
            {
                this._document=value;
            }
        }
    }

    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public static class Extension
    {
        static Extension()
        {
            LicenseManager.Validate(typeof(Extension));
        }

        public static void Sort<TSource, TKey>(this System.Collections.ObjectModel.ObservableCollection<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null) throw new ArgumentException("source");


            if (keySelector == null) throw new ArgumentException("keySelector");


            // Sorting a copy keeps the source unchanged while the comparer runs. The collection is
            // then reordered through Move rather than cleared and refilled.
            var sortableList = new List<TSource>(source);

            // Comparer<TKey>.Default orders a null key before any non-null key. List.Sort is not
            // stable, so items with equal keys may change their relative order.
            sortableList.Sort((x, y) => Comparer<TKey>.Default.Compare(keySelector(x), keySelector(y)));

            // Each pass brings sortableList[i] to position i, so positions below i already hold
            // their final items. An empty collection skips the loop.
            for (int i = 0; i < sortableList.Count; i++)
            {
                // IndexOf returns the first equal item at or after i, so equal items already
                // placed below i are not moved out again.
                source.Move(source.ToList().IndexOf(sortableList[i], i), i);
            }
        }
    }

    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public class FamilyParam : INotifyPropertyChanged
    {
        static FamilyParam()
        {
            LicenseManager.Validate(typeof(FamilyParam));
        }

        private string _Name;
        private Guid? _Guid;
        private string _ParamDocumentPath;
        private string _ParameterType;
        private BuiltInParameterGroup? _ParamGroup;
        private ParameterSource _ParameterSource;

        private Dictionary<string, int> _familyParameters;
        private bool? _IsInstance;
        private bool? _IsType;

        private bool _IsEnabledForEdit;
        private string _Value;
        private string _ValueDisplay;
        private int _ID;

        private string _ReplaceSelectedText;
        private string _ReplaceSelectText;

        public FamilyParameter fp { get; set; }
        public string ParamName { get; set; }
        public string ParameterValue { get; set; }
        public BuiltInParameterGroup Group { get; set; }
        public string GroupString { get; set; }
        public string StorageType { get; set; }
        public bool IsDeterminedByFormula { get; set; }
        public Guid GUID { get; set; }
        public ParameterSource SharedParameterType { get; set; }
        public bool IsSharedParameter { get; set; }
        public bool IsTypeParameter { get; set; }
        public bool IsReporting { get; set; }
        public bool IsSharedWithGlobalParam { get; set; }
        public bool UserModifiable { get; set; }
        public bool Visible { get; set; }
        public string SharedParameterOwnerGroup { get; set; }
        public Guid SharedParameterGUID { get; set; }
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.PG_DATA;

        public FamilyParam()
        {
        }

        /// <summary>
        /// The parameter as the given family type holds it.
        /// </summary>
        public FamilyParam(FamilyParameter familyParameter, FamilyType familyType)
        {
            this.fp = familyParameter;
            this.ParamName = this.Name = familyParameter.Definition.Name;
            this.Value = this.ParameterValue = familyType.AsValueString(familyParameter);
            this.Group = this.ParameterGroup = familyParameter.Definition.ParameterGroup;
            this.GroupString = LabelUtils.GetLabelFor(this.Group);
            this.StorageType = familyParameter.StorageType.ToString();
            this.IsDeterminedByFormula = familyParameter.IsDeterminedByFormula;
            this.IsSharedParameter = familyParameter.IsShared;
            if (familyParameter.IsShared)
                this.GUID = familyParameter.GUID;
            this.IsInstance = familyParameter.IsInstance;
            this.IsType = this.IsTypeParameter = !familyParameter.IsInstance;
            this.IsReporting = familyParameter.IsReporting;
            this.ReplaceSelectedText = familyType.Name;
        }

        /// <summary>
        /// The definition of this shared parameter in the application's shared parameter file, found
        /// by its GUID; null when the file holds none.
        /// </summary>
        public Definition getDefinition()
        {
            DefinitionFile file = MyApplication.GetPlugin().Application.OpenSharedParameterFile();
            return file?.Groups.SelectMany(group => group.Definitions).OfType<ExternalDefinition>()
                .FirstOrDefault(definition => definition.GUID == this.SharedParameterGUID);
        }

        public string ReplaceSelectedText
        {
            get
            {
                return this._ReplaceSelectedText;
            }
            set
            {
                if (value != this._ReplaceSelectedText)
                {
                    this._ReplaceSelectedText = value;
                    this.NotifyPropertyChanged("ReplaceSelectedText");
                }
            }
        }

        public string ReplaceSelectText
        {
            get
            {
                return this._ReplaceSelectText;
            }
            set
            {
                if (value != this._ReplaceSelectText)
                {
                    this._ReplaceSelectText = value;
                    this.NotifyPropertyChanged("ReplaceSelectText");
                }
            }
        }

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if (value != this._ID)
                {
                    this._ID = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

        public string ParamDocumentPath
        {
            get
            {
                return this._ParamDocumentPath;
            }
            set
            {
                if (value != this._ParamDocumentPath)
                {
                    this._ParamDocumentPath = value;
                    this.NotifyPropertyChanged("ParamDocumentPath");
                }
            }
        }
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (this._Value != value)
                {
                    this._Value = value;
                    this.NotifyPropertyChanged("Value");
                }
            }
        }
        public string ValueDisplay
        {
            get
            {
                return _ValueDisplay;
            }
            set
            {
                if (this._ValueDisplay != value)
                {
                    this._ValueDisplay = value;
                    this.NotifyPropertyChanged("ValueDisplay");
                }
            }
        }

        public bool? IsInstance
        {
            get
            {
                return this._IsInstance;
            }
            set
            {
                if (value != this._IsInstance)
                {
                    this._IsInstance = value;
                    this.NotifyPropertyChanged("IsInstance");
                    // A Document-sourced parameter that becomes instance is locked against
                    // editing. This setter never re-enables editing; only the IsType setter does.
                    if (this._ParameterSource == ParameterSource.Document && value == true)
                    {
                        this.IsEnabledForEdit = false;
                        // Writing the field rather than the property avoids re-entering the IsType
                        // setter. It also means no IsType notification is raised.
                        this._IsType = false;
                    }
                }
            }
        }

        public bool IsEnabledForEdit
        {
            get
            {
                return _IsEnabledForEdit;
            }
            set
            {
                if (this._IsEnabledForEdit != value)
                {
                    this._IsEnabledForEdit = value;
                    this.NotifyPropertyChanged("IsEnabledForEdit");
                }
            }
        }

        public bool? IsType
        {
            get
            {
                return this._IsType;
            }
            set
            {
                if (value != this._IsType)
                {
                    this._IsType = value;
                    this.NotifyPropertyChanged("IsType");
                    // The lock applies only when both conditions hold. Every other case, including
                    // false or null, re-enables editing.
                    if (this._ParameterSource == ParameterSource.Document && value == true)
                    {
                        this.IsEnabledForEdit = false;
                        // The field is written directly so the IsInstance setter does not run
                        // again. No IsInstance notification is raised.
                        this._IsInstance = false;
                    }
                    else
                    {
                        this.IsEnabledForEdit = true;
                    }
                }
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if (value != this._Name)
                {
                    this._Name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        public BuiltInParameterGroup? ParamGroup
        {
            get
            {
                return this._ParamGroup;
            }
            set
            {
                if (value != this._ParamGroup)
                {
                    this._ParamGroup = value;
                    this.NotifyPropertyChanged("ParamGroup");
                }
            }
        }

        public string ParameterType
        {
            get
            {
                return this._ParameterType;
            }
            set
            {
                if (value != this._ParameterType)
                {
                    this._ParameterType = value;
                    this.NotifyPropertyChanged("ParameterType");
                }
            }
        }
        public Guid? Guid
        {
            get
            {
                return this._Guid;
            }
            set
            {
                if (value != this._Guid)
                {
                    this._Guid = value;
                    this.NotifyPropertyChanged("Guid");
                }
            }
        }
        public ParameterSource ParameterSource
        {
            get
            {
                return this._ParameterSource;
            }
            set
            {
                if (value != this._ParameterSource)
                {
                    this._ParameterSource = value;
                    NotifyPropertyChanged("ParameterSource");
                }
            }
        }

        public Dictionary<string, int> FamilyParameters
        {
            get
            {
                return this._familyParameters;
            }
            // Every assignment notifies, even with the same reference. Changes made inside the
            // dictionary are not reported.
            set
            {
                this._familyParameters = value;
                NotifyPropertyChanged("FamilyParameters");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }

    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public class FileOperation
    {
        static FileOperation()
        {
            LicenseManager.Validate(typeof(FileOperation));
        }

        /// <summary>
        /// Returns null when the user cancels or when the dialog throws. In the error case the
        /// exception message is first shown in a message box.
        /// </summary>
        public static string selectFile(string filter, string title)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                // Appended when the user types a file name without an extension.
                openFileDialog.DefaultExt = "rfa";
                openFileDialog.Filter = filter;
                openFileDialog.Title = title;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns every chosen path, or null on cancel or error. No default extension is set here,
        /// unlike selectFile.
        /// </summary>
        public static List<string> selectFiles(string filter, string title)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = filter;
                openFileDialog.Title = title;
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return openFileDialog.FileNames.ToList();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return null;
        }
    }
}
