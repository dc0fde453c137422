using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;

namespace RevitTools.PanelOpenings.Openings;

/// <summary>
///     Třída pro vyhledávání lokalizovaného řetezce apod.
/// </summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
public class Localization
{
    private static ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance",
         "CA1811:AvoidUncalledPrivateCode")]
    internal Localization()
    {
    }

    /// <summary>
    ///     Vrací ukládanou instanci ResourceManager použitou touto třídou.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                var temp = new ResourceManager("RevitTools.PanelOpenings.Openings.Localization", typeof(Localization).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///     Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
    ///     vyhledání prostředků pomocí této třídy s přetypováním.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
        get { return resourceCulture; }
        set { resourceCulture = value; }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Prostupy.
    /// </summary>
    public static string Prostupy_Button
    {
        get { return ResourceManager.GetString("Prostupy_Button", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Prostupy je nástroj pro procesy kontroly a řízení prostupů..
    /// </summary>
    public static string Prostupy_description
    {
        get { return ResourceManager.GetString("Prostupy_description", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Kategorie:.
    /// </summary>
    public static string Prostupy_FiltrUC_Kategorie
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_Kategorie", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Rozměr:.
    /// </summary>
    public static string Prostupy_FiltrUC_Rozmer
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_Rozmer", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Systém:.
    /// </summary>
    public static string Prostupy_FiltrUC_MEPSystem
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_MEPSystem", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Materiály:.
    /// </summary>
    public static string Prostupy_FiltrUC_Materialy
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_Materialy", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Přenes.
    /// </summary>
    public static string Prostupy_FiltrUC_btnExpandLeftMenu
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_btnExpandLeftMenu", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Iso.:.
    /// </summary>
    public static string Prostupy_FiltrUC_ExistMaterial
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_ExistMaterial", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Přidat.
    /// </summary>
    public static string Prostupy_FiltrUC_btnAddMaterial
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_btnAddMaterial", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Odebrat.
    /// </summary>
    public static string Prostupy_FiltrUC_btnRemoveMaterial
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_btnRemoveMaterial", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Šířka.
    /// </summary>
    public static string Prostupy_MultiEdit_Sirka
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_Sirka", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Výška.
    /// </summary>
    public static string Prostupy_MultiEdit_Vyska
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_Vyska", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Průměr.
    /// </summary>
    public static string Prostupy_MultiEdit_Prumer
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_Prumer", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Odsazení.
    /// </summary>
    public static string Prostupy_MultiEdit_Odsazeni
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_Odsazeni", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Požár. ucpávka.
    /// </summary>
    public static string Prostupy_MultiEdit_PozarUcpavka
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_PozarUcpavka", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Uložit.
    /// </summary>
    public static string Prostupy_MultiEdit_lblBtnSave
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_lblBtnSave", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Spojit.
    /// </summary>
    public static string Prostupy_MultiEdit_lblbtnMerge
    {
        get { return ResourceManager.GetString("Prostupy_MultiEdit_lblbtnMerge", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nastavit soubory.
    /// </summary>
    public static string Prostupy_NoveProstupy_btnSetFiles
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_btnSetFiles", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Hledej.
    /// </summary>
    public static string Prostupy_NoveProstupy_btnSeach
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_btnSeach", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Vytvořit vse.
    /// </summary>
    public static string Prostupy_NoveProstupy_btnCreateAll
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_btnCreateAll", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Požadavky na změny.
    /// </summary>
    public static string Prostupy_NoveProstupy_btnCreateRequestAll
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_btnCreateRequestAll", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nástroje.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnNastroje
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnNastroje", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Export do XLS.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnExport
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnExport", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Import z XLS.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnImport
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnImport", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Spojit.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblbtnMerge
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblbtnMerge", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Rozdělit.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnUnMerge
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnUnMerge", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Validuj.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnValidate
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnValidate", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Export chyb.
    /// </summary>
    public static string Prostupy_NoveProstupy_lblBtnExportChyby
    {
        get { return ResourceManager.GetString("Prostupy_NoveProstupy_lblBtnExportChyby", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nové.
    /// </summary>
    public static string Prostupy_ProstupyForm_Nove
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_Nove", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Požadavky.
    /// </summary>
    public static string Prostupy_ProstupyForm_Pozadavky
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_Pozadavky", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Prostupy.
    /// </summary>
    public static string Prostupy_ProstupyForm_Prostupy
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_Prostupy", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Aktualizace.
    /// </summary>
    public static string Prostupy_ProstupyForm_Aktualizace
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_Aktualizace", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Aktualizace.
    /// </summary>
    public static string Prostupy_ProstupyForm_lblBtnZmeny
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_lblBtnZmeny", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nastavení.
    /// </summary>
    public static string Prostupy_ProstupyForm_lblBtnSetup
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_lblBtnSetup", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Označení.
    /// </summary>
    public static string Prostupy_Grid_column1
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column1", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Stav.
    /// </summary>
    public static string Prostupy_Grid_column2
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column2", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Střední opening.
    /// </summary>
    public static string Prostupy_Grid_column3
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column3", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Start opening.
    /// </summary>
    public static string Prostupy_Grid_column4
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column4", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný End opening.
    /// </summary>
    public static string Prostupy_Grid_column5
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column5", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Overeni.
    /// </summary>
    public static string Prostupy_Grid_column6
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column6", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Správnost.
    /// </summary>
    public static string Prostupy_Grid_column7
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column7", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Zpráva.
    /// </summary>
    public static string Prostupy_Grid_column8
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column8", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný E-mail.
    /// </summary>
    public static string Prostupy_Grid_column9
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column9", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Celkem.
    /// </summary>
    public static string Prostupy_Grid_column10
    {
        get { return ResourceManager.GetString("Prostupy_Grid_column10", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Potrubí.
    /// </summary>
    public static string Prostupy_Type_Potrubí
    {
        get { return ResourceManager.GetString("Prostupy_Type_Potrubí", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Trubky.
    /// </summary>
    public static string Prostupy_Type_Trubky
    {
        get { return ResourceManager.GetString("Prostupy_Type_Trubky", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Instalační trubky.
    /// </summary>
    public static string Prostupy_Type_Instalační_trubky
    {
        get { return ResourceManager.GetString("Prostupy_Type_Instalační_trubky", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Kabelové lávky.
    /// </summary>
    public static string Prostupy_Type_Kabelové_lávky
    {
        get { return ResourceManager.GetString("Prostupy_Type_Kabelové_lávky", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Vše.
    /// </summary>
    public static string Prostupy_Type_Vše
    {
        get { return ResourceManager.GetString("Prostupy_Type_Vše", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný category.
    /// </summary>
    public static string Prostupy_Kategorie
    {
        get { return ResourceManager.GetString("Prostupy_Kategorie", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Konstru:.
    /// </summary>
    public static string Prostupy_SetFiler_lblArch
    {
        get { return ResourceManager.GetString("Prostupy_SetFiler_lblArch", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný MEP:.
    /// </summary>
    public static string Prostupy_SetFiler_lblMEP
    {
        get { return ResourceManager.GetString("Prostupy_SetFiler_lblMEP", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Storno.
    /// </summary>
    public static string Prostupy_SetFiler_btnStorno
    {
        get { return ResourceManager.GetString("Prostupy_SetFiler_btnStorno", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nastavení filtru.
    /// </summary>
    public static string Prostupy_SetFiler_Title
    {
        get { return ResourceManager.GetString("Prostupy_SetFiler_Title", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Filtr.
    /// </summary>
    public static string Prostupy_Filter
    {
        get { return ResourceManager.GetString("Prostupy_Filter", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Filtr.
    /// </summary>
    public static string Prostupy_Filter_Name
    {
        get { return ResourceManager.GetString("Prostupy_Filter_Name", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Elementy:.
    /// </summary>
    public static string Prostupy_Elementy
    {
        get { return ResourceManager.GetString("Prostupy_Elementy", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Aktuální akce: .
    /// </summary>
    public static string Prostupy_ProstupyForm_Aktualni_akce
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_Aktualni_akce", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Z.
    /// </summary>
    public static string Prostupy_Z
    {
        get { return ResourceManager.GetString("Prostupy_Z", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Element:.
    /// </summary>
    public static string CopySchedule_Element
    {
        get { return ResourceManager.GetString("CopySchedule_Element", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Vyber element z tabulky v aktuálním zobrazení.
    /// </summary>
    public static string CopySchedule_from_table
    {
        get { return ResourceManager.GetString("CopySchedule_from_table", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Chyba v importu..
    /// </summary>
    public static string CopySchedule_NoID
    {
        get { return ResourceManager.GetString("CopySchedule_NoID", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nastavení defaultních hodnot pro odsazení..
    /// </summary>
    public static string Prostupy_ProstupyForm_btnSetupOdsazeni_ToolTip
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_btnSetupOdsazeni_ToolTip", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Od:.
    /// </summary>
    public static string Prostupy_Setup_From
    {
        get { return ResourceManager.GetString("Prostupy_Setup_From", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Do:.
    /// </summary>
    public static string Prostupy_Setup_To
    {
        get { return ResourceManager.GetString("Prostupy_Setup_To", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Odsazení:.
    /// </summary>
    public static string Prostupy_Setup_Offset
    {
        get { return ResourceManager.GetString("Prostupy_Setup_Offset", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Hotovo..
    /// </summary>
    public static string Room_Floors_done
    {
        get { return ResourceManager.GetString("Room_Floors_done", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Hledám prostupy . . . .
    /// </summary>
    public static string Prostupy_ProstupyForm_SearchOpen
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_SearchOpen", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nebyly vytvořeny žádne žádosti k odeslání..
    /// </summary>
    public static string Prostupy_ProstupyForm_RequestNotCreated
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_RequestNotCreated", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Exportovano..
    /// </summary>
    public static string Prostupy_ProstupyForm_ExportDone
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_ExportDone", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Importovano..
    /// </summary>
    public static string Prostupy_ProstupyForm_ImportDone
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_ImportDone", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nenasly se žádne prostupy. Je nutné vyhledat prostupy..
    /// </summary>
    public static string Prostupy_ProstupyForm_NoRequestOpenings
    {
        get { return ResourceManager.GetString("Prostupy_ProstupyForm_NoRequestOpenings", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Nebyl nalezen excel pro nacitani. 
    ///Ujistete se, ze je otevren pouze jeden excel soubor..
    /// </summary>
    public static string copychedule_NoImport
    {
        get { return ResourceManager.GetString("copychedule_NoImport", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Operace není povolena pro elementy nafiltrované z 2D pohledu. Zvol prosím jiný pohled (např. 3D)..
    /// </summary>
    public static string DimensionLineCommand_wrongView
    {
        get { return ResourceManager.GetString("DimensionLineCommand_wrongView", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Stornovány..
    /// </summary>
    public static string BtnStorno
    {
        get { return ResourceManager.GetString("BtnStorno", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Konstrukce:.
    /// </summary>
    public static string Prostupy_FiltrUC_KategorieArch
    {
        get { return ResourceManager.GetString("Prostupy_FiltrUC_KategorieArch", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Označte konstrukční element, pro který chcete vytvořit prostup..
    /// </summary>
    public static string TooltipAddOpening
    {
        get { return ResourceManager.GetString("TooltipAddOpening", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Označte konstrukční element, pro který chcete vytvořit prostup..
    /// </summary>
    public static string TooltipAddRequest
    {
        get { return ResourceManager.GetString("TooltipAddRequest", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Komentář.
    /// </summary>
    public static string TooltipComment
    {
        get { return ResourceManager.GetString("TooltipComment", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Odstranit.
    /// </summary>
    public static string TooltipRemove
    {
        get { return ResourceManager.GetString("TooltipRemove", resourceCulture); }
    }

    /// <summary>
    ///     Vyhledá lokalizovaný řetězec podobný Přiblížit.
    /// </summary>
    public static string TooltipZoom
    {
        get { return ResourceManager.GetString("TooltipZoom", resourceCulture); }
    }
}
