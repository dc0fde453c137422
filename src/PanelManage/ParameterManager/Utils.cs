using Autodesk.Revit.DB;
using RevitTools.Common.ExtensionMethods;
using RevitTools.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace RevitTools.PanelManage.ParameterManager
{
    public static class Utils
  {
    public static BindingOptionEnum ConvertStringToBindingOption(string value)
    {
            return default;
        }

    public static ParameterKindEnum ConvertStringToParameterKind(string value)
    {
            return default;
        }

    public static ForgeTypeId ConvertStringToParameterType(string value)
    {
      return null;
    }

    /// <summary>
    /// The group whose name is shown as value; PG_DATA when none is.
    /// </summary>
    public static BuiltInParameterGroup ConvertStringToParameterGroup(string value)
    {
            return Enum.GetValues(typeof(BuiltInParameterGroup)).Cast<BuiltInParameterGroup>()
                .Where(group => group.GetName() == value).DefaultIfEmpty(BuiltInParameterGroup.PG_DATA).First();
        }

    public static void AddCategoriesToParameter(string parameterName, CategorySet categorySet)
    {
    }

    /// <summary>
    /// Binds the shared definition to the categories as an instance or type parameter, or binds it
    /// anew when the document already has it. Instance parameters may vary between group
    /// instances when allowed.
    /// </summary>
    public static bool CreateProjectParameter(ExternalDefinition externalDefinition, CategorySet cats, BuiltInParameterGroup group, BindingOptionEnum bindingOption, bool allowVaryBetweenGroups)
    {
      Document document = SharedParameterServices.Instance.Document;
      Autodesk.Revit.Creation.Application create = SharedParameterServices.Instance.Application.Create;
      ElementBinding binding = bindingOption == BindingOptionEnum.Type ? (ElementBinding)create.NewTypeBinding(cats) : create.NewInstanceBinding(cats);
      using (Transaction transaction = new Transaction(document, "Add project parameter"))
      {
        transaction.Start();
        bool created = IsParamaterCreated(externalDefinition.Name)
          ? document.ParameterBindings.ReInsert(externalDefinition, binding, group)
          : document.ParameterBindings.Insert(externalDefinition, binding, group);
        if (created && bindingOption == BindingOptionEnum.Instance && GetDefinition(externalDefinition.Name) is InternalDefinition internalDefinition)
          internalDefinition.SetAllowVaryBetweenGroups(document, allowVaryBetweenGroups);
        transaction.Commit();
        return created;
      }
    }

    public static bool IsParamaterCreated(string parameterName)
    {
            return GetDefinition(parameterName) != null;
        }

    /// <summary>
    /// Linear scan in iterator order. Null keys are skipped, the first exact name match is
    /// returned, and null means no match.
    /// </summary>
    public static Definition GetDefinition(BindingMap bindingMap, string definitionName)
    {
      DefinitionBindingMapIterator definitionBindingMapIterator = bindingMap.ForwardIterator();
      while (definitionBindingMapIterator.MoveNext())
      {
        Definition key = definitionBindingMapIterator.Key;
        if (key != null && key.Name == definitionName)
          return key;
      }
      return null;
    }

    /// <summary>
    /// Same lookup against the SharedParameterServices document.
    /// </summary>
    public static Definition GetDefinition(string definitionName)
    {
      DefinitionBindingMapIterator definitionBindingMapIterator = SharedParameterServices.Instance.Document.ParameterBindings.ForwardIterator();
      while (definitionBindingMapIterator.MoveNext())
      {
        Definition key = definitionBindingMapIterator.Key;
        if (key != null && key.Name == definitionName)
          return key;
      }
      return null;
    }

    public static void CheckAddParametersButton()
    {
    }

    /// <summary>
    /// A null or empty name returns false without touching the document. Otherwise it removes at
    /// most one matching shared definition's binding, then always attempts the ParameterElement
    /// deletion, and returns true whether or not anything matched.
    /// </summary>
    public static bool RemoveParameter(string definitionName)
    {
      Document document = SharedParameterServices.Instance.Document;
      if (string.IsNullOrEmpty(definitionName))
        return false;
        for (int index = 0; index < SharedParameterServices.Instance.Application.GetSharedDefinitions().Count; ++index)
        {
            if (definitionName == SharedParameterServices.Instance.Application.GetSharedDefinitions().ElementAt(index).Definition.Name)
            {
                DefinitionAndVisible definitionAndVisible = SharedParameterServices.Instance.Application.GetSharedDefinitions().ElementAt(index);
                using (Transaction transaction = new Transaction(document, "Delete profile parameter"))
                {
                    TransactionStatus transactionStatus = transaction.Start();
                    document.ParameterBindings.Remove(definitionAndVisible.Definition);
                    transaction.Commit();
                }
            }
            else
                continue;
            // Reached only after a match, so the loop ends after one removal.
            break;
        }
        RemoveParameterElement(definitionName);
      return true;
    }

    /// <summary>
    /// Deletes the first ParameterElement whose definition name matches exactly, in its own
    /// transaction. If Delete or Commit throws, the error is only logged and disposing the
    /// uncommitted transaction rolls it back. Always returns true.
    /// </summary>
    public static bool RemoveParameterElement(string parameterName)
    {
      Document document = SharedParameterServices.Instance.Document;
      ParameterElement parameterElement = new FilteredElementCollector(document).OfClass(typeof(ParameterElement)).Cast<ParameterElement>().FirstOrDefault(p => p.GetDefinition().Name == parameterName);
            if (parameterElement != null)
      {
        using (Transaction transaction = new Transaction(document, "Delete profile parameter"))
        {
          TransactionStatus transactionStatus = transaction.Start();
          FailureHandlingOptions transactionFailureHandling = transaction.GetFailureHandlingOptions();
          // Clears failure messages when the transaction rolls back, so they are not left behind.
          transactionFailureHandling.SetClearAfterRollback(true);
          transaction.SetFailureHandlingOptions(transactionFailureHandling);
          try
          {
            document.Delete(parameterElement.Id);
            transaction.Commit(transactionFailureHandling);
          }
          catch (Exception ex)
          {
            Debug.WriteLine("RemoveParameterElement:" + ex.Message);
          }
        }
      }
      return true;
    }
  }
}
