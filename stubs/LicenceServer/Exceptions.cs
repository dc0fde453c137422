// Stand-in for the licence server's REST client library, written from this project's calls: the exceptions its
// clients throw.
using System;
using Ixsato.Licence.Services.Exceptions;

namespace Ixsato.Licence.ClientServices.REST.Common.Exceptions
{
    /// <summary>The server answered with an error.</summary>
    public class ApiException : Exception
    {
        public ApiException(ServiceError errorObject) : base(errorObject?.Message)
        {
            ErrorObject = errorObject;
        }

        public ServiceError ErrorObject { get; }
    }

    /// <summary>The server refused the request (HTTP 400); <see cref="ErrorCode"/> says why.</summary>
    public class ApiBadRequestException : ApiException
    {
        public const int ERROR_NO_LICENCE = 10006;
        public const int ERROR_NOT_ATTRIBUTED_HARDWARE_ID = 10007;

        public ApiBadRequestException(ServiceError errorObject) : base(errorObject) { }

        public int ErrorCode => ErrorObject?.Code ?? 0;
    }

    /// <summary>The server refused the credentials or token (HTTP 401).</summary>
    public class ApiUnauthorizedException : ApiException
    {
        public ApiUnauthorizedException(ServiceError errorObject) : base(errorObject) { }
    }

    /// <summary>The server holds no such item (HTTP 404).</summary>
    public class ApiNotFoundException : ApiException
    {
        public ApiNotFoundException(ServiceError errorObject) : base(errorObject) { }
    }

    /// <summary>
    /// The request did not get an answer from the server. Not an <see cref="ApiException"/>: the callers catch it
    /// after those.
    /// </summary>
    public class ApiRequestException : Exception
    {
        public const int ERROR_UNABLETOCONNECTTOSERVER = 1;

        public ApiRequestException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
