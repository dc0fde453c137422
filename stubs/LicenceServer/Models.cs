// Stand-in for the licence server's REST client library, written from this project's calls: the server's model
// types that the REST clients return (tokens, licences, orders) and the error a refusal carries.
using System;

namespace Ixsato.Licence.Database.Enums
{
    public enum LicenceType
    {
        None,
        Trial,
        BorrowedShare,
        BorrowedPool,
        BrokenShare
    }

    public enum OrderStatus
    {
        Active,
        Cancelled
    }
}

namespace Ixsato.Licence.Database.Models
{
    using Ixsato.Licence.Database.Enums;

    /// <summary>
    /// A licence as the server issues it: bound to an assembly, to one or more hardware ids (";"-separated) and
    /// to an expiry, and signed by the server over all its other fields.
    /// </summary>
    public class Licence
    {
        public LicenceType LicenceType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime TrueExpirationDate { get; set; }
        public string HardwareId { get; set; }
        public string AssemblyFullname { get; set; }
        public string ShopURL { get; set; }
        public string ShopText { get; set; }
        public int FeatureCode { get; set; }
        public CustomField[] CustomFields { get; set; }
        public string Signature { get; set; }
    }

    public class CustomField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Order
    {
        /// <summary>Product name of the orders the server keeps as backups of closed ones.</summary>
        public const string BACKUP_ORDER = "Backup";

        public string ID { get; set; }
        public bool TrialLicence { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime ClosingDate { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public User User { get; set; }
        public Product Product { get; set; }
        public Licence[] Licences { get; set; }
    }

    public class User
    {
        public string UserName { get; set; }
    }

    public class Product
    {
        public string Name { get; set; }
        public ProductApplication Application { get; set; }
    }

    public class ProductApplication
    {
        public LicenceType[] Licences { get; set; }
        /// <summary>How many machines an order of the product may license.</summary>
        public int HwIDLimit { get; set; }
    }
}

namespace Ixsato.Licence.Services.Models
{
    /// <summary>A signed, expiring token the server issues at login.</summary>
    public class Token
    {
        public string Login { get; set; }
        public string UserID { get; set; }
        public string SignedToken { get; set; }
        public DateTime TokenExpirationDate { get; set; }
    }
}

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>The error the server answers with.</summary>
    public class ServiceError
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
