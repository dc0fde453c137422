using Autodesk.Revit.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace RevitTools.Internal
{
    public class PluginLanguage
    {
        public event EventHandler<CultureInfo> CultureChanged;
        public Region Region;

        CultureInfo Culture;
        /// <summary>
        /// The setter does not raise CultureChanged. Callers must call RaiseCultureChanged when
        /// listeners should update.
        /// </summary>
        public CultureInfo ActiveCulture
        {
            get => Culture;
            set
            {
                Culture = value;

                // Sets the current thread's UI culture for immediate resource lookups, and the
                // default so threads started later use the same language.
                CultureInfo.CurrentUICulture = Culture;
                CultureInfo.DefaultThreadCurrentUICulture = Culture;
            }
        }


        public List<CultureInfo> AvailableLanguages => null;


        public PluginLanguage(LanguageType revitLanguage)
        {
            InitializeProperties(revitLanguage);
        }

        private void InitializeProperties(LanguageType revitLanguage)
        {
            Region = null;
            // The culture is set before toolbars and forms are localized, so both load resources
            // in the chosen language.
            ActiveCulture = GetLanguage(revitLanguage);
            SetToolbarsLocalization();
            SetFormsLocalization();
        }

        private CultureInfo GetLanguage(LanguageType revitLanguage)
        {
            return default(CultureInfo);
        }

        private CultureInfo GetSavedLanguage()
        {
            return default(CultureInfo);
        }

        private void SetToolbarsLocalization()
        {
        }

        private void SetFormsLocalization()
        {
        }

        public void RaiseCultureChanged()
        {
            // Sends this instance as sender and the active culture as the argument.
            CultureChanged?.Invoke(this, ActiveCulture);
        }
    }
}
