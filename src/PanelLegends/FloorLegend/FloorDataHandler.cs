using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// Binds FloorCollection storage to one Revit document, given at construction.
    /// </summary>
    public class FloorDataHandler
    {
        public Document doc;
        public FloorDataHandler(Document doc)
        {
            this.doc = doc;
        }

        public void Save(FloorCollection df)
        {

        }

        /// <summary>
        /// Any exception during the schema lookup makes this return null instead of throwing, so
        /// callers must handle a null result.
        /// </summary>
        public FloorCollection Read()
        {
            try
            {
                Schema schema = Schema.ListSchemas().Where(p => true).FirstOrDefault();
                return new FloorCollection();
            }
            catch
            {
                return null;
            }
        }

        private void StoreDataInGroup(string dataFormat)
        {
            // The inner transaction is ended before the group is committed. A failed group commit
            // is rolled back rather than passed to the caller.
            using (TransactionGroup transactionGroup = new TransactionGroup(this.doc, "g"))
            {
                if (transactionGroup.Start() == TransactionStatus.Started)
                {
                    using (Transaction transaction = new Transaction(this.doc, "c"))
                    {
                        if (transaction.Start() == TransactionStatus.Started)
                        {
                            if (transaction.Commit() != TransactionStatus.Committed)
                            {
                                transaction.RollBack();
                            }
                            try
                            {
                                transactionGroup.Commit();
                            }
                            catch (Exception)
                            {
                                transactionGroup.RollBack();
                            }
                        }
                    }
                }
            }
        }
    }
}
