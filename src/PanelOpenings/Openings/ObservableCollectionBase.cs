using System.Collections.ObjectModel;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// The collection the openings' notes are kept in on a view (SchemaProstup).
    /// </summary>
    public class ObservableCollectionBase<T> : ObservableCollection<T>
    {
    }
}
