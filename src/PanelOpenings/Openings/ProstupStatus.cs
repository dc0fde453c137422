using System;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// New is 0, so an unset status reads as New.
    /// </summary>
    [Serializable]
    public enum ProstupStatus
    {
        New,
        Created,
        Request,
        ForMerge,
        Moved,
        Deleted
    }
}
