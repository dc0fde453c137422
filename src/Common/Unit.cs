using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.Common
{
    /// <summary>
    /// One command's work on the active document, in one transaction: Finish commits it, and
    /// disposing an unfinished unit rolls it back.
    /// </summary>
    public class Unit : IDisposable
    {
        private readonly Transaction Transaction;

        public Document Document { get; }

        public Unit(ExternalCommandData commandData)
        {
            Document = commandData.Application.ActiveUIDocument.Document;
            Transaction = new Transaction(Document, nameof(Unit));
            Transaction.Start();
        }

        public void Finish()
        {
            if (Transaction.GetStatus() == TransactionStatus.Started)
                Transaction.Commit();
        }

        public void Dispose()
        {
            Transaction.Dispose();
        }
    }

    /// <summary>
    /// Tells the user why a command stopped.
    /// </summary>
    public static class Die
    {
        public static void Because(string reason)
        {
            TaskDialog.Show(nameof(RevitTools), reason);
        }
    }
}
