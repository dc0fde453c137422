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
      List<Element> elements = Document.GetElements();
      DefinitionBindingMapIterator definitionBindingMapIterator = parameterBindings.ForwardIterator();
      while (definitionBindingMapIterator.MoveNext())
      {
        Definition key = definitionBindingMapIterator.Key;
        // Candidate when no element carries a parameter of this name. Built-in definitions
        // qualify only if they are ROOF_UNDERSIDE_ELEV.
        if (elements.GetNotNullElement(key) == null)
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
      foreach (Element element in elements)
      {
                if (element != null)
                {
                    List<Parameter> idlessParameters = new List<Parameter>();
                    foreach (Parameter parameter in element.Parameters)
                    {
                        // Shared parameters that no element gives a value are added once. Shared parameters with
                        // an invalid id, or a null id, are collected and added afterwards, also
                        // once.
                        if (!parameter.HasValue && parameter.IsShared && !EmptyDefinitions.Contains(parameter.Definition)
                            && elements.All(other => other.LookupParameter(parameter.Definition.Name)?.HasValue != true))
                            EmptyDefinitions.Add(parameter.Definition);
                        else if ((parameter.IsShared && parameter.Id == ElementId.InvalidElementId) || parameter.Id == null)
                            idlessParameters.Add(parameter);
                    }
                    foreach (Parameter idlessParameter in idlessParameters)
                    {
                        if (!EmptyDefinitions.Contains(idlessParameter.Definition))
                            EmptyDefinitions.Add(idlessParameter.Definition);
                    }
                }
            }
            // Instance elements whose category is null or absent from the document's category
            // settings add shared parameters with an invalid id. This pass does not skip
            // duplicates.
            List<Element> instanceElements = new FilteredElementCollector(Document).WherePasses(new ElementIsElementTypeFilter(true)).ToList();
      List<Category> documentCategories = new List<Category>();
      foreach (Category category in Document.Settings.Categories)
        documentCategories.Add(category);
      foreach (Element instanceElement in instanceElements)
      {
        if (instanceElement.Category == null || !documentCategories.Contains(instanceElement.Category))
        {
          foreach (Parameter parameter in instanceElement.Parameters)
          {
            if (parameter.IsShared && parameter.Id == ElementId.InvalidElementId)
              EmptyDefinitions.Add(parameter.Definition);
          }
        }
      }
      // Definitions used by any view filter are always kept, because they are removed from the
      // list last. Ids that are not a ParameterElement, or that throw, are ignored.
      List<Definition> filterDefinitions = new FilteredElementCollector(Document).OfClass(typeof(ParameterFilterElement))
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
      if (filterDefinitions.Count > 0)
        EmptyDefinitions.RemoveAll(definition => filterDefinitions.Contains(definition));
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
