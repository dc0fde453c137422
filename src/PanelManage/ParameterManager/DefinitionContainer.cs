using Autodesk.Revit.DB;
using RevitTools.Common.ExtensionMethods;
using RevitTools.Services;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// View-model row for one project parameter definition. Only Guid, IsChecked, IsVisible, Name,
    /// ParameterType and BuiltInParameterGroup raise PropertyChanged. The binding, kind and
    /// definition setters and the *Display properties do not, so a bound view shows those values as
    /// they were read when it bound.
    /// </summary>
    public class DefinitionContainer : INotifyPropertyChanged
  {
    private string _Name;
    private Definition _Definition;
    private ForgeTypeId _ParameterType;
    private BuiltInParameterGroup _BuiltInParameterGroup;
    private BindingOptionEnum _BindingOption;
    private ParameterKindEnum _ParameterKind;
    private ElementBinding _ElementBinding;
    private bool _IsChecked;
    private bool _IsVisible;
    private string _Guid;

    public string Guid {
      get {
                return _Guid;
            }
      set {
                _Guid = value;
                NotifyPropertyChanged();
            }
    }

    public bool IsChecked {
      get {
                return _IsChecked;
            }
      set {
                _IsChecked = value;
                NotifyPropertyChanged();
            }
    }

    public bool IsVisible {
      get {
                return _IsVisible;
            }
      set {
                _IsVisible = value;
                NotifyPropertyChanged();
            }
    }

    public string Name {
      get {
                return _Name;
            }
      set {
                _Name = value;
                NotifyPropertyChanged();
            }
    }

    /// <summary>
    /// Shows "Unknown" when no data type was read, for example when the constructor threw before
    /// ParameterType was assigned.
    /// </summary>
    public string ParameterTypeDisplay {
      get {
                if (_ParameterType == null)
                    return "Unknown";
                return _ParameterType.ToDisplayString();
            }
    }

    public ForgeTypeId ParameterType {
      get {
                return _ParameterType;
            }
      set {
                _ParameterType = value;
                NotifyPropertyChanged();
            }
    }

    public string BuiltInParameterGroupDisplay {
      get {
                return _BuiltInParameterGroup.GetName();
            }
    }

        public BuiltInParameterGroup BuiltInParameterGroup {
      get {
                return _BuiltInParameterGroup;
            }
      set {
                _BuiltInParameterGroup = value;
                NotifyPropertyChanged();
            }
    }

    public string BindingOptionDisplay {
      get {
                return _BindingOption.ToDisplayString();
            }
    }

    public BindingOptionEnum BindingOption {
      get {
                return _BindingOption;
            }
      set {
                _BindingOption = value;
            }
    }

    public string ParameterKindDisplay {
      get {
                return _ParameterKind.ToDisplayString();
            }
    }

    public ParameterKindEnum ParameterKind {
      get {
                return _ParameterKind;
            }
      set {
                _ParameterKind = value;
            }
    }

    public ElementBinding ElementBinding {
      get {
                return _ElementBinding;
            }
      set {
                _ElementBinding = value;
            }
    }

    public Definition Definition {
      get {
                return _Definition;
            }
      set {
                _Definition = value;
            }
    }

    /// <summary>
    /// Exceptions are only written to debug output, so a container can come out partly filled, such
    /// as Name set but ParameterType null.
    /// </summary>
    public DefinitionContainer(Definition definition)
    {
      try
            {
                Definition = definition;
                GetDefinitionInformations();
            }
      catch (Exception exception)
            {
                Debug.WriteLine("DefinitionContainer(Definition):" + exception.Message);
            }
        }

        /// <summary>
        /// A non-null elementBinding replaces the binding found in the document. A null one keeps
        /// the binding that was found.
        /// </summary>
        public DefinitionContainer(Definition definition, ElementBinding elementBinding)
    {
      try
            {
                Definition = definition;
                GetDefinitionInformations();
                GetParameterKindAndBinding();
                if (elementBinding != null)
                    ElementBinding = elementBinding;
            }
      catch (Exception exception)
            {
                Debug.WriteLine("DefinitionContainer(Definition, Binding):" + exception.Message);
            }
        }

        /// <summary>
        /// The given bindingOption and parameterKind are assigned after the document scan, so they
        /// override what the scan found.
        /// </summary>
        public DefinitionContainer(Definition definition, BindingOptionEnum bindingOption, ParameterKindEnum parameterKind)
    {
      try
            {
                Definition = definition;
                GetDefinitionInformations();
                GetParameterKindAndBinding();
                BindingOption = bindingOption;
                ParameterKind = parameterKind;
            }
      catch (Exception exception)
            {
                Debug.WriteLine("DefinitionContainer(Definition, BindingOption, ParameterKind):" + exception.Message);
            }
        }

        /// <summary>
        /// Definition must be set first. A null definition throws here, and the calling constructor
        /// catches it.
        /// </summary>
        private void GetDefinitionInformations()
    {
      Name = Definition.Name;
            ParameterType = Definition.GetDataType();
            GetParameterKindAndBinding();
        }

        /// <summary>
        /// Matches the document binding by name, not by identity, so the first key in iterator
        /// order with the same name wins. SharedParameterServices.Instance.Document must be set
        /// before any container is built.
        /// </summary>
        public void GetParameterKindAndBinding()
    {
            BuiltInParameterGroup = Definition.ParameterGroup;
            BindingMap parameterBindings = SharedParameterServices.Instance.Document.ParameterBindings;
            bool found = false;
            DefinitionBindingMapIterator definitionBindingMapIterator = parameterBindings.ForwardIterator();
            // Puts the iterator before the first entry, so the first MoveNext lands on the first
            // binding.
            definitionBindingMapIterator.Reset();
            while (definitionBindingMapIterator.MoveNext())
            {
                if (definitionBindingMapIterator.Key.Name == Definition.Name)
                {
                    if (definitionBindingMapIterator.Current is InstanceBinding)
                    {
                        GetBindingInformations(((InstanceBinding)definitionBindingMapIterator.Current).Categories);
                        BindingOption = BindingOptionEnum.Instance;
                        ParameterKind = ParameterKindEnum.Parameter;
                    }
                    else if (definitionBindingMapIterator.Current is TypeBinding)
                    {
                        GetBindingInformations(((TypeBinding)definitionBindingMapIterator.Current).Categories);
                        BindingOption = BindingOptionEnum.Type;
                        ParameterKind = ParameterKindEnum.Parameter;
                    }
                    // InstanceBinding and TypeBinding both derive from ElementBinding. Any other
                    // binding type throws on this cast, and the constructor catches it.
                    ElementBinding = (ElementBinding)definitionBindingMapIterator.Current;
                    found = true;
                    break;
                }
            }
            // With no entry of this name the definition counts as unbound. BindingOption becomes
            // None and ElementBinding keeps its previous value.
            if (found)
                return;
            BindingOption = BindingOptionEnum.None;
        }

        /// <summary>
        /// Only applies when the definition name contains "Laagnummer" and a bound category name
        /// contains "Centaal". A subcategory named exactly "Laag systeem 1" then sets the kind to
        /// SharedParameter. All comparisons are case-sensitive.
        /// </summary>
        private void GetBindingInformations(CategorySet categories)
    {
      foreach (Category category in categories)
      {
                if (Definition.Name.Contains("Laagnummer") && category.Name.Contains("Centaal"))
                {
                    foreach (Category subCategory in category.SubCategories)
                    {
                        if (subCategory.Name == "Laag systeem 1")
                        {
                            ParameterKind = ParameterKindEnum.SharedParameter;
                            break;
                        }
                    }
                }
      }
        }

        /// <summary>
        /// Uses ReInsert when the document already binds a definition of this name, otherwise
        /// Insert, with BuiltInParameterGroup as the group. Either call must run inside an open
        /// transaction. Returns the binding map's result.
        /// </summary>
        private bool TryReInsertBinding(Binding binding)
    {
      BindingMap parameterBindings = SharedParameterServices.Instance.Document.ParameterBindings;
      bool insert = false;
      DefinitionBindingMapIterator definitionBindingMapIterator = parameterBindings.ForwardIterator();
      definitionBindingMapIterator.Reset();
      while (definitionBindingMapIterator.MoveNext())
      {
        if (definitionBindingMapIterator.Key.Name == Definition.Name)
        {
          if (definitionBindingMapIterator.Current is ElementBinding)
                    {
                        ElementBinding current = (ElementBinding)definitionBindingMapIterator.Current;
                        insert = current != null;
            break;
          }
        }
      }
      if (insert)
      {
                return parameterBindings.ReInsert(Definition, binding, BuiltInParameterGroup);
      }
      return parameterBindings.Insert(Definition, binding, BuiltInParameterGroup);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName supplies the name, so a call from a setter raises the event for that
    /// property.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
      if (PropertyChanged == null)
        return;
      PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
