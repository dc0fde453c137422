using Autodesk.Revit.DB;
using RevitTools.Services;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelManage.ParameterManager
{
    public static class Extensions
  {
    /// <summary>
    /// Returns the first element that has a parameter with the definition's name, or null when none
    /// has one. A null list is logged and returns the active view instead of null.
    /// </summary>
    public static Element GetNotNullElement(this List<Element> elements, Definition definition)
    {
      if (elements == null)
      {
                PanelManagerWarmupServices.Instance.WriteError(ErrorIDs.elementsAreNull);
        return SharedParameterServices.Instance.Document.ActiveView as Element;
      }
      return elements.FirstOrDefault(it => it.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Definition.Name == definition.Name) != null);
    }

    /// <summary>
    /// Joins ExternalDefinition lookups with "||" and no leading space. Internal definitions are
    /// skipped but still advance the index. For example, [internal, A] yields "||
    /// Definitions...(p=&gt; p.Name == \"A\")".
    /// </summary>
    public static string BuildParametersString(this List<Definition> parameters)
    {
      string str = string.Empty;
      int index = 0;
      foreach (Definition parameter in parameters)
      {
        if (index == 0)
        {
          if (!(parameter is InternalDefinition))
            str = str + "Definitions.OfType<ExternalDefinition>().FirstOrDefault(p=> p.Name == \"" + parameter.Name + "\")";
        }
        else if (!(parameter is InternalDefinition))
          str = str + "|| Definitions.OfType<ExternalDefinition>().FirstOrDefault(p=> p.Name == \"" + parameter.Name + "\")";
        ++index;
      }
      return str;
    }

    /// <summary>
    /// Every key of the binding map, in iterator order, with no filtering.
    /// </summary>
    public static List<Definition> GetParameters(this Document document)
    {
      List<Definition> definitions = new List<Definition>();
      DefinitionBindingMapIterator definitionBindingMapIterator = document.ParameterBindings.ForwardIterator();
      while (definitionBindingMapIterator.MoveNext())
        definitions.Add(definitionBindingMapIterator.Key);
      return definitions;
    }

    public static List<Element> GetElements(this Document document)
    {
      // The inverted filter keeps instance elements and drops element types.
      return new FilteredElementCollector(document).WherePasses(new ElementIsElementTypeFilter(true)).ToList();
    }

    public static Element GetProjectInfoElement(this Document document)
    {
      return document.ProjectInformation;
    }
  }
}
