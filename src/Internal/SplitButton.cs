/*
 * Ribbon split-button type derived from Button whose members, as written, do no work. IsVisible
 * always reports true, and the Button, GetButtonData and GetIncludedButton members return null.
 * The constructors and the create, update and visibility methods have empty bodies, so the four
 * private fields stay null.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using RevitTools.Factories;
using RevitTools.Managers;

namespace RevitTools.Internal
{
    public class SplitButton : Button
    {
        private PushButton LeadButton;
        private FunctionData FunctionData;
        private List<FunctionData> IncludedFunctions;
        private List<PushButton> IncludedButtons;

        public override bool IsVisible { get { return true; } }
        /// <summary>
        /// Fully qualified because this class's own name, SplitButton, would otherwise shadow the
        /// Revit API type inside this namespace.
        /// </summary>
        public Autodesk.Revit.UI.SplitButton Button { get { return null; } }

        public SplitButton(FunctionData buttonData, FunctionData functionData, RibbonPanel ribbonPanel, Action parentVisibility)
        {

        }

        public SplitButton(FunctionData buttonData, List<FunctionData> includedFunctions, RibbonPanel ribbonPanel, Action parentVisibility)
        {

        }



        protected override void Create(RibbonPanel ribbonPanel)
        {

        }

        private bool CreateOrNot()
        {            
            return true;
        }

        private void CreateIncludedButtons()
        {

        }

        private void CheckVisibility()
        {

        }

        private void LeadButtonVisibility()
        {

        }

        public override void UpdateLocalization()
        {

        }

        public override void UpdateImages()
        {

        }

        public override ButtonData GetButtonData()
        {
            return null;
        }

        /// <summary>
        /// Returns null for every name, so callers must treat a null result as no match.
        /// </summary>
        public override Button GetIncludedButton(string buttonName)
        {
            return null;
        }
    }
}
