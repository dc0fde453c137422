using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ixsato.Licence.Common;
using RevitTools.Events.ViewSchedules;
using Ixsato.Licence.ClientServices.REST;

namespace RevitTools.PanelParameters.CopyColumns
{
  [Serializable()]
  public class SelectedData
  {
    public ViewSchedule Schedule { get; set; }
    public Para Selected_ParaFrom { get; set; }
    public Para Selected_ParaTo { get; set; }
    public int Poradi { get; set; }
  }

  public class SortedDate
  {
    public Element Element { get; set; }
    public ElementId ElementId { get; set; }
    public string Value1 { get; set; }
    public string Value2 { get; set; }
    public string Value3 { get; set; }
    public string Value4 { get; set; }
    public int Sorting { get; set; }
  }

  public class AllData
  {
    public ViewSchedule Schedule { get; set; }
    public List<Para> ParaFrom { get; set; }
    public List<Para> ParaTo { get; set; }
  }

  public class Para
  {
    public List<Element> ListFi { get; set; }
    public List<Element> ListFs { get; set; }
    public ElementId ParaID { get; set; }
    public string ParaName{ get; set; }
    public StorageType StorageType { get; set; }
    public ForgeTypeId UnitType { get; set; }
    public bool IsSymbol { get; set; } = true;
  }

  [Serializable()]
  public class SerializableData
  {
    /// <summary>
    /// Holds ids as int and the unit type as a string in place of the Revit objects that
    /// SelectedData keeps.
    /// </summary>
    public int ScheduleID { get; set; }
    public string ScheduleName { get; set; }
    public SerializablePara Selected_ParaFrom { get; set; }
    public SerializablePara Selected_ParaTo { get; set; }
    public int Poradi { get; set; }
  }

  [Serializable()]
  public class SerializablePara
  {
    public List<int> ListFiID { get; set; }
    public List<int> ListFsID { get; set; }
    public int ParaID { get; set; }
    public string ParaName { get; set; }
    public StorageType StorageType { get; set; }
    public string UnitType { get; set; }
    public bool IsSymbol { get; set; } = true;
  }

  [LicenseProvider()]
  public class RequestHandler : IExternalEventHandler
  {
    private Request request = new Request();

    public Request Request
    {
      get
      {
        return this.request;
      }
    }

    public String GetName()
    {
      return "CopyColumns - External Event";
    }

    public void Execute(UIApplication uiapplication)
    {
      try
      {
        // None, or any other id, falls to the default branch and does nothing.
        switch (Request.Take())
        {
          case RequestId.CopyColumns:
            {
              Event.ButtonOkClick(uiapplication);
              break;
            }
          default:
            {
              break;
            }
        }
      }
      finally
      {
      }

      return;
    }
  }

  public class Request
  {
    /// <summary>
    /// Set to None explicitly, because the int default of 0 would read as a pending CopyColumns
    /// request.
    /// </summary>
    private int m_reguest = (int)RequestId.None;
    /// <summary>
    /// Reads the pending request and resets it to None in one atomic step, so each request is
    /// handed out once and a repeat call returns None.
    /// </summary>
    public RequestId Take()
    {
      return (RequestId)Interlocked.Exchange(ref m_reguest, (int)RequestId.None);
    }

    /// <summary>
    /// Overwrites any pending request, so only the latest one is kept.
    /// </summary>
    public void Make(RequestId request)
    {
      Interlocked.Exchange(ref m_reguest, (int)request);
    }

    public static void MakeRequest(RequestId request)
    {
      RevitCommandId commandId = RevitCommandId.LookupPostableCommandId(PostableCommand.CopyParameters);
      // The request is stored before the command is posted.
      App.m_ExternalCommand.RequestHandler.Request.Make(request);
      UIApplication uiApp = new UIApplication(App.m_ExternalCommand.m_ExternalCommandData.Application.Application);

      // Post (add to the queue) the command identified by the parameter 'commandId'.
      // If 'commandId' is not available then the function will return false.
      uiApp.PostCommand(commandId);
    }
  }

  /// <summary>
  /// CopyColumns is 0 and None is 1, so a zero-initialised int or RequestId means CopyColumns, not
  /// None.
  /// </summary>
  public enum RequestId
  {
    CopyColumns,
    None
  }
}
