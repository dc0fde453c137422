using System.Threading.Tasks;

namespace Ixsato.Licence.Client.Shared
{
    /// <summary>
    /// The licence client's internal entry points, with the origin of the change and what to update after.
    /// </summary>
    public interface ILicenceManager
    {
        Task<ConnectionAnswer> ConnectionAsync(string apikey, bool updateAccessibleLicenceTypes, bool updateLicence);

        Task<ConnectionAnswer> ConnectionAsync(string login, string password, bool updateAccessibleLicenceTypes, bool updateLicence);

        Task<ConnectionAnswer> VerifConnectionAsync(ChangeOrigin changeOrigin, bool updateAccessibleLicenceTypes, bool updateLicence);

        Task<UpdateAccessibleLicenceTypesAnswer> UpdateAccessibleLicenceTypesAsync(ChangeOrigin changeOrigin, bool updateLicence);

        Task<UpdateLicenceAswer> UpdateLicenceAsync(ChangeOrigin changeOrigin);
    }
}
