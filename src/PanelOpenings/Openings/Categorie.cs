using System;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// If stored as numbers, reordering members changes what saved data means.
    /// </summary>
    [Serializable]
    public enum Categorie
    {
        Vse,
        Potrubi,
        Trubky,
        KabeloveLavky,
        InstalacniTrubky
    }
}
