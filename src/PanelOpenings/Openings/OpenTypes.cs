using System;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Values start at 1, so default 0 is neither Rectangle nor Circle.
    /// </summary>
    [Serializable]
    public enum OpenTypes
    {
        Rectangle = 1,
        Circle = 2
    }
}
