// Stand-in for the licence server's REST client library, written from this project's calls: the features a user
// may use. The server grants none.
namespace Ixsato.Licence.ClientServices.REST.Enums
{
    public enum EFeatures
    {
        EditFilter
    }
}

namespace Ixsato.Licence.ClientServices.REST
{
    using Ixsato.Licence.ClientServices.REST.Enums;

    public class UserAccess : ApiClient
    {
        /// <summary>The server grants no feature.</summary>
        public bool CanUse(EFeatures feature) => false;
    }
}
