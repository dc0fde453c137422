using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Shapes;
using Path = System.IO.Path;
using Button = System.Windows.Controls.Button;
using System.Linq;
using RevitTools.BIMBI;


namespace RevitTools.PanelOpenings.Openings
{
  /// <summary>
  /// Interakční logika pro Prostupy_Form.xaml
  /// </summary>
  public partial class Prostupy_Form : Page, IDockablePaneProvider
  {
    /// <summary>
    /// Must be assigned before init() is called, because init reads the active document from it.
    /// </summary>
    public UIDocument UIDocument;
    public Document document;
    /// <summary>
    /// Seznam typů materiálů, podstatné jméno v Setup_Form
    /// </summary>
    public List<int> materialsTypeIDChecked = null;
    public List<string> materialsType = null;

    public ProstupStatus prostupStatus;

    public Prostupy_Form()
    {
      // Runs before InitializeComponent, so it has finished before any child control in the XAML
      // is created.
      SetupSimpleDbf.init();
      InitializeComponent();
    }

    private void UcNoveProstupy_onUnMerge(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Turns the requests into openings.
    /// </summary>
    private void UcPozadavkyTop_onCreateAll(object sender, EventArgs e)
    {
      CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.InsertOtvor, data = ProstupsList.list.Where(pd => pd.ProstupStatus == ProstupStatus.Request).ToList() });
    }

    private void UcNoveProstupy_onValidate(object sender, EventArgs e)
    {
      CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.Validate });
    }

    private void UcMultiLineEdit_onMerge(object sender, EventArgs e)
    {
    }

    private void UcNoveProstupy_onMerge(object sender, EventArgs e)
    {
    }

    private void UcNoveProstupy_onExport(object sender, EventArgs e)
    {
    }

    private void UcNoveProstupy_onImport(object sender, EventArgs e)
    {
    }

    private void UcNoveProstupy_onCreateRequestAll(object sender, EventArgs e)
    {
      CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.InsertRequestAll, data = ProstupsList.list.Where(pd => pd.ProstupStatus == ProstupStatus.New).ToList() });
    }

    private void UcNoveProstupy_onCreateAll(object sender, EventArgs e)
    {
      CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.InsertOtvorAll, data = ProstupsList.list.Where(pd => pd.ProstupStatus == ProstupStatus.New).ToList() });
    }

    /// <summary>
    /// Finds the crossings of the chosen categories (none chosen: all) that have no opening yet
    /// and lists them after the placed openings.
    /// </summary>
    private void UcNoveProstupy_onSearch(object sender, EventArgs e)
    {
      List<Categorie> categories = ucNoveProstupy.SelectedItems.Values.OfType<Categorie>().ToList();
      if (categories.Count == 0)
        categories.Add(ucNoveProstupy.selectedCategory);
      UpdateListbox();
      foreach (Categorie category in categories)
        ProstupsList.list.AddRange(Prostup.getNewProstupy(document, category));
      this.ucPozadavkyTop.lbRqs.Items.Refresh();
      setCountProstupy();
    }

    /// <summary>
    /// Call after UIDocument is set. The order of setRevit, BeginInit and the data list init comes
    /// before anything reads the document.
    /// </summary>
    public void init()
    {
      LCSetup.setRevit(SetupApp.App);
      
      SetupSimpleDbf.BeginInit();
      SetupDataList.init();

      this.document = UIDocument.Document;

      varLogger.varPath = Path.GetTempPath();

      // Shared parameters are built only while the array is empty, so repeated init calls reuse
      // the first result.
      if (SetupRevit.SharedParams.Length == 0)
        SetupRevit.SharedParams = Prostup.setSharedParameters();
      
      initUcpavkaNames();

      setCountProstupy();

      Ohlasy ohlasy = new Ohlasy(PozadavkyList.list);

      ProgressBar progBar = new ProgressBar();
      // The merge button's content is replaced by a progress bar, so its original caption is no
      // longer shown.
      this.ucMultiLineEdit.btnMerge.Content = progBar;

      this.ucMultiLineEdit.parentForm = this;
      this.ucNoveProstupy.document = document;
      this.ucNoveProstupy.Items = new Dictionary<string, object>()
      {
        { Localization.Prostupy_Type_Potrubí, Categorie.Potrubi }, { Localization.Prostupy_Type_Trubky, Categorie.Trubky },
        { Localization.Prostupy_Type_Kabelové_lávky, Categorie.KabeloveLavky }, { Localization.Prostupy_Type_Instalační_trubky, Categorie.InstalacniTrubky }
      };
      this.ucPozadavkyTop.lbRqs.SelectionChanged += LbRqs_SelectionChanged;
      UpdateListbox();
    }

    private void initUcpavkaNames()
    {
    }

    /// <summary>
    /// Lists the openings placed in the model.
    /// </summary>
    public void UpdateListbox()
    {
      new ProstupsList(ProstupyCacheModel.GetProstups(document).Values.ToList());
      PozadavkyList.list = ProstupsList.list.Where(pd => pd.ProstupStatus == ProstupStatus.Request).ToList();
      this.ucPozadavkyTop.lbRqs.ItemsSource = ProstupsList.list;
      this.ucPozadavkyTop.lbRqs.Items.Refresh();
      setCountProstupy();
    }

    public void SelectListboxItems(List<ProstupDetail> details)
    {
      this.ucPozadavkyTop.lbRqs.SelectedItems.Clear();
      foreach (ProstupDetail pd in details)
        this.ucPozadavkyTop.lbRqs.SelectedItems.Add(pd);
    }

    /// <summary>
    /// Shows the list with the editor of the selected openings.
    /// </summary>
    public void changeUI()
    {
      this.hideAllTopMenu();
      this.ucPozadavkyTop.Visibility = Visibility.Visible;
      this.ucMultiLineEdit.Visibility = this.ucPozadavkyTop.lbRqs.SelectedItems.Count > 0 ? Visibility.Visible : Visibility.Hidden;
    }

    /// <summary>
    /// The openings chosen in the list go to the editor; one placed opening is also shown in the model.
    /// </summary>
    private void LbRqs_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      List<ProstupDetail> selected = this.ucPozadavkyTop.lbRqs.SelectedItems.OfType<ProstupDetail>().ToList();
      if (selected.Count == 0)
        return;
      this.ucMultiLineEdit.SetData(selected, selected.Last().ProstupStatus);
      if (selected.Count == 1 && selected[0].OtvorGuidID != null)
        CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.SetSectionBox, pd = selected[0] });
      changeUI();
    }

    private void findNewOpening(Categorie category)
    {
      this.ucNoveProstupy.btnAdd_Click(category);
    }

    /// <summary>
    /// Greys the four main tab buttons and hides every content control and progress label. btnZmeny
    /// is not reset here; setNeutralColor resets it.
    /// </summary>
    public void hideAllTopMenu()
    {

      this.btnNoveProstupy.Background = System.Windows.Media.Brushes.LightGray;
      this.btnPozadavky.Background = System.Windows.Media.Brushes.LightGray;
      this.btnVytvoreneProstupy.Background = System.Windows.Media.Brushes.LightGray;
      this.btnAktualizace.Background = System.Windows.Media.Brushes.LightGray;

      this.ucNoveProstupy.Visibility = Visibility.Hidden;
      this.ucMultiLineEdit.Visibility = Visibility.Hidden;
      this.ucPozadavkyTop.Visibility = Visibility.Hidden;
      this.gdProgress.Visibility = Visibility.Hidden;
      this.lblBarDocument.Visibility = Visibility.Hidden;
      this.lblBarMain.Visibility = Visibility.Hidden;
    }


    /// <summary>
    /// Revit calls this when the pane is registered. On its first show the page docks on the right.
    /// </summary>
    public void SetupDockablePane(DockablePaneProviderData data)
    {
      data.FrameworkElement = this as System.Windows.FrameworkElement;
      data.InitialState = new DockablePaneState();
      data.InitialState.DockPosition = DockPosition.Right;
    }

    /// <summary>
    /// Disables the whole Revit main window, not just this pane. Each call needs a matching
    /// enableForm.
    /// </summary>
    public void disableForm()
    {
      System.Windows.Application.Current.MainWindow.IsEnabled = false;
    }
    public void enableForm()
    {
      System.Windows.Application.Current.MainWindow.IsEnabled = true;
    }

    public void setCountProstupy()
    {
      this.lblBarMain.Content = ProstupsList.list.Count;
    }


    /// <summary>
    /// Opens as a modal dialog owned by the Revit window, so this handler blocks until the dialog
    /// is closed.
    /// </summary>
    private void btnSetupOdsazeni_Click(object sender, RoutedEventArgs e)
    {
      Setup_Form form = new Setup_Form();
      form.Owner = System.Windows.Application.Current.MainWindow;
      form.ShowDialog();
    }

    private void btnAktualizace_Click(object sender, RoutedEventArgs e)
    {
      this.setNeutralColor();

      this.btnAktualizace.Background = System.Windows.Media.Brushes.LightGray;
      Update_Form form = new Update_Form(this);
      form.Owner = System.Windows.Application.Current.MainWindow;

      // The update runs straight away without showing the form. Update_Form gets this page so it
      // can act on it.
      form.btnUpdateDbf_Click(null, null);
    }

    private void btnVytvoreneProstupy_Click(object sender, RoutedEventArgs e)
    {
      this.setNeutralColor();
      UpdateListbox();
      changeUI();
    }

    private void btnPozadavky_Click(object sender, RoutedEventArgs e)
    {
      this.setNeutralColor();
      this.ucPozadavkyTop.lbRqs.Focus();
    }

    private void btnNoveProstupy_Click(object sender, RoutedEventArgs e)
    {
      this.setNeutralColor();
      this.hideAllTopMenu();
      this.ucNoveProstupy.Visibility = Visibility.Visible;
      this.ucPozadavkyTop.Visibility = Visibility.Visible;
    }

    private void setNeutralColor()
    {
      this.btnNoveProstupy.Background = System.Windows.Media.Brushes.LightGray;
      this.btnPozadavky.Background = System.Windows.Media.Brushes.LightGray;
      this.btnVytvoreneProstupy.Background = System.Windows.Media.Brushes.LightGray;
      this.btnAktualizace.Background = System.Windows.Media.Brushes.LightGray;
      this.btnZmeny.Background = System.Windows.Media.Brushes.LightGray;
    }

    private void btnZmeny_Click(object sender, RoutedEventArgs e)
    {
      this.setNeutralColor();
    }

    /// <summary>
    /// Zmena výběru v elementu a zjištění prostupu
    /// </summary>
    /// <param name="elIDs"></param>
    public void selectChange(List<ElementId> elIDs)
    {
      this.setNeutralColor();

      // Marks the new-openings tab as the active one.
      this.btnNoveProstupy.Background = System.Windows.Media.Brushes.Bisque;

      // Clears any selected request before the element is looked up.
      ucNoveProstupy.setPozadavek(null);

      Element el = document.GetElement(elIDs[0]);

      ProstupDetail existingOpening = ProstupsList.getProstup(el);

      // An existing opening is wrapped in a one-item list. Otherwise the category combo box is
      // searched.
      if (existingOpening != null)
      {
        List<ProstupDetail> list = new List<ProstupDetail>() {existingOpening};
        
        new ProstupsList(list);
      }
      else
      {
        ucNoveProstupy.searchComboBoxCategory();
      }
    }


    private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
    {}

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {}
  }
}
