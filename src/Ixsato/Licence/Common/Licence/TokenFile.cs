using System;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.Common.Utils;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.Common.Licence
{
    public enum TokenState
    {
        NullOrEmpty,
        Valid,
        ExpirationApproaching,
        Expired
    }

    /// <summary>Where the held token came from.</summary>
    public enum TokenType
    {
        NeverLoaded,
        FromServer,
        FromFile
    }

    /// <summary>The token the server gave at login, kept in a file between sessions.</summary>
    public class TokenFile
    {
        /// <summary>A token this close to its expiry is to be refreshed.</summary>
        public static readonly TimeSpan ExpirationApproachingDelay = TimeSpan.FromMinutes(15);

        private Token _token;

        public Token Token
        {
            get { return _token; }
            set
            {
                _token = value;
                TokenType = value == null ? TokenType.NeverLoaded : TokenType.FromServer;
            }
        }

        public TokenType TokenType { get; private set; }

        /// <summary>The token's state now, from its expiry date (UTC).</summary>
        public TokenState TokenState
        {
            get
            {
                if (String.IsNullOrEmpty(_token?.SignedToken))
                    return TokenState.NullOrEmpty;

                var left = _token.TokenExpirationDate - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    return TokenState.Expired;
                if (left <= ExpirationApproachingDelay)
                    return TokenState.ExpirationApproaching;
                return TokenState.Valid;
            }
        }

        public bool IsValidToken => TokenState == TokenState.Valid || TokenState == TokenState.ExpirationApproaching;

        /// <summary>Writes the token to the file; no token removes the file.</summary>
        public void SaveToFile(string path)
        {
            XmlFile.Save(path, _token);
        }

        public ApiClientResult LoadFromFile(string path)
        {
            var result = XmlFile.Load(path, out Token token);
            _token = token;
            TokenType = token == null ? TokenType.NeverLoaded : TokenType.FromFile;
            return result;
        }
    }
}
