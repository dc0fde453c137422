// Stand-in for the licence server's REST client library, written from this project's calls. The server always
// refuses: every call throws the refusal (unauthorized, no licence or not found) at once, so that callers that
// wait on the task with .Result or .Wait() catch that exception itself. It never issues a token, a licence or an
// order, and it makes no network call.
using System;
using System.Configuration;
using System.Threading.Tasks;
using Ixsato.Licence.ClientServices.REST.Common.Exceptions;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Exceptions;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST
{
    using Licence = Ixsato.Licence.Database.Models.Licence;

    public enum ApiClientResultState
    {
        Success,
        Error
    }

    /// <summary>The outcome of reading or writing something for the server; an error until set otherwise.</summary>
    public class ApiClientResult
    {
        public ApiClientResult(object data)
        {
            Data = data;
            ResultState = ApiClientResultState.Error;
        }

        public object Data { get; }
        public ApiClientResultState ResultState { get; set; }
        public string Message { get; set; }
    }

    public abstract class ApiClient : IDisposable
    {
        /// <summary>The user id of tokens given for an API key rather than a user's login.</summary>
        public const string ApiKeyUserID = "ApiKey";

        /// <summary>The server's address: the application setting "LicenceServerAddress", or this machine.</summary>
        public static string BaseAddress =>
            ConfigurationManager.AppSettings["LicenceServerAddress"] ?? "http://localhost/licence/";

        protected static Exception Unauthorized() =>
            new ApiUnauthorizedException(new ServiceError { Code = 401, Message = $"{BaseAddress}: unauthorized." });

        protected static Exception NoLicence() =>
            new ApiBadRequestException(new ServiceError { Code = ApiBadRequestException.ERROR_NO_LICENCE, Message = $"{BaseAddress}: no licence." });

        protected static Exception NotFound() =>
            new ApiNotFoundException(new ServiceError { Code = 404, Message = $"{BaseAddress}: not found." });

        public void Dispose()
        {
            // No connection is ever opened.
        }
    }

    public class AuthenticationClient : ApiClient
    {
        public Task<Token> ConnectAsync(string login, string password) => throw Unauthorized();
        public Task<Token> ConnectWithApiKeyAsync(string apiKey) => throw Unauthorized();
        public Task<Token> RefreshTokenAsync(Token token) => throw Unauthorized();
        public Task<Token> VerifyTokenAsync(Token token) => throw Unauthorized();
        public Task RevokeTokenAsync(Token token) => throw Unauthorized();
    }

    public class UsersClient : ApiClient
    {
        public Task CreateAccountAsync(string email) => throw Unauthorized();
    }

    public class LicencesClient : ApiClient
    {
        public Task<LicenceType[]> GetAccessibleLicenceTypesAsync() => throw Unauthorized();
        public Task<Licence> GetLicenceActiveAsync() => throw NoLicence();
        public Task<Licence> ActivateTrialLicenceAsync(string orderId) => throw NoLicence();
        public Task<Licence> RegisterHardwareIdAsync(string hardwareId) => throw Unauthorized();
        public Task BorrowShareLicenceAsync(DateTime expirationDate) => throw Unauthorized();
        public Task ReleaseBorrowShareLicenceAsync() => throw Unauthorized();
        public Task ImportLicenceAsync(Licence licence) => throw Unauthorized();
    }

    public class OrdersClient : ApiClient
    {
        public Task<Order[]> GetMineAsync() => throw Unauthorized();
        public Task UpdateClosingOrderAsync(string orderId) => throw NotFound();
    }
}
