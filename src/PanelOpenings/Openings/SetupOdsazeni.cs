using System;
using System.Collections.ObjectModel;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// One row of the offsets set in Setup_Form: openings of MEP elements sized from START to END
    /// (mm) keep VALUE (mm) around the element on each side. The lists per category are kept here,
    /// away from the window, so the openings' work can read them.
    /// </summary>
    [Serializable]
    public class SetupOdsazeni
    {
        /// <summary>
        /// Static, so all dialog instances and getOdsazeni share these lists for the whole session.
        /// </summary>
        public static ObservableCollection<SetupOdsazeni> setupOdsazeniPotrubi = new ObservableCollection<SetupOdsazeni>();
        public static ObservableCollection<SetupOdsazeni> setupOdsazeniTrubky = new ObservableCollection<SetupOdsazeni>();
        public static ObservableCollection<SetupOdsazeni> setupOdsazeniKabeloveLavky = new ObservableCollection<SetupOdsazeni>();
        public static ObservableCollection<SetupOdsazeni> setupOdsazeniInstalacniTrubky = new ObservableCollection<SetupOdsazeni>();

        public double START { get; set; }
        public double END { get; set; }
        public double VALUE { get; set; }

        /// <summary>
        /// Makes this row give the offset to every size.
        /// </summary>
        public void apply(int value)
        {
            START = 0;
            END = double.MaxValue;
            VALUE = value;
        }

        /// <summary>
        /// Ziska odsazeni na zaklade promenly a kategorii - volano funkci z programu
        /// </summary>
        /// <param name="cat">Kategorie</param>
        /// <returns>Velikost odsazeni</returns>
        public static double getOdsazeni(Categorie cat, double size)
        {
            ObservableCollection<SetupOdsazeni> setup = null;
            switch (cat)
            {
                case Categorie.KabeloveLavky:
                    setup = setupOdsazeniKabeloveLavky;
                    break;
                case Categorie.InstalacniTrubky:
                    setup = setupOdsazeniInstalacniTrubky;
                    break;
                case Categorie.Potrubi:
                    setup = setupOdsazeniPotrubi;
                    break;
                case Categorie.Trubky:
                    setup = setupOdsazeniTrubky;
                    break;
            }

            if (setup != null)
            {
                for (int i = 0; i < setup.Count; i++)
                {
                    if (size >= setup[i].START && size <= setup[i].END)
                        return setup[i].VALUE / 304.8; //prevod do stop, protoze revit ocekava stopy
                }
            }
            return 0;
        }
    }
}
