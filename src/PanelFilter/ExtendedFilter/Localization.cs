using System.Globalization;
using System.Resources;

namespace RevitTools.PanelFilter.ExtendedFilter;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    [DebuggerNonUserCodeAttribute()]
    [LicenseProvider(typeof(Licensing.ToolLicenseProvider))]
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Localization
    {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        static Localization()
        {
            LicenseManager.Validate(typeof(Localization));
        }
        
        internal Localization()
        {
        }
        
        [EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager(typeof(Localization).FullName, typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        public static string filter_celecislo
        {
            get
            {
                return ResourceManager.GetString("filter_celecislo", resourceCulture);
            }
        }
        
        public static string filter_ciselnik
        {
            get
            {
                return ResourceManager.GetString("filter_ciselnik", resourceCulture);
            }
        }
        
        public static string filter_filtrovat
        {
            get
            {
                return ResourceManager.GetString("filter_filtrovat", resourceCulture);
            }
        }
        
        public static string filter_grid_Hodnota
        {
            get
            {
                return ResourceManager.GetString("filter_grid_Hodnota", resourceCulture);
            }
        }
        
        public static string filter_grid_Jednotka
        {
            get
            {
                return ResourceManager.GetString("filter_grid_Jednotka", resourceCulture);
            }
        }
        
        public static string filter_grid_Nazev
        {
            get
            {
                return ResourceManager.GetString("filter_grid_Nazev", resourceCulture);
            }
        }
        
        public static string filter_grid_Operator
        {
            get
            {
                return ResourceManager.GetString("filter_grid_Operator", resourceCulture);
            }
        }
        
        public static string filter_grid_Pouzit
        {
            get
            {
                return ResourceManager.GetString("filter_grid_Pouzit", resourceCulture);
            }
        }
        
        public static string filter_grouplevel1
        {
            get
            {
                return ResourceManager.GetString("filter_grouplevel1", resourceCulture);
            }
        }
        
        public static string filter_header
        {
            get
            {
                return ResourceManager.GetString("filter_header", resourceCulture);
            }
        }
        
        public static string filter_kategorie
        {
            get
            {
                return ResourceManager.GetString("filter_kategorie", resourceCulture);
            }
        }
        
        public static string filter_main
        {
            get
            {
                return ResourceManager.GetString("filter_main", resourceCulture);
            }
        }
        
        public static string filter_main_description
        {
            get
            {
                return ResourceManager.GetString("filter_main_description", resourceCulture);
            }
        }
        
        public static string filter_main_down
        {
            get
            {
                return ResourceManager.GetString("filter_main_down", resourceCulture);
            }
        }
        
        public static string filter_main_form_header
        {
            get
            {
                return ResourceManager.GetString("filter_main_form_header", resourceCulture);
            }
        }
        
        public static string filter_main_groupby
        {
            get
            {
                return ResourceManager.GetString("filter_main_groupby", resourceCulture);
            }
        }
        
        public static string filter_main_omezeny_vyber1
        {
            get
            {
                return ResourceManager.GetString("filter_main_omezeny_vyber1", resourceCulture);
            }
        }
        
        public static string filter_main_project
        {
            get
            {
                return ResourceManager.GetString("filter_main_project", resourceCulture);
            }
        }
        
        public static string filter_main_selection
        {
            get
            {
                return ResourceManager.GetString("filter_main_selection", resourceCulture);
            }
        }
        
        public static string filter_main_up
        {
            get
            {
                return ResourceManager.GetString("filter_main_up", resourceCulture);
            }
        }
        
        public static string filter_main_view
        {
            get
            {
                return ResourceManager.GetString("filter_main_view", resourceCulture);
            }
        }
        
        public static string filter_mistnost
        {
            get
            {
                return ResourceManager.GetString("filter_mistnost", resourceCulture);
            }
        }
        
        public static string filter_msg1
        {
            get
            {
                return ResourceManager.GetString("filter_msg1", resourceCulture);
            }
        }
        
        public static string filter_msg2
        {
            get
            {
                return ResourceManager.GetString("filter_msg2", resourceCulture);
            }
        }
        
        public static string filter_msg3
        {
            get
            {
                return ResourceManager.GetString("filter_msg3", resourceCulture);
            }
        }
        
        public static string filter_msg4
        {
            get
            {
                return ResourceManager.GetString("filter_msg4", resourceCulture);
            }
        }
        
        public static string filter_podlazi
        {
            get
            {
                return ResourceManager.GetString("filter_podlazi", resourceCulture);
            }
        }
        
        public static string filter_pripravujidata
        {
            get
            {
                return ResourceManager.GetString("filter_pripravujidata", resourceCulture);
            }
        }
        
        public static string filter_retezec
        {
            get
            {
                return ResourceManager.GetString("filter_retezec", resourceCulture);
            }
        }
        
        public static string filter_Skryt_parametry
        {
            get
            {
                return ResourceManager.GetString("filter_Skryt_parametry", resourceCulture);
            }
        }
        
        public static string filter_Zobrazit_parametry
        {
            get
            {
                return ResourceManager.GetString("filter_Zobrazit_parametry", resourceCulture);
            }
        }
        
        public static string filter_zobrazitvyberq
        {
            get
            {
                return ResourceManager.GetString("filter_zobrazitvyberq", resourceCulture);
            }
        }
        
        public static string FiltrKonciS
        {
            get
            {
                return ResourceManager.GetString("FiltrKonciS", resourceCulture);
            }
        }
        
        public static string FiltrMensiNez
        {
            get
            {
                return ResourceManager.GetString("FiltrMensiNez", resourceCulture);
            }
        }
        
        public static string FiltrMensiRovno
        {
            get
            {
                return ResourceManager.GetString("FiltrMensiRovno", resourceCulture);
            }
        }
        
        public static string FiltrNerovno
        {
            get
            {
                return ResourceManager.GetString("FiltrNerovno", resourceCulture);
            }
        }
        
        public static string FiltrObsahuje
        {
            get
            {
                return ResourceManager.GetString("FiltrObsahuje", resourceCulture);
            }
        }
        
        public static string FiltrRovno
        {
            get
            {
                return ResourceManager.GetString("FiltrRovno", resourceCulture);
            }
        }
        
        public static string FiltrVetsiNez
        {
            get
            {
                return ResourceManager.GetString("FiltrVetsiNez", resourceCulture);
            }
        }
        
        public static string FiltrVetsiRovno
        {
            get
            {
                return ResourceManager.GetString("FiltrVetsiRovno", resourceCulture);
            }
        }
        
        public static string FiltrZacinaS
        {
            get
            {
                return ResourceManager.GetString("FiltrZacinaS", resourceCulture);
            }
        }
    }
