using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Wraps one element and resolves its level when constructed. The constructor throws
    /// InvalidProgramException for a null element, a null or INVALID category, or a missing
    /// bounding box. WriteToParameter then writes the level name or an elevation.
    /// </summary>
    public class ElementContainer
    {
        // ******************************************************************************* //
        // PRIVATE FIELDS
        // ******************************************************************************* //
        private Element Element;
        private Level Level;
        private BuiltInCategory Category;

        // ******************************************************************************* //
        // PUBLIC PROPERTIES
        // ******************************************************************************* //
        public string LevelName
        {
            get
            {
                // Returned when no level was resolved. LevelName also compares the extracted name
                // against this value.
                string unknownLevel = "GN";

                if(Level == null)
                {
                    return unknownLevel;
                }

                string stringToReplace = "Nivel";

                // The search for "Nivel" ignores spaces and case. The index comes from this
                // stripped, upper-cased string.
                string reference = Level.Name.Replace(" ", string.Empty).ToUpper();

                int indexNivel = reference.IndexOf(stringToReplace.ToUpper());

                // An index above 0 keeps the text before "Nivel", and 0 keeps the text after it.
                // For example, "Nivel 1" gives " 1" and "Planta Nivel" gives "Planta". If "Nivel"
                // is absent, the result is the stripped upper-cased name, so "Sotano 1" gives
                // "SOTANO1".
                string levelExtractedFromReference = indexNivel > 0 ? Level.Name.Substring(0, indexNivel) :
                    indexNivel == 0 ? Level.Name.Substring(indexNivel + stringToReplace.Length) :
                    reference;

                // With ParameterLevel on, the extracted name is used only while the element's
                // LEVEL parameter is empty. With it off, the extracted name is used only when
                // LEVEL is empty and the extraction gave "GN". Every other case returns the LEVEL
                // value. An element without LEVEL counts as having it empty.
                return Properties.Settings.Default.ParameterLevel
                    ? Element.LookupParameter(Constants.ParametersNames.LEVEL)?.HasValue != true
                        ? levelExtractedFromReference
                        : Element.GetParameterAsString(Element.LookupParameter(Constants.ParametersNames.LEVEL))
                    : (Element.LookupParameter(Constants.ParametersNames.LEVEL)?.HasValue != true && levelExtractedFromReference == "GN")
                    ? levelExtractedFromReference
                    : Element.GetParameterAsString(Element.LookupParameter(Constants.ParametersNames.LEVEL));
            }
        }

        // ******************************************************************************* //
        // CONSTRUCTOR
        // ******************************************************************************* //

        public ElementContainer(Element element)
        {
            // Element and Category must be set first, because the bounding-box check and the level
            // lookup read them.
            InitializeProperties(element);
            // A missing bounding box throws here, so GetLevelBasedOnCategory can read
            // get_BoundingBox(null) directly.
            ValidateBoundingBox();
            GetElementLevel();
        }

        // ******************************************************************************* //
        // PRIVATE METHODS
        // ******************************************************************************* //

        /// <summary>
        /// Inicializa las propiedades del contenedor. Si algo falla se lanza una excepción.
        /// </summary>
        /// <param name="element"></param>
        /// <exception cref="InvalidProgramException"></exception>
        private void InitializeProperties(Element element)
        {
            Element = element;
           
            if (Element == null)
            {
                throw new InvalidProgramException($"Empty element.");
            }

            if(Element.Category == null)
            {
                throw new InvalidProgramException($"Category for element {Element.Id} is null.");
            }

            Category = (BuiltInCategory)Element.Category.Id.IntegerValue;
            if(Category == BuiltInCategory.INVALID)
            {
                throw new InvalidProgramException($"Invalid category for element {Element.Id}.");
            }
        }

        private void ValidateBoundingBox()
        {
            BoundingBoxXYZ boundingBox = Element.get_BoundingBox(null);

            if(boundingBox == null)
            {
                throw new InvalidProgramException($"Element without bounding box {Element.Id}.");
            }
        }

        /// <summary>
        /// Get the Element assigned Level.
        /// </summary>
        private void GetElementLevel()
        {
            // Category picks the level source. Unlisted categories match the LEVEL text parameter
            // against project level names.
            switch(Category)
            {
                case BuiltInCategory.OST_DuctTerminal:
                case BuiltInCategory.OST_MechanicalEquipment:
                    {
                        GetLevelBasedOnCategory();
                        break;
                    }
                case BuiltInCategory.OST_PipeAccessory:
                    {
                        GetParameterLevel(BuiltInParameter.RBS_START_LEVEL_PARAM);
                        break;
                    }
                case BuiltInCategory.OST_ElectricalFixtures:
                    {
                        GetParameterLevelIgnored();
                        break;
                    }
                case BuiltInCategory.OST_PlumbingFixtures:
                    {
                        GetParameterLevel(BuiltInParameter.FAMILY_LEVEL_PARAM);
                        break;
                    }
                default:
                    GetLevelFromParameter();
                    break;
            }
        }

        /// <summary>
        /// For rotatable family instances that are not mechanical equipment, a ray is cast down
        /// from the bounding-box centre. A Level hit is used directly; any other hit, or none, falls
        /// back to INSTANCE_REFERENCE_LEVEL_PARAM. Mechanical equipment and non-rotatable instances
        /// take their host's level. Elements that are not family instances leave Level null.
        /// </summary>
        private void GetLevelBasedOnCategory()
        {
            Level level;

            // Get center of the bounding box of the element.
            if(Element is not FamilyInstance familyInstance)
            {
                return;
            }

            if ((Element.Category.Id.IntegerValue != (int)BuiltInCategory.OST_MechanicalEquipment) && (Element is FamilyInstance) && familyInstance.CanRotate)
            {
                BoundingBoxXYZ bb = Element.get_BoundingBox(null);
                XYZ minPoint = bb.Min;
                XYZ maxPoint = bb.Max;
                // For example, Min (0,0,10) and Max (2,4,14) give a centre of (1,2,12).
                XYZ centerPoint = new XYZ((minPoint.X + maxPoint.X) / 2, (minPoint.Y + maxPoint.Y) / 2, (minPoint.Z + maxPoint.Z) / 2);

                // ReferenceIntersector needs a 3D view, and the first non-template one in the
                // document is used. Without one, or when the ray hits nothing, there is no hit.
                View3D view3D = new FilteredElementCollector(Element.Document)
                    .OfClass(typeof(View3D))
                    .Cast<View3D>()
                    .FirstOrDefault(view => !view.IsTemplate);

                // The search runs straight down (-Z) from the centre.
                ReferenceWithContext closestReference = view3D == null ? null : new ReferenceIntersector(view3D).FindNearest(centerPoint, -XYZ.BasisZ);

                // Get nearby level:
                level = closestReference == null ? null : Element.Document.GetElement(closestReference.GetReference().ElementId) as Level;

                if (level == null)
                {
                    GetParameterLevel(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                }
                else
                {
                    Level = level;
                }
            }
            else
            {
                // The host's level, resolved through the GetHostLevel extension; an instance
                // placed without a host takes its own level.
                Level = Element.Document.GetElement((((Element as FamilyInstance).Host ?? Element).Id.GetHostLevel())) as Level;
            }
        }

        /// <summary>
        /// Reads the level id stored in the given built-in parameter. If the element lacks that
        /// parameter or its id is not a Level, it falls back to the LEVEL text parameter.
        /// </summary>
        private void GetParameterLevel(BuiltInParameter builtInParameter)
        {
            Parameter pLevel = Element.get_Parameter(builtInParameter);
            Level = pLevel == null ? null : Element.Document.GetElement(pLevel.AsElementId()) as Level;

            if(Level == null)
            {
                GetLevelFromParameter();
            }
        }

        /// <summary>
        /// Special treatment for electrical fixtures where the Reference Level Parameter may not exist on certain instances of the family.
        /// </summary>
        private void GetParameterLevelIgnored()
        {
            // Only COMException is caught. Other exceptions reach the constructor's caller.
            try
            {
                GetParameterLevel(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
            }
            catch (System.Runtime.InteropServices.COMException) 
            { 
                GetLevelFromParameter();
            }
        }

        /// <summary>
        /// Leaves Level null when LEVEL is missing or empty, or no project level name matches. Names
        /// compare without spaces and case-sensitively, so "Nivel 1" matches a level named "Nivel1".
        /// </summary>
        private void GetLevelFromParameter()
        {
            Parameter parameter = Element.LookupParameter(Constants.ParametersNames.LEVEL);

            if (parameter == null)
            {
                return;
            }

            List<Level> levels = Utils.GetProjectLevels();
            Level = levels.Find(level => level.Name.Replace(" ", string.Empty) == parameter.AsString()?.Replace(" ", string.Empty));
        }

        /// <summary>
        /// Compruebe si el parámetro de destino está definido en el elemento y que la categoría es válida para le trabajo.
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        private bool CheckParameter(ParameterProperties properties)
        {
            // Family documents are never written.
            if (Element.Document.IsFamilyDocument)
            {
                return false;
            }

            // Rooms always target LEVEL_ROOM. Other elements use the ParameterSpanishLP setting
            // when it is non-empty, otherwise the chosen parameter.
            string parameterName = Element.GetType() == typeof(Room) 
                ? Constants.ParametersNames.LEVEL_ROOM 
                : Properties.Settings.Default.ParameterSpanishLP == string.Empty 
                    ? properties.ParameterName : Properties.Settings.Default.ParameterSpanishLP;

            Parameter parameter = Element.LookupParameter(parameterName);


            if (parameter == null || parameter.IsReadOnly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Escribe el valor del nivel en el parámetro indicado. Si el parámetro es de tipo texto, se utiliza el nombre del nivel, 
        /// sino se intenta coger el cota del nivel en el proyecto.
        /// </summary>
        /// <param name="properties">Parámetro destino</param>
        public void WriteToParameter(ParameterProperties properties, bool updaterCalled)
        {
            // Returns silently when the target parameter is missing or read-only.
            if (!CheckParameter(properties)) return;

            string parameterNameText = Properties.Settings.Default.ParameterSpanishLP 
                == string.Empty ? properties.ParameterName : Properties.Settings.Default.ParameterSpanishLP;
            string parameterNameNumeric = Properties.Settings.Default.ParameterSpanishLP 
                == string.Empty ? Constants.ParametersNames.LEVEL_ELEVATION : Properties.Settings.Default.ParameterSpanishLP;

            Parameter parameter = Element.LookupParameter(Element.GetType() == typeof(Room) ? Constants.ParametersNames.LEVEL_ROOM : parameterNameText);
            // An Integer or Double target is swapped for the elevation parameter, and the method
            // returns if that parameter is absent.
            if ((parameter.StorageType.ToString() == "Integer" || parameter.StorageType.ToString() == "Double"))
            {
                parameter = Element.LookupParameter(Element.GetType() == typeof(Room) ? Constants.ParametersNames.LEVEL_ELEVATION : parameterNameNumeric);

                if (parameter == null)
                {
                    return;
                }
            }

            // numOnly keeps the digits and signs of LevelName, and numOnly1 also keeps '#'. For
            // example, "N-1#" gives "-1" and "-1#".
            string numOnly = new string(Convert.ToString(this.LevelName).ToCharArray().Where(c => char.IsDigit(c) || c == '+' || c == '-').ToArray());
            string p = Properties.Settings.Default.RoomingPlus;

            string numOnly1 = new string(Convert.ToString(this.LevelName).ToCharArray().Where(c => char.IsDigit(c) || c == '+' || c == '-' || c == '#').ToArray());
            string number;
            string suffix = "";

            // A count of zero means the level name carries no '+' or '-'.
            int count = numOnly.Count(f => f == '+' || f == '-');

            // With RoomingPlus empty, suffix is the text target's current value, or numOnly when
            // that value is empty or, as on a room, the target is missing.
            if (p == "")
            {
                suffix = suffix = Element.LookupParameter(parameterNameText)?.HasValue == true
                    ? Element.GetParameterAsString(Element.LookupParameter(parameterNameText))
                    : numOnly;
            }
            else
            {
                // With RoomingPlus set and "<name> Suffix" empty, the Suffix parameter is
                // recreated. The exception is an updater call on a sign-free name, which reads
                // suffix from the text target instead.
                if (Element.LookupParameter(parameterNameText + " Suffix")?.HasValue != true)
                {
                    if (numOnly1.Contains(p) && count == 0)
                    {
                        SetParameter(parameterNameText + " Suffix");

                        // For example, RoomingPlus "#" and numOnly1 "12#" give "12".
                        suffix = numOnly1.Replace(p, string.Empty);
                    }
                    else if (count == 0 && !updaterCalled)
                    {
                        SetParameter(parameterNameText + " Suffix");

                        suffix = numOnly1;
                    }
                    else if (count == 0 && updaterCalled)
                    {
                        suffix = Element.GetParameterAsString(Element.LookupParameter(parameterNameText));
                    }
                    else
                    {
                        SetParameter(parameterNameText + " Suffix");
                    }
                }
                else
                {
                    suffix = Element.GetParameterAsString(Element.LookupParameter(parameterNameText + " Suffix"));
                }
            }

            // Manejador de los número pares e impares.
            int sufijo;
            if (suffix.Length == 0)
            {
                number = numOnly;
            }
            else
            {
                if ((numOnly != string.Empty && numOnly != "+" && numOnly != "-") && suffix == string.Empty)
                {
                    number = numOnly;
                }
                else if (!updaterCalled)
                {
                    number = numOnly;
                }
                else if (!int.TryParse(suffix, out sufijo))
                {
                    // A suffix that is no integer, such as a level name, steps nothing.
                    number = numOnly;
                }
                else if (numOnly == "+" || numOnly == "-")
                {
                    // Results keep numOnly's sign. For example, "+4" gives "+3", "+5" gives "+4",
                    // and "15" gives "+4".
                    sufijo = int.Parse(suffix);

                    if (int.Parse(suffix.Remove(0, 1)) % 2 == 0)
                    {
                        number = (sufijo % 2 == 0) || (sufijo == 0)
                            ? Convert.ToString(int.Parse(suffix.Remove(0, 1)) - 1).Insert(0, numOnly[0].ToString())
                            : Convert.ToString(int.Parse(suffix.Remove(0, 1)) + 1).Insert(0, numOnly[0].ToString());
                    }
                    else
                    {
                        number = (sufijo % 2 == 0) || (sufijo == 0)
                            ? Convert.ToString(int.Parse(suffix.Remove(0, 1)) + 1).Insert(0, numOnly[0].ToString())
                            : Convert.ToString(int.Parse(suffix.Remove(0, 1)) - 1).Insert(0, numOnly[0].ToString());
                    }
                }
                else
                {
                    // Even values step down except "-2", which steps up, and odd values step up.
                    // For example: 4→3, 0→-1, -2→-1, 3→4, -3→-2.
                    sufijo = int.Parse(suffix);
                    if (sufijo % 2 == 0)
                    {
                        number = sufijo == 0
                            ? Convert.ToString(int.Parse(suffix) - 1)
                            : suffix == "-2"
                                ? Convert.ToString(int.Parse(suffix) + 1)
                                : Convert.ToString(int.Parse(suffix) - 1);
                    }
                    else
                    {
                        number = Convert.ToString(int.Parse(suffix) + 1);
                    }
                }
            }

            // Under the updater, a Room with the Room setting on has its Suffix parameter
            // recreated.
            if (updaterCalled && Properties.Settings.Default.Room && Element.GetType() == typeof(Room))
            {
                SetParameter(parameterNameText + " Suffix");

                suffix = number;
            }

            // Set the parameter value:
            try
            {
                if (parameter.StorageType == StorageType.String)
                {
                    parameter.Set(this.LevelName);
                }
                else
                {
                    parameter.Set(Convert.ToDouble(number) / 0.3048);
                }
            }
            catch (System.Exception)
            {
                // Failures show a modal NoticeWindow rather than propagating. A hint is added when
                // the text target is not a measurable spec.
                string errorText = "No se ha podido actualizar el valor del parámetro: " + parameter.Definition.Name + " en el elemento con Id: " + Element.Id.ToString() + ".\n";
                if (!UnitUtils.IsMeasurableSpec(Element.LookupParameter(parameterNameText).Definition.GetDataType()))
                {
                    errorText = errorText + "El parámetro asociado a la cota debe ser de tipo " +
                        "numérico (metros), por favor revise la configuración del complemento. Comprobar si el valor es una fórmula.";
                }
                NoticeWindow noticeWindow = new NoticeWindow("ERROR: " + errorText, errorText);
                noticeWindow.ShowDialog();
            }
        }


        //------------ Funciones auxiliares --------------

        // function to delete if exists a parameter and add a new parameter as an instance:
        private void SetParameter(string parameterName)
        {
            // Deletes any parameter of this name by GUID, then recreates it as an instance shared
            // parameter. The recreate runs inside a sub-transaction of the caller's transaction.
            if (Element.LookupParameter(parameterName) != null)
            {
                Element.DeleteParameter(Element.LookupParameter(parameterName).GUID);
            }

            using (SubTransaction transaction = new SubTransaction(Element.Document))
            {
                transaction.Start();

                CreateSharedParameter.CreateParameterinElementInstance(Element, parameterName);

                transaction.Commit();
            }

        }
    }
}
