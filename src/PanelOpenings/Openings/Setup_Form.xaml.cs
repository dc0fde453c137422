using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelOpenings.Openings
{
  /// <summary>
  /// Interakční logika pro Setup_Form.xaml
  /// </summary>
  public partial class Setup_Form : Window
  {
    /// <summary>
    /// The lists are kept in SetupOdsazeni, where the openings' work reads them.
    /// </summary>
    public static ObservableCollection<SetupOdsazeni> setupOdsazeniPotrubi { get => SetupOdsazeni.setupOdsazeniPotrubi; set => SetupOdsazeni.setupOdsazeniPotrubi = value; }
    public static ObservableCollection<SetupOdsazeni> setupOdsazeniTrubky { get => SetupOdsazeni.setupOdsazeniTrubky; set => SetupOdsazeni.setupOdsazeniTrubky = value; }
    public static ObservableCollection<SetupOdsazeni> setupOdsazeniKabeloveLavky { get => SetupOdsazeni.setupOdsazeniKabeloveLavky; set => SetupOdsazeni.setupOdsazeniKabeloveLavky = value; }
    public static ObservableCollection<SetupOdsazeni> setupOdsazeniInstalacniTrubky { get => SetupOdsazeni.setupOdsazeniInstalacniTrubky; set => SetupOdsazeni.setupOdsazeniInstalacniTrubky = value; }

    /// <summary>
    /// Konstruktor
    /// </summary>
    public Setup_Form()
    {
      InitializeComponent();
      // All values in the grid are in millimetres.
      this.Title = Strings.setupVzdalenostiOdPrvku + " " + Strings.velikostiOtvoru + " [mm]";
    }

    /// <summary>
    /// inicializace formu
    /// </summary>
    public void initForm()
    {
      this.lblKategorie.Content = Strings.kategorie + ":";
      this.btnOk.Content = Strings.Ok;
      this.btnStorno.Content = Strings.Storno;

      // Selecting index 0 fires SelectionChanged, which binds the grid to cable trays. Call after
      // construction.
      this.cmbKategorie.SelectedIndex = 0;
    }

    /// <summary>
    /// Nacteni setupu
    /// </summary>
    public static void readSetup()
    {
      if (Setup_Form.setupOdsazeniTrubky.Count <= 0)
        setupOdsazeniTrubky = new ObservableCollection<SetupOdsazeni>(SetupSimpleDbf.Ixsato.SetupTrubky);

      if (Setup_Form.setupOdsazeniPotrubi.Count <= 0)
        setupOdsazeniPotrubi = new ObservableCollection<SetupOdsazeni>(SetupSimpleDbf.Ixsato.SetupPotrubi);

      if (Setup_Form.setupOdsazeniKabeloveLavky.Count <= 0)
        setupOdsazeniKabeloveLavky = new ObservableCollection<SetupOdsazeni>(SetupSimpleDbf.Ixsato.SetupKabeloveLavky);

      if (setupOdsazeniInstalacniTrubky.Count <= 0)
        setupOdsazeniInstalacniTrubky = new ObservableCollection<SetupOdsazeni>(SetupSimpleDbf.Ixsato.SetupInstalacniTrubky);

      // Cable trays and conduits always end with at least one default row. Potrubi and Trubky can
      // stay empty.
      if (Setup_Form.setupOdsazeniKabeloveLavky.Count <= 0)
      {
        SetupOdsazeni so = new SetupOdsazeni();
        so.apply(0);
        setupOdsazeniKabeloveLavky.Add(so);
      }

      if (Setup_Form.setupOdsazeniInstalacniTrubky.Count <= 0)
      {
        SetupOdsazeni so = new SetupOdsazeni();
        so.apply(0);
        setupOdsazeniInstalacniTrubky.Add(so);
      }
    }

    /// <summary>
    /// Storno
    /// </summary>
    private void btnStorno_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Ok
    /// </summary>
    private void btnOk_Click(object sender, RoutedEventArgs e)
    {
      ScreenSetup_DAL_SetupOdsazeni.save(Setup_Form.setupOdsazeniPotrubi);
      ScreenSetup_DAL_SetupOdsazeni.save(Setup_Form.setupOdsazeniTrubky);
      ScreenSetup_DAL_SetupOdsazeni.save(Setup_Form.setupOdsazeniKabeloveLavky);
      ScreenSetup_DAL_SetupOdsazeni.save(Setup_Form.setupOdsazeniInstalacniTrubky);


      // The lists are copied into the Ixsato setup and then persisted together by save.
      SetupSimpleDbf.Ixsato.SetupTrubky = setupOdsazeniTrubky.ToList<SetupOdsazeni>();
      SetupSimpleDbf.Ixsato.SetupPotrubi = setupOdsazeniPotrubi.ToList<SetupOdsazeni>();
      SetupSimpleDbf.Ixsato.SetupKabeloveLavky = setupOdsazeniKabeloveLavky.ToList<SetupOdsazeni>();
      SetupSimpleDbf.Ixsato.SetupInstalacniTrubky = setupOdsazeniInstalacniTrubky.ToList<SetupOdsazeni>();

      SetupSimpleDbf.Ixsato.save(null);

      this.Close();
    }

    /// <summary>
    /// Vybrano
    /// </summary>
    private void cmbKategorie_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Indexes follow the ComboBoxItem order in the XAML. Reordering the items needs a matching
      // change here.
      switch (this.cmbKategorie.SelectedIndex)
      {
        case 0:
          this.dgSetupOdsazeni.ItemsSource = Setup_Form.setupOdsazeniKabeloveLavky;
          break;
        case 1:
          this.dgSetupOdsazeni.ItemsSource = Setup_Form.setupOdsazeniInstalacniTrubky;
          break;
        case 2:
          this.dgSetupOdsazeni.ItemsSource = Setup_Form.setupOdsazeniPotrubi;
          break;
        case 3:
          this.dgSetupOdsazeni.ItemsSource = Setup_Form.setupOdsazeniTrubky;
          break;
      }
    }
  }
}
