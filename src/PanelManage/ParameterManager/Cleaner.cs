using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Finds project parameters treated as unused and removes their bindings from the document.
    /// </summary>
    public class Cleaner
  {
    private Document Document;
    private List<Definition> EmptyDefinitions;

    public Cleaner(Document document)
    {
      InitializeProperties(document);
    }

    private void InitializeProperties(Document document)
    {
      Document = document;
    }

    /// <summary>
    /// Rebuilds the list from scratch on every call. Values are checked on every instance element.
    /// </summary>
    private void GetEmptyDefinitions()
    {
      EmptyDefinitions = new List<Definition>();
      DefinitionBindingMap parameterBindings = Document.ParameterBindings;
      List<Element> list = Document.GetElements();
      DefinitionBindingMapIterator definitionBindingMapIterator = parameterBindings.ForwardIterator();
      while (definitionBindingMapIterator.MoveNext())
      {
        Definition key = definitionBindingMapIterator.Key;
        // Candidate when no element carries a parameter of this name. Built-in definitions
        // qualify only if they are ROOF_UNDERSIDE_ELEV.
        if (list.GetNotNullElement(key) == null)
        {
          if (key is InternalDefinition)
          {
            if ((BuiltInParameter)((InternalDefinition)key).Id.IntegerValue == BuiltInParameter.ROOF_UNDERSIDE_ELEV)
              EmptyDefinitions.Add(key);
          }
          else
            EmptyDefinitions.Add(key);
        }
      }
      foreach (Element element in list)
      {
                if (element != null)
                {
                    List<Parameter> list2 = new List<Parameter>();
                    foreach (object obj in element.Parameters)
                    {
                        Parameter parameter = (Parameter)obj;
                        // Shared parameters that no element gives a value are added once. Shared parameters with
                        // an invalid id, or a null id, are collected and added afterwards, also
                        // once.
                        if (!parameter.HasValue && parameter.IsShared && !EmptyDefinitions.Contains(parameter.Definition)
                            && list.All(other => other.LookupParameter(parameter.Definition.Name)?.HasValue != true))
                            EmptyDefinitions.Add(parameter.Definition);
                        else if ((parameter.IsShared && parameter.Id == ElementId.InvalidElementId) || parameter.Id == null)
                            list2.Add(parameter);
                    }
                    foreach (Parameter parameter2 in list2)
                    {
                        if (!EmptyDefinitions.Contains(parameter2.Definition))
                            EmptyDefinitions.Add(parameter2.Definition);
                    }
                }
            }
            // Instance elements whose category is null or absent from the document's category
            // settings add shared parameters with an invalid id. This pass does not skip
            // duplicates.
            List<Element> list3 = new FilteredElementCollector(Document).WherePasses(new ElementIsElementTypeFilter(true)).ToList();
      List<Category> list4 = new List<Category>();
      foreach (Category category in Document.Settings.Categories)
        list4.Add(category);
      foreach (Element element2 in list3)
      {
        if (element2.Category == null || !list4.Contains(element2.Category))
        {
          foreach (object obj2 in element2.Parameters)
          {
            Parameter parameter3 = (Parameter)obj2;
            if (parameter3.IsShared && parameter3.Id == ElementId.InvalidElementId)
              EmptyDefinitions.Add(parameter3.Definition);
          }
        }
      }
      // Definitions used by any view filter are always kept, because they are removed from the
      // list last. Ids that are not a ParameterElement, or that throw, are ignored.
      List<Definition> list5 = new FilteredElementCollector(Document).OfClass(typeof(ParameterFilterElement))
                .Cast<ParameterFilterElement>()
                .SelectMany(parameterFilterElement => parameterFilterElement.GetElementFilterParameters())
                .Select<ElementId, Definition>(id =>
            {
                try
                {
                    return (Document.GetElement(id) as ParameterElement)?.GetDefinition();
                }
                catch (Exception)
                {
                    return null;
                }
            }).Where(definition => definition != null).ToList();
      if (list5.Count > 0)
        EmptyDefinitions.RemoveAll(definition => list5.Contains(definition));
    }

    /// <summary>
    /// All removals share one transaction. Nothing happens when the list is empty.
    /// GetEmptyDefinitions must run first, otherwise EmptyDefinitions is null.
    /// </summary>
    private void DeleteEmptyDefinitions()
    {
      if (EmptyDefinitions.Count <= 0)
        return;
      using (Transaction transaction = new Transaction(Document, "Delete empty parameters"))
      {
        transaction.Start();
        foreach (Definition definition in EmptyDefinitions)
          Document.ParameterBindings.Remove(definition);
        transaction.Commit();
      }
    }

    /// <summary>
    /// Removes the bindings of the unused parameters; true when there was one to remove.
    /// </summary>
    public static bool Clean(Document document)
    {
      Cleaner cleaner = new Cleaner(document);
      cleaner.GetEmptyDefinitions();
      cleaner.DeleteEmptyDefinitions();
      return cleaner.EmptyDefinitions.Count > 0;
    }
  }
}
