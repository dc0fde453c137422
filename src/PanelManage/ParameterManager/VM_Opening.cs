using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelManage.ParameterManager
{
	public class VM_Opening : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Bindings see items added or removed through the collection's own change events, so the
		/// property has no setter.
		/// </summary>
		public ObservableCollection<DefinitionContainer> Definitions
		{
			get => _Definitions;
		}

		private ObservableCollection<DefinitionContainer> _Definitions = new ObservableCollection<DefinitionContainer>();

		/// <summary>
		/// The entries of the header filters; each starts with the All option.
		/// </summary>
		public List<string> NameFilters { get; } = new List<string> { Localization.CbFilterAll, Localization.CbFilterBeginWith, Localization.CbFilterEndWith, Localization.CbFilterEqual, Localization.CbFilterContains, Localization.CbFilterNotContains };
		public List<string> ParameterTypes { get; private set; }
		public List<string> ParameterGroups { get; private set; }
		public List<string> BindingOptions { get; private set; }
		public List<string> ParameterKinds { get; private set; }

		public NameFilterEnum NameFilter;
		public string NameFilterText = "";
		public string ParameterTypeFilter;
		public string ParameterGroupFilter;
		public string BindingOptionFilter;
		public string ParameterKindFilter;

		public VM_Opening()
		{
		}

		/// <summary>
		/// Reads every parameter bound in the document, fills the header filters with the values
		/// found and applies the chosen filters.
		/// </summary>
		public void Load(Document document)
		{
			_Definitions.Clear();
			foreach (Definition definition in document.GetParameters())
				_Definitions.Add(new DefinitionContainer(definition, null));
			ParameterTypes = GetFilterItems(definition => definition.ParameterTypeDisplay);
			ParameterGroups = GetFilterItems(definition => definition.BuiltInParameterGroupDisplay);
			BindingOptions = GetFilterItems(definition => definition.BindingOptionDisplay);
			ParameterKinds = GetFilterItems(definition => definition.ParameterKindDisplay);
			ApplyFilter();
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
		}

		private List<string> GetFilterItems(System.Func<DefinitionContainer, string> value)
		{
			return new[] { Localization.CbFilterAll }.Concat(_Definitions.Select(value).Distinct().OrderBy(item => item)).ToList();
		}

		/// <summary>
		/// A row stays visible when its name passes the name filter and each column holds the value
		/// chosen in its header, or the All option is chosen there.
		/// </summary>
		public void ApplyFilter()
		{
			foreach (DefinitionContainer definition in _Definitions)
			{
				definition.IsVisible = IsNameVisible(definition.Name ?? "")
					&& Matches(ParameterTypeFilter, definition.ParameterTypeDisplay)
					&& Matches(ParameterGroupFilter, definition.BuiltInParameterGroupDisplay)
					&& Matches(BindingOptionFilter, definition.BindingOptionDisplay)
					&& Matches(ParameterKindFilter, definition.ParameterKindDisplay);
			}
		}

		private static bool Matches(string filter, string value)
		{
			return filter == null || filter == Localization.CbFilterAll || filter == value;
		}

		private bool IsNameVisible(string name)
		{
			switch (NameFilter)
			{
				case NameFilterEnum.BeginWith:
					return name.StartsWith(NameFilterText);
				case NameFilterEnum.EndWith:
					return name.EndsWith(NameFilterText);
				case NameFilterEnum.Equal:
					return name == NameFilterText;
				case NameFilterEnum.Contains:
					return name.Contains(NameFilterText);
				case NameFilterEnum.NotContains:
					return !name.Contains(NameFilterText);
				default:
					return true;
			}
		}
	}
}
