using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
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

		private ObservableCollection<DefinitionContainer> _Definitions;

		public GridViewControls GridViewControls;

		public VM_Opening()
		{
		}
	}
}
