using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;
using RevitTools.Controls;
using RevitTools.PanelDucts.AddParameters;
using RevitTools.PanelDucts.DuctAnnotation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static RevitTools.PanelDucts.AddParameters.AddParameters_Form;

namespace RevitTools.PanelDucts.DeleteFittings
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public partial class DeleteFitting_Form : Window
    {
        #region Properties

        public UIApplication uiApp;

        public UIDocument uiDoc;

        public Document document;

        public View view;

        private ObservableCollection<FamilyList> FamilyListDuctRound;

        private ObservableCollection<FamilyList> FamilyListDuctSquare;

        private ObservableCollection<FamilyList> FamilyListPipe;

        #endregion Properties

        /// <summary>
        /// Runs once per type before first use. If LicenseManager.Validate throws, the type fails
        /// to initialize and no instance of the form can be created.
        /// </summary>
        static DeleteFitting_Form()
        {
            LicenseManager.Validate(typeof(DeleteFitting_Form));
        }

        public DeleteFitting_Form()
        {
            // This check runs before InitializeComponent, so it happens before any control is
            // built.
            Ixsato.Licence.Application.initValidate(Repositories.FlexloggerCode);

            InitializeComponent();

            // Vyplnění comboboxů se seznamem tvarovek 

            FamilyListDuctRound = new ObservableCollection<FamilyList>();
            // Each combo box is bound to its own ObservableCollection. Items added to the
            // collection later appear without resetting ItemsSource.
            cbDuctRound.ItemsSource = FamilyListDuctRound;

            FamilyListDuctSquare = new ObservableCollection<FamilyList>();
            cbDuctSquare.ItemsSource = FamilyListDuctSquare;

            FamilyListPipe = new ObservableCollection<FamilyList>();
            cbPipe.ItemsSource = FamilyListPipe;
        }

        /// <summary>
        /// Fills the choice lists with the fitting families of the document: duct fittings by the
        /// shape of their connectors, pipe fittings as they are. The value of a choice is the
        /// family id.
        /// </summary>
        public void fillFamilies()
        {
            foreach (Family family in new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().Where(f => f.GetFamilySymbolIds().Count > 0))
            {
                if (family.FamilyCategory?.BuiltInCategory == BuiltInCategory.OST_DuctFitting)
                    (IsSquareOrRound(document, family) == ConnectorProfileType.Round ? FamilyListDuctRound : FamilyListDuctSquare).Add(new FamilyList(family));
                else if (family.FamilyCategory?.BuiltInCategory == BuiltInCategory.OST_PipeFitting)
                    FamilyListPipe.Add(new FamilyList(family));
            }
            cbDuctRound.SelectedValuePath = cbDuctSquare.SelectedValuePath = cbPipe.SelectedValuePath = nameof(FamilyList.Id);
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            start();
        }

        /// <summary>
        /// Gets the first symbol id of the family, so the family must have at least one symbol or
        /// First() throws.
        /// </summary>
        public ConnectorProfileType IsSquareOrRound(Document document, Family familyType)
        {
            // ID principal connectoru
            int intPrincipalConnector = familyType.GetFamilySymbolIds().First().IntegerValue;

            // Connectory v tvarovce: a symbol has none, so a placed instance of it is read
            FamilyInstance familyInstancePrincipalConnector = new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .FirstOrDefault(instance => instance.Symbol?.Id.IntegerValue == intPrincipalConnector);

            // Returns the Shape of the first non-null connector. With no placed instance or no
            // connectors it returns default(ConnectorProfileType).
            foreach (Connector connector in familyInstancePrincipalConnector?.MEPModel.ConnectorManager.Connectors ?? new ConnectorSet())
            {
                if (connector != null)
                {
                    return connector.Shape;
                }
            }
            return default;
        }

        /// <summary>
        /// Every combo box needs a selection. A null SelectedValue throws on ToString before the
        /// remaining keys are written. The ids are saved first and then read back below from the
        /// same ini keys.
        /// </summary>
        public void start()
        {
            // ulozeni vybranych ID do ini
            SettingsIni.WriteIni("DeleteFitting", "Round", cbDuctRound.SelectedValue.ToString());
            SettingsIni.WriteIni("DeleteFitting", "Square", cbDuctSquare.SelectedValue.ToString());
            SettingsIni.WriteIni("DeleteFitting", "Pipe", cbPipe.SelectedValue.ToString());

            // Prompts a rectangle pick for duct fittings. A second pick for pipe fittings comes
            // only when the first returns nothing, so one run handles one category.
            List<Element> selectedElements = ElementUtils.GetSelectedElements(BuiltInCategory.OST_DuctFitting);

            if (selectedElements.Count == 0)
                selectedElements = ElementUtils.GetSelectedElements(BuiltInCategory.OST_PipeFitting);

            // Deleting and placing fittings changes the model.
            using (Transaction transaction = new Transaction(uiDoc.Document, Localization.DeleteFittingTitle))
            {
            transaction.Start();
            foreach (Element item in selectedElements)
            {
                FamilyInstance fi = item as FamilyInstance;

                // The fittings of ducts take the duct branch, those of pipes the pipe branch.
                string className = fi.Category.BuiltInCategory == BuiltInCategory.OST_DuctFitting ? "Duct" : "Pipe";

                Document document = fi.Document;

                Family familyType = null;

                if (fi.Category.BuiltInCategory == BuiltInCategory.OST_DuctFitting)
                {
                    // Round duct fittings use the family id stored under "Round", the others the one
                    // under "Square". The stored text must parse as an integer or int.Parse throws.
                    familyType = document.GetElement(new ElementId(int.Parse(SettingsIni.GetIni("DeleteFitting", IsSquareOrRound(document, fi.Symbol.Family) == ConnectorProfileType.Round ? "Round" : "Square")))) as Family;
                }
                else if (fi.Category.BuiltInCategory == BuiltInCategory.OST_PipeFitting)
                {
                    familyType = document.GetElement(new ElementId(int.Parse(SettingsIni.GetIni("DeleteFitting", "Pipe")))) as Family;
                }

                // familyType stays null when the fitting matched neither category, so the fitting
                // must be a duct or pipe fitting. The first symbol of the family becomes the
                // replacement type.
                FamilySymbol familySymbol = document.GetElement(familyType.GetFamilySymbolIds().First()) as FamilySymbol;
                BuiltInCategory builtInCategory;
                bool parametr = familySymbol.TryGetBuiltInCategory(out builtInCategory);

                // Symbols must be active before NewFamilyInstance can place them, so activation
                // comes before any fitting is created.
                ActivateFamily(document, familyType); // aktivovani rodiny

                // Ducts
                if (className == "Duct"
                    && fi.Category.BuiltInCategory == BuiltInCategory.OST_DuctFitting
                    && builtInCategory == BuiltInCategory.OST_DuctFitting
                    && fi.Symbol != familySymbol)
                {
                    // Reached only when the family's category matches the fitting and the fitting
                    // is not already of that symbol. A family of another profile than the fitting's
                    // shows the message, and break stops the loop for every remaining fitting.
                    if (IsSquareOrRound(document, familyType) == IsSquareOrRound(document, fi.Symbol.Family))
                    {
                        // Location
                        // A fitting stands at a point.
                        XYZ endPoint = ((LocationPoint)item.Location).Point;

                        // Vybrany kolektor
                        var elementToChange = item as FamilyInstance;

                        // Only fittings outside a system are replaced. Fittings in a system pass
                        // through unchanged.
                        bool isInSystem = elementToChange.MEPModel.AssociatedSystem != null;

                        System.Diagnostics.Debug.WriteLine("isInSystem = " + isInSystem);

                        // Sizes are read in millimetres before the old fitting is deleted. A
                        // parameter missing on the old fitting leaves 0, and that 0 is written to
                        // the new fitting if the new fitting has the parameter.
                        double dH1 = 0, dW1 = 0, dD1 = 0;

                        // sada pro vypocet pri zmene family tvarovky
                        Parameter para = elementToChange.LookupParameter("Height");
                        if (para != null)
                            dH1 = UnitUtils.ConvertFromInternalUnits(para.AsDouble(), DisplayUnitType.DUT_MILLIMETERS);

                        para = elementToChange.LookupParameter("Width");
                        if (para != null)
                            dW1 = UnitUtils.ConvertFromInternalUnits(para.AsDouble(), DisplayUnitType.DUT_MILLIMETERS);

                        para = elementToChange.LookupParameter("Diameter");
                        if (para != null)
                            dD1 = UnitUtils.ConvertFromInternalUnits(para.AsDouble(), DisplayUnitType.DUT_MILLIMETERS);

                        FamilyInstance newConnection;

                        if (!isInSystem)
                        {
                            // Partner connectors are gathered before deletion, because the old
                            // connectors go away with the element. Connectors owned by the fitting
                            // itself are skipped and duplicates are kept out.
                            List<ConnectorSet> elementConnectorSets = new List<ConnectorSet>();
                            List<Connector> connectors = new List<Connector>();

                            foreach (Connector con in GetConnectors(elementToChange))
                            {
                                elementConnectorSets.Add(con.AllRefs);
                            }

                            foreach (ConnectorSet conSet in elementConnectorSets)
                            {
                                foreach (Connector con in conSet)
                                {
                                    if (con.Owner.Id != elementToChange.Id)
                                    {
                                        if (!connectors.Contains(con))
                                        {
                                            connectors.Add(con);
                                        }
                                    }
                                }
                            }

                            // maze tvarovku
                            view = uiDoc.ActiveView;

                            // uiDoc must be set by the caller. Deletion goes through
                            // uiDoc.Document while creation uses the fitting's own document, so
                            // both must be the same document.
                            uiDoc.Document.Delete(elementToChange.Id);

                            // nova tvarovka
                            newConnection = document.Create.NewFamilyInstance(endPoint, familySymbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                            // Sets SYMBOL_NAME_PARAM to the symbol name and then assigns Symbol,
                            // so the new instance always ends up with familySymbol.
                            foreach (Parameter param in newConnection.Parameters)
                            {
                                if ((param.Definition as InternalDefinition).BuiltInParameter == BuiltInParameter.SYMBOL_NAME_PARAM)
                                {
                                    param.Set(familySymbol.Name);
                                }
                            }

                            newConnection.Symbol = familySymbol;

                            // Every new connector is tried against every stored partner connector.
                            foreach (Connector conn in GetConnectors(newConnection))
                            {
                                foreach (Connector conn2 in connectors)
                                {
                                    if (IsCompatibleConnector(conn, conn2))
                                    {
                                        conn2.ConnectTo(conn);
                                    }
                                }
                            }

                            // update parametru
                            para = newConnection.LookupParameter("Height");
                            // Sizes are written back after reconnecting. ConvertToInternalUnits
                            // reverses the earlier conversion, e.g. 250 mm becomes about 0.8202
                            // ft.
                            if (para != null)
                                para.Set(UnitUtils.ConvertToInternalUnits(dH1, DisplayUnitType.DUT_MILLIMETERS));

                            para = newConnection.LookupParameter("Width");
                            if (para != null)
                                para.Set(UnitUtils.ConvertToInternalUnits(dW1, DisplayUnitType.DUT_MILLIMETERS));

                            para = newConnection.LookupParameter("Diameter");
                            if (para != null)
                                para.Set(UnitUtils.ConvertToInternalUnits(dD1, DisplayUnitType.DUT_MILLIMETERS));
                        }
                    }
                    else
                    {
                        MessageBox.Show(Localization.DeleteFittingSetSettings + "\n" + familyType.Name);
                        break;
                    }
                }
                // Pipe
                else if (className == "Pipe"
                         && fi.Category.BuiltInCategory == BuiltInCategory.OST_PipeFitting
                         && builtInCategory == BuiltInCategory.OST_PipeFitting
                         && fi.Symbol != familySymbol)
                {
                    // Location
                    // A fitting stands at a point.
                    XYZ endPoint = ((LocationPoint)item.Location).Point;

                    // Vybrany kolektor
                    var elementToChange = item as FamilyInstance;

                    // Pipe fittings follow the same steps as ducts but carry only Diameter and
                    // skip the round check.
                    bool isInSystem = elementToChange.MEPModel.AssociatedSystem != null;

                    System.Diagnostics.Debug.WriteLine("isInSystem = " + isInSystem);

                    double dD1 = 0;

                    // sada pro vypocet pri zmene family tvarovky
                    Parameter para = null;

                    para = elementToChange.LookupParameter("Diameter");
                    if (para != null)
                        dD1 = UnitUtils.ConvertFromInternalUnits(para.AsDouble(), DisplayUnitType.DUT_MILLIMETERS);

                    FamilyInstance newConnection;

                    // As for ducts, a pipe fitting in a system is left unchanged.
                    if (!isInSystem)
                    {
                        List<ConnectorSet> elementConnectorSets = new List<ConnectorSet>();
                        List<Connector> connectors = new List<Connector>();

                        foreach (Connector con in GetConnectors(elementToChange))
                        {
                            elementConnectorSets.Add(con.AllRefs);
                        }

                        foreach (ConnectorSet conSet in elementConnectorSets)
                        {
                            foreach (Connector con in conSet)
                            {
                                if (con.Owner.Id != elementToChange.Id)
                                {
                                    if (!connectors.Contains(con))
                                    {
                                        connectors.Add(con);
                                    }
                                }
                            }
                        }

                        // maze tvarovku
                        view = uiDoc.ActiveView;

                        // Partners are collected above, before this delete, for the same reason as
                        // in the duct branch.
                        uiDoc.Document.Delete(elementToChange.Id);

                        // nova tvarovka
                        newConnection = document.Create.NewFamilyInstance(endPoint, familySymbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                        foreach (Parameter param in newConnection.Parameters)
                        {
                            if ((param.Definition as InternalDefinition).BuiltInParameter == BuiltInParameter.SYMBOL_NAME_PARAM)
                            {
                                param.Set(familySymbol.Name);
                            }
                        }

                        newConnection.Symbol = familySymbol;

                        foreach (Connector conn in GetConnectors(newConnection))
                        {
                            foreach (Connector conn2 in connectors)
                            {
                                if (IsCompatibleConnector(conn, conn2))
                                {
                                    conn2.ConnectTo(conn);
                                }
                            }
                        }

                        // update parametru
                        para = newConnection.LookupParameter("Diameter");
                        if (para != null)
                            para.Set(UnitUtils.ConvertToInternalUnits(dD1, DisplayUnitType.DUT_MILLIMETERS));
                    }
                }
            }
            transaction.Commit();
            }
        }

        /// <summary>
        /// Skips the first double quote plus the two characters after it, then drops the last three
        /// characters. For example k"--Family--" gives Family. A string shorter than the offsets
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string TextFromComboBox()
        {
            String cbItem = cbDuctRound.SelectedItem.ToString();
            int startIndex = cbItem.IndexOf('"') + 3;
            string str = cbItem.Substring(startIndex, cbItem.Length - 3 - startIndex);

            return str;
        }

        private void chbVykreslit_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void chbVykreslit_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Activates every inactive symbol of the family, not only the one placed. Activate changes
        /// the document, so a transaction must be open.
        /// </summary>
        private void ActivateFamily(Document document, Family familyType)
        {
            foreach (ElementId id in familyType.GetFamilySymbolIds())
            {
                FamilySymbol symbol = familyType.Document.GetElement(id) as FamilySymbol;
                if (!symbol.IsActive)
                {
                    symbol.Activate();
                }
            }
        }
    }
}
