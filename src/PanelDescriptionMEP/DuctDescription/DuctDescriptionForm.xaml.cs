using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Diagnostics;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Mechanical;
using System.Windows.Forms.Integration;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// Interakční logika pro DuctDescriptionForm.xaml
    /// </summary>
    public partial class DuctDescriptionForm : Window
    {
        public Autodesk.Revit.UI.UIApplication uiApp;
        public Autodesk.Revit.UI.UIDocument uiDoc;
        public Autodesk.Revit.DB.Document document;
        public List<SelectedELE> ListofSelectedElements;
        /// <summary>
        /// Full path of this add-in's assembly file, resolved once when the type is first used.
        /// </summary>
        public static string AddInPath = typeof(DuctDescriptionForm).Assembly.Location;

        public string path;
        public bool pokracovat;

        public ObservableCollection<TypKruhove> TypKruhove;
        public ObservableCollection<TypHranate> TypHranate;

        public string Chyba;

        /// <summary>
        /// True when the window closed for the user to pick the ducts to describe.
        /// </summary>
        public bool PickElements;

        /// <summary>
        /// Construkor
        /// </summary>
        public DuctDescriptionForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Metoda pro komunikaci s oknem. Zde se spouští po spuštění příkazu. Je to metoda, která vytvoří z okna pro Revit něco funkčního
        /// </summary>
        /// <param name="list">seznam prvků pro popsání</param>
        public void Start(List<SelectedELE> list)
        {
            // Entry point for the window. The view type is checked again, then the dialog opens
            // modally and generation follows after it closes.
            ListofSelectedElements = list;
            bool pokracovat = true;
            // These are the same view types the command accepts. Any other view shows the message
            // and nothing else runs.
            if ((document.ActiveView.ViewType == ViewType.Section | document.ActiveView.ViewType == ViewType.ThreeD | document.ActiveView.ViewType == ViewType.Elevation | document.ActiveView.ViewType == ViewType.DraftingView | document.ActiveView.ViewType == ViewType.FloorPlan) == false)
            {
                TaskDialog.Show("Revit", "Pohled, ve kterém se nacházíš není vhodný.\r\nZákladní pohledy:\r\n- Pohybuji se v pohledu krabice, výřezu nebo hranici pohledu.\r\nPokročilé pohledy:\r\n- Změna pohledu výřezu krabice\r\nProjekční rovina pohledu je vodorovná.");
                pokracovat = false;
            }

            if (pokracovat == true)
            {
                try
                {
                    pokracovat = true;


                    //SPUSTIT FUNKCI
                    if (pokracovat == true && LoadFamily())
                    {
                        FillTypes();
                        // ShowDialog blocks until the window closes; only OK closes it with true.
                        bool? confirmed = this.ShowDialog();
                        // Generation runs after OK for any other Chyba value, null included. Only
                        // "Drazi" and "Paneli" stop it and show a warning instead.
                        if (confirmed == true && Chyba != "Drazi" && Chyba != "Paneli")
                        {
                            //Generování popisu
                            GenerateSheet.Generate(this);
                        }
                        else if (Chyba == "Drazi")
                        {
                            TaskDialog.Show("Warning", "Popisování potrubí nelze provést na dražích." + Environment.NewLine + "Nejprve proveďte popis zabudování dražů.");
                        }
                        else if (Chyba == "Paneli")
                        {
                            TaskDialog.Show("Warning", "Popisování potrubí nelze provést na panelech." + Environment.NewLine + "Nejprve proveďte popis potrubí na panelech.");
                        }
                        // Reset so that a later Start on the same form does not reuse the old
                        // result.
                        Chyba = "";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from loading, the dialog or generation ends here with its
                    // message and stack trace. Nothing is rethrown to Revit.
                    TaskDialog.Show("Chyba", $"{ex.Message}\r\n{ex.StackTrace}");

                }
            }
        }
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Fills the two combo boxes with the tag types of the round and the rectangular profile
        /// families.
        /// </summary>
        private void FillTypes()
        {
            var symbols = new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
            TypKruhove = new ObservableCollection<TypKruhove>(symbols.Where(t => t.FamilyName == GetFamilyName(2))
                .Select(t => new TypKruhove { Type = t.Id, Name = t.Name }));
            TypHranate = new ObservableCollection<TypHranate>(symbols.Where(t => t.FamilyName == GetFamilyName(3))
                .Select(t => new TypHranate { Type = t.Id, Name = t.Name }));
            combb_kruhove.ItemsSource = TypKruhove;
            combb_hranate.ItemsSource = TypHranate;
            combb_kruhove.SelectedIndex = TypKruhove.Count > 0 ? 0 : -1;
            combb_hranate.SelectedIndex = TypHranate.Count > 0 ? 0 : -1;
        }
        private void changeimage()
        {
            // Builds a 3-bit code: Zprava = 1, Zleva = 2, Koncove = 4. The value is always 0 to 7,
            // so default is never reached.
            int select = 0;
            if (chb_zprava.IsChecked == true)
            {
                select += 1;
            }
            select+= chb_zleva.IsChecked == true ? 2 : 0;
            select+= chb_koncove.IsChecked == true ? 4 : 0;

            // Pack URI into this assembly's resources. The images must be built as Resource for
            // the URI to resolve.
            const string path = "pack://application:,,,/RevitTools;component/PanelDescriptionMEP/DuctDescription/Resources/";
            // File names do not follow the code for 3 to 6. For example, Zleva + Koncove = 6 shows
            // 4.jpg, and Zprava + Zleva = 3 shows 6.jpg.
            switch (select)
            {
                case 0:
                    image_nahled.Source = new BitmapImage(new Uri(path + "0.jpg"));
                    
                    break;
                case 1:
                    image_nahled.Source = new BitmapImage(new Uri(path + "1.jpg"));
                    break;
                case 2:
                    image_nahled.Source = new BitmapImage(new Uri(path + "2.jpg"));
                    break;
                case 3:
                    image_nahled.Source = new BitmapImage(new Uri(path + "6.jpg"));
                    break;
                case 4:
                    image_nahled.Source = new BitmapImage(new Uri(path + "3.jpg"));
                    break;
                case 5:
                    image_nahled.Source = new BitmapImage(new Uri(path + "5.jpg"));
                    break;
                case 6:
                    image_nahled.Source = new BitmapImage(new Uri(path + "4.jpg"));
                    break;
                case 7:
                    image_nahled.Source = new BitmapImage(new Uri(path + "7.jpg"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each checkbox click refreshes the preview. No image is set until one of them is clicked.
        /// </summary>
        private void chb_zleva_Click(object sender, RoutedEventArgs e)
        {
            changeimage();
        }

        private void chb_zprava_Click(object sender, RoutedEventArgs e)
        {
            changeimage();
        }

        private void chb_koncove_Click(object sender, RoutedEventArgs e)
        {
            changeimage();
        }

        private void btn_vybrat_Click(object sender, RoutedEventArgs e)
        {
            // Both duct types must be chosen before picking. Otherwise a warning shows and the
            // handler returns.
            if (combb_kruhove.SelectedValue == null)
            {
                TaskDialog.Show("Warning", "Musíte vybrat typ kruhového potrubí.");
                return;
            }
            if(combb_hranate.SelectedValue == null)
            {
                TaskDialog.Show("Warning", "Musíte vybrat typ hranatého potrubí.");
                return;
            }
            // Closes the window with OK: the user picks the ducts, which are then described.
            PickElements = true;
            rb_vybranepotrubi.IsChecked = true;
            this.DialogResult = true;

        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window the same way Storno does.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The folder of the tag families: the setting, or the add-in's Families folder when it is
        /// empty.
        /// </summary>
        private static string FamilyFolder => string.IsNullOrEmpty(Properties.Settings.Default.DuctDescriptionFamilyFolder)
            ? System.IO.Path.Combine(System.IO.Path.GetDirectoryName(AddInPath), "Families")
            : Properties.Settings.Default.DuctDescriptionFamilyFolder;

        private bool IsFamilyLoaded(string familyName)
        {
            return new FilteredElementCollector(document).OfClass(typeof(Family)).Any(f => f.Name == familyName);
        }

        private void LoadFamily(string file_path)
        {
            using (Transaction transaction = new Transaction(document, "Load family"))
            {
                transaction.Start();
                document.LoadFamily(file_path);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Loads the tag families the model lacks; false when one of their files is missing.
        /// </summary>
        private bool LoadFamily()
        {
            bool loaded = true;
            if (!IsFamilyLoaded(GetFamilyName(1)))
            {
                string file_path = System.IO.Path.Combine(FamilyFolder, GetFamilyName(1) + ".rfa");
                // A missing file shows its path, and the window does not open. The remaining
                // families are still checked after that.
                if (System.IO.File.Exists(file_path))
                {
                    LoadFamily(file_path);
                }
                else
                {
                    TaskDialog.Show("Chyba", $@"Nenalezena rodina na cestě: {file_path}");
                    loaded = false;
                }
            }
            if (!IsFamilyLoaded(GetFamilyName(2)))
            {
                string file_path = System.IO.Path.Combine(FamilyFolder, GetFamilyName(2) + ".rfa");
                if (System.IO.File.Exists(file_path))
                {
                    LoadFamily(file_path);
                }
                else
                {
                    TaskDialog.Show("Chyba", $@"Nenalezena rodina na cestě: {file_path}");
                    loaded = false;
                }
            }
            if (!IsFamilyLoaded(GetFamilyName(3)))
            {
                string file_path = System.IO.Path.Combine(FamilyFolder, GetFamilyName(3) + ".rfa");
                if (System.IO.File.Exists(file_path))
                {
                    LoadFamily(file_path);
                }
                else
                {
                    TaskDialog.Show("Chyba", $@"Nenalezena rodina na cestě: {file_path}");
                    loaded = false;
                }
            }
            if (!IsFamilyLoaded(GetFamilyName(4)))
            {
                string file_path = System.IO.Path.Combine(FamilyFolder, GetFamilyName(4) + ".rfa");
                if (System.IO.File.Exists(file_path))
                {
                    LoadFamily(file_path);
                }
                else
                {
                    TaskDialog.Show("Chyba", $@"Nenalezena rodina na cestě: {file_path}");
                    loaded = false;
                }

            }
            return loaded;
        }

        /// <summary>
        /// Maps options 1 to 4 to a tag family name. Any other option returns an empty string.
        /// </summary>
        private string GetFamilyName(int option)
        {
            string family_name = "";
            switch (option)
            {
                case 1:
                    family_name = "PopisPoradi Soustava";
                    break;
                case 2:
                    family_name = "PopisPoradi Profil - ellipse";
                    break;
                case 3:
                    family_name = "PopisPoradi Profil - rectangular";
                    break;
                case 4:
                    family_name = "PopisPoradi Ose Soustava";
                    break;
                default:
                    break;
            }
            return family_name;
        }
    }
}
