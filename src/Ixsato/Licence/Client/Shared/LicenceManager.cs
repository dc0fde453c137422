using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.ClientServices.REST.Common.Exceptions;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Common.Settings;
using Ixsato.Licence.Common.Utils;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Exceptions;
using Ixsato.Licence.Services.Models;
using Hardware.Info;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;

namespace Ixsato.Licence.Client.Shared
{
    public class LicenceManager : ILicenceManager
    {
        #region Fields

        private static string      _sourceDirectoryPath;
        private static string      _tokenFilePath;
        private static string      _licenceFilePath;
        private static string      _apiKeyFilePath;
              /// <summary>
              /// Guards the token, licence and api key files, _accessibleLicenceTypes,
              /// _licenseState and _useApiKey. It is taken again by many getters called while it is
              /// held, which is fine because Monitor locks are reentrant.
              /// </summary>
              readonly object      _lock = new object();
        private readonly ApiKeyFile _apiKeyFile;
        private readonly TokenFile _tokenFile;
        private readonly LicenceFile _licenceFile;
        private bool     _useApiKey = false;
        private DateTime _lastCheckLicence;
        private TimeSpan _timeBetweenCheckLicence;
        /// <summary>
        /// One permit, taken only with Wait(0). A second order search, even a nested one on the
        /// same thread, does not wait but answers NoLicence.
        /// </summary>
        private System.Threading.SemaphoreSlim _registerHardwareLock = new System.Threading.SemaphoreSlim(initialCount: 1, maxCount: 1);
        private static readonly LicenceManager _instance;
        private LicenceType[]     _accessibleLicenceTypes;
        private LicenceState     _licenseState;
        private readonly System.Threading.SynchronizationContext _synchronizationContext;

        #endregion

        #region Properties

        /// <summary>
        /// Runs once, before the first use of the type. If any settings path or file load throws,
        /// the type stays unusable and every later access throws TypeInitializationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenceManager()
        {
            _sourceDirectoryPath = LicenceSettings.DirectoryPath;
            _tokenFilePath       = LicenceSettings.TokenFilePath;
            _licenceFilePath     = LicenceSettings.LicenceFilePath;
            _apiKeyFilePath      = LicenceSettings.ApiKeyFilePath;
            _instance            = new LicenceManager(); // after the paths, which it reads
        }

        static string SourceDirectoryPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _sourceDirectoryPath;
            }
        }
        static string TokenFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tokenFilePath;
            }
        }
        static string LicenceFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _licenceFilePath;
            }
        }
        static string ApiKeyFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _apiKeyFilePath;
            }
        }
        public static LicenceManager Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _instance;
            }
        }

        public Token Token
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _tokenFile?.Token;
                }
            }
        }
        public string Login
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _tokenFile?.Token?.Login;
                }
            }
        }
        public DateTime TokenExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    // Requires a loaded token. With none, the cast of a null value throws
                    // InvalidOperationException.
                    return (DateTime)(_tokenFile?.Token?.TokenExpirationDate);
                }
            }
        }
        public TokenState TokenState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    // _tokenFile is set once in the constructor, so this cast only fails if
                    // TokenFile itself yields null.
                    return (TokenState)(_tokenFile?.TokenState);
                }
            }
        }
        public TokenType TokenType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return (TokenType)(_tokenFile?.TokenType);
                }
            }
        }

        public LicenceType[] AccessibleLicenceTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _accessibleLicenceTypes;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                lock (_lock)
                {
                    _accessibleLicenceTypes = value;
                }
            }
        }
        public Ixsato.Licence.Database.Models.Licence Licence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence;
                }
            }
        }
        public LicenceType LicenceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence?.LicenceType ?? default(LicenceType);
                }
            }
        }
        /// <summary>
        /// Three types count as borrowed or shared. A missing licence reads as the enum default.
        /// </summary>
        public bool IsBorrowShareLicence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return
                        LicenceType == LicenceType.BorrowedShare ||
                        LicenceType == LicenceType.BorrowedPool ||
                        LicenceType == LicenceType.BrokenShare;
                }
            }
        }
        public bool IsTrialLicence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return
                        LicenceType == LicenceType.Trial;
                }
            }
        }

        public string UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _tokenFile?.Token?.UserID;
                }
            }
        }

        public bool IsStandAloneToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    // ApiKeyUserID is a non-null constant, so with no token this is false.
                    return _tokenFile?.Token?.UserID == ApiClient.ApiKeyUserID;
                }
            }
        }

        public bool IsWebToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    // With no token the UserID is null, so this is true: "not stand-alone"
                    // includes "not connected".
                    return _tokenFile?.Token?.UserID != ApiClient.ApiKeyUserID;
                }
            }
        }

        public bool IsValidToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _tokenFile?.IsValidToken ?? false;
                }
            }
        }

        public DateTime LicenceExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    // Requires a loaded licence with an expiration date. Otherwise the cast throws
                    // InvalidOperationException.
                    return (DateTime)(_licenceFile?.Licence?.ExpirationDate);
                }
            }
        }

        public DateTime TrueLicenceExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return (DateTime)(_licenceFile?.Licence?.TrueExpirationDate);
                }
            }
        }

        public string LicenceHardwareId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence?.HardwareId;
                }
            }
        }

        public LicenceState LicenceState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenseState;
                }
            }
        }

        public string ShopURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence?.ShopURL;
                }
            }
        }

        public string ShopText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence?.ShopText;
                }
            }
        }
        public int FeatureCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (_lock)
                {
                    return _licenceFile?.Licence?.FeatureCode ?? 0;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private: the only instance is built by the static constructor. Files are loaded before
        /// the state is derived from them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceManager()
        {
            // Captured from the thread that first touches the type. All events are posted back to
            // it, or raised on the raising thread when it has none.
            _synchronizationContext = System.Threading.SynchronizationContext.Current;
            _tokenFile          = new TokenFile();
            _licenceFile        = new LicenceFile();
            _apiKeyFile         = new ApiKeyFile();
            // 14 min 59 s. It serves both as the token renewal margin and as the licence check
            // interval in CheckConnection.
            _timeBetweenCheckLicence = new TimeSpan(0, 14, 59);
            _lastCheckLicence   = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            _tokenFile.LoadFromFile(TokenFilePath);
            _licenceFile.LoadFromFile(LicenceFilePath);
            _apiKeyFile.LoadFromFile(ApiKeyFilePath);
            _licenseState       = _updateLicenceState(ChangeOrigin.SetupAssembly);
        }

        #endregion

        #region Functions

        #region Public

        /// <summary>
        /// Passes Trial, Allowed and the three expiration states. Every other state throws,
        /// including ApproachingExpiration through the default branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThrowIfInvalidLicence()
        {
            switch (LicenceState)
            {
                case LicenceState.Trial:
                    break;

                case LicenceState.Allowed:
                    break;

                case LicenceState.TokenNullOrEmpty:
                    throw new Exception($"Token file missing.\nCall the licence server administrator");

                // A licence can still be loaded in this state (assembly mismatch or a failed
                // validity check), so its type may be a borrowed one.
                case LicenceState.LicenceNullOrEmpty:
                    if (IsBorrowShareLicence)
                    {
                        throw new Exception($"Token file missing.\nCall the licence server administrator");
                    } else
                    {
                        throw new Exception($"Licence file missing.\nCall the licence server administrator");
                    }
       
                case LicenceState.NotMatchingHardware:
                    throw new Exception($"Hardware licence mismatch.\nCall the licence server administrator");
                case LicenceState.ExpirationApproaching5:
                    break;

                case LicenceState.ExpirationApproaching15:
                    break;

                case LicenceState.ExpirationImminent:
                    break;

                default:
                    throw new Exception($"LicenceManager 160 : LicenceState {LicenceState} non prise en charte");
            };
        }

        /// <summary>
        /// Unlike the other calls, this runs on the thread pool and does not block the caller.
        /// Every failure, bad request or not, becomes Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<CreateAccountAnswer> CreateAccountAsync(string email)
        {
            return Task.Run(async () =>
            {
                try
                {
                    using (var usersClient = new UsersClient())
                    {
                        await usersClient.CreateAccountAsync(email);
                        return CreateAccountAnswer.Success;
                    }
                }
                catch (ApiBadRequestException)
                {
                    return CreateAccountAnswer.Error;
                }
                catch (Exception)
                {
                    return CreateAccountAnswer.Error;
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ConnectionAnswer> ConnectionAsync(string apikey)
        {
            return _connectionAsync(apikey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ConnectionAnswer> ConnectionAsync(string login, string password)
        {
            return _connectionAsync(login, password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ConnectionAnswer> VerifConnectionAsync()
        {
            return _verifConnectionAsync(ChangeOrigin.AskByPin);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<DisconnectionAnswer> DisconnectAsync()
        {
            return _disconnectAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<UpdateAccessibleLicenceTypesAnswer> UpdateAccessibleLicenceTypesAsync()
        {
            return _updateAccessibleLicenceTypesAsync(ChangeOrigin.AskByPin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<BorrowShareLicenceAswer> BorrowShareLicenceAsync(DateTime expirationDateborrowShareLicence)
        {
            return _borrowShareLicenceAsync(expirationDateborrowShareLicence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ReleaseBorrowShareLicenceAswer> ReleaseBorrowShareLicenceAsync()
        {
            return _releaseBorrowShareLicenceAswer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<UpdateLicenceAswer> UpdateLicenceAsync()
        {
            return _updateLicenceAsync(ChangeOrigin.AskByPin);
        }

        /// <summary>
        /// Expected to be called periodically. It renews a token that is expired or within 14:59 of
        /// expiry, and verifies the licence at most once per 14:59.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckConnection()
        {
            if (_tokenFile.Token == null)
            {
                _invalidateToken(ChangeOrigin.SetupAssembly);
            }
            else
            {
                // Cast from a nullable date. A token without an expiration date throws
                // InvalidOperationException here.
                var jwtDateTime = (DateTime)_tokenFile.Token.TokenExpirationDate;

                // Worked example: a token expiring at 10:20 UTC checked at 10:06 has 14 minutes
                // left, which is at most 14:59, so it is renewed. An already expired token gives a
                // negative span and is renewed too.
                if ((jwtDateTime - System.DateTime.UtcNow) <= _timeBetweenCheckLicence)
                    _updateToken(ChangeOrigin.SetupAssembly);                
            }

            // _lastCheckLicence starts in 1900, so the first call always verifies. The timestamp
            // is taken when the call returns, and a failed verification counts as a check.
            if ((System.DateTime.UtcNow - _lastCheckLicence) >= _timeBetweenCheckLicence)
            {
                _verifConnectionAsync(ChangeOrigin.SetupAssembly);
                _lastCheckLicence = System.DateTime.UtcNow;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<LoadLicenceFileAnswer> LoadLicenceFileAsync(string filePath)
        {
            return _loadLicenceFileAsync(filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<RequestResult> LoadApiKeyFileAsync(string filePath)
        {
            return _loadApiKeyFileAsync(filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryGetCustomField(string customFieldName, out string value)
        {
            lock (_lock)
            {
                return _licenceFile.TryGetCustomField(customFieldName, out value);
            }
        }

        #endregion

        #region Private 

        /// <summary>
        /// Api key connection. Any existing token is discarded rather than refreshed, so a fresh
        /// ConnectWithApiKeyAsync follows. Both this and the login overload run synchronously and
        /// return an already completed task. The calling thread blocks on every network call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<ConnectionAnswer> _connectionAsync(string apikey, bool updateAccessibleLicenceTypes = true, bool updateLicence = true)
        {
            _trace();

            TokenState         tokenState;
            {
                lock (_lock)
                    {
                    tokenState = _tokenFile.TokenState;
                }
            }

            // NullOrEmpty needs no clearing. Every other state, Valid included, is invalidated,
            // which also raises TokenChanged.
            switch (tokenState)
            {
                case TokenState.NullOrEmpty:
                    break;

                default:
                    _invalidateToken(ChangeOrigin.AutoConnection);
                    break;
            }

            lock (_lock) // the state the switch left: invalidated, or refreshed
            {
                tokenState = _tokenFile.TokenState;
            }

            if (tokenState != TokenState.Valid)
            {
                try
                {
                    using (var AuthenticationClient = new AuthenticationClient())
                    {
                        var result = AuthenticationClient.ConnectWithApiKeyAsync(apikey).Result;
                        lock (_lock)
                        {
                            _tokenFile.Token  = result;
                            _tokenFile.SaveToFile(TokenFilePath);
                            // Records that the token came from an api key. _onApiKeyFileChanged
                            // only drops the token when this is set.
                            _useApiKey = true;
                        }
                        // Raised before the licence types and licence are fetched, so it reports
                        // the login alone.
                        OnConnectionEventAsync(new ConnectionEventArgs()
                            {
                                Answer = ConnectionAnswer.Success
                        }) ;
                        _updateLicenceState(ChangeOrigin.ConnectionBeginning);


                        // updateLicence: false keeps the licence from being fetched twice. The
                        // next statement fetches it. These calls block until done, so the returned
                        // tasks are not awaited.
                        if ((updateAccessibleLicenceTypes) && (TokenState == TokenState.Valid))
                            _updateAccessibleLicenceTypesAsync(ChangeOrigin.AutoConnection, updateLicence: false);

                        // A licence in ApproachingExpiration is not refetched on connection.
                        if ((updateLicence) && (LicenceState != LicenceState.ApproachingExpiration))
                            _updateLicenceAsync(ChangeOrigin.AutoConnection);
                    }
                }
                catch (ApiBadRequestException ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer = ConnectionAnswer.Error,
                            ErrorMessage = ex.ErrorObject.Message,
                            Exception = ex
                        }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
                catch (ApiUnauthorizedException)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Unauthorized
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Unauthorized);
                }
                catch (ApiNotFoundException)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.ServerNotFound
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.ServerNotFound);
                }
                catch (ApiException ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Error,
                        ErrorMessage = ex.ErrorObject.Message,
                        Exception = ex
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
                catch (ApiRequestException ex)
                {
                    if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                    {
                        OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer = ConnectionAnswer.ServerNotFound
                        }
                        );
                        return Task.FromResult(ConnectionAnswer.ServerNotFound);
                    }
                    else
                    {
                        OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer    = ConnectionAnswer.Error,
                            ErrorMessage = ex.Message,
                            Exception = ex
                        }
                        );
                        return Task.FromResult(ConnectionAnswer.Error);
                    }
                }
                catch (Exception ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Error,
                        ErrorMessage = ex.Message,
                        Exception = ex
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
            }

            // Reached when the token was still Valid after the switch. In that case no server call
            // was made.
            OnConnectionEventAsync(new ConnectionEventArgs() 
                { 
                    Answer = ConnectionAnswer.Success 
                }
            );
            return Task.FromResult(ConnectionAnswer.Success);
        }

        /// <summary>
        /// Login connection. A token close to expiry is first refreshed. A failed refresh, or any
        /// other non-empty state, clears the token and falls through to a full login with the given
        /// credentials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<ConnectionAnswer> _connectionAsync(string login, string password, bool updateAccessibleLicenceTypes = true, bool updateLicence = true)
        {
            _trace();

            TokenState         tokenState;
            {
                lock (_lock)
                    {
                    tokenState = _tokenFile.TokenState;
                }
            }
                
            switch (tokenState)
            {
                case TokenState.NullOrEmpty:
                    break;
                case TokenState.ExpirationApproaching:
                    {
                        try
                        {
                            using (var AuthenticationClient = new AuthenticationClient())
                            {
                                // The stored token is read here outside the lock. Only the
                                // replacement is written under it.
                                var result = AuthenticationClient.RefreshTokenAsync(_tokenFile.Token).Result;
                                lock (_lock)
                                {
                                    _tokenFile.Token = result;
                                    _tokenFile.SaveToFile(TokenFilePath);
                                    // Refreshed tokens belong to the login path, so api key
                                    // tracking is turned off.
                                    _useApiKey = false;
                                }
                            }
                        }
                        catch
                        {
                            _invalidateToken(ChangeOrigin.AutoConnection);
                        }
                    }
                    break;

                default:
                    _invalidateToken(ChangeOrigin.AutoConnection);
                    break;
            }

            lock (_lock) // the state the switch left: invalidated, or refreshed
            {
                tokenState = _tokenFile.TokenState;
            }

            if (tokenState != TokenState.Valid)
            {
                try
                {
                    using (var AuthenticationClient = new AuthenticationClient())
                    {
                        var result = AuthenticationClient.ConnectAsync(login, password).Result;
                        lock (_lock)
                        {
                            _tokenFile.Token = result;
                            _tokenFile.SaveToFile(TokenFilePath);
                            _useApiKey = false;
                        }
                        OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer = ConnectionAnswer.Success
                        });
                        _updateLicenceState(ChangeOrigin.ConnectionBeginning);


                        if ((updateAccessibleLicenceTypes) && (TokenState == TokenState.Valid))
                            _updateAccessibleLicenceTypesAsync(ChangeOrigin.AutoConnection, updateLicence: false);

                        if ((updateLicence) && (LicenceState != LicenceState.ApproachingExpiration))
                            _updateLicenceAsync(ChangeOrigin.AutoConnection);
                    }
                }
                catch (ApiBadRequestException ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Error,
                        ErrorMessage = ex.ErrorObject.Message,
                        Exception = ex
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
                catch (ApiUnauthorizedException)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Unauthorized
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Unauthorized);
                }
                catch (ApiNotFoundException)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.ServerNotFound
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.ServerNotFound);
                }
                catch (ApiException ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Error,
                        ErrorMessage = ex.ErrorObject.Message,
                        Exception = ex
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
                catch (ApiRequestException ex)
                {
                    if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                    {
                        OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer = ConnectionAnswer.ServerNotFound
                        }
                        );
                        return Task.FromResult(ConnectionAnswer.ServerNotFound);
                    }
                    else
                    {
                        OnConnectionEventAsync(new ConnectionEventArgs()
                        {
                            Answer    = ConnectionAnswer.Error,
                            ErrorMessage = ex.Message,
                            Exception = ex
                        }
                        );
                        return Task.FromResult(ConnectionAnswer.Error);
                    }
                }
                catch (Exception ex)
                {
                    OnConnectionEventAsync(new ConnectionEventArgs()
                    {
                        Answer = ConnectionAnswer.Error,
                        ErrorMessage = ex.Message,
                        Exception = ex
                    }
                    );
                    return Task.FromResult(ConnectionAnswer.Error);
                }
            }

            OnConnectionEventAsync(new ConnectionEventArgs() 
                { 
                    Answer = ConnectionAnswer.Success 
                }
            );
            return Task.FromResult(ConnectionAnswer.Success);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<ConnectionAnswer> _verifConnectionAsync(ChangeOrigin changeOrigin, bool updateAccessibleLicenceTypes = true, bool updateLicence = true)
        {
            _trace();
            // No token, or the api key user, is never verified against the server and answers
            // Unnecessary. The constant cannot be null, since it sits beside case null.
            switch (Token?.UserID)
            {
                case null:
                case ApiClient.ApiKeyUserID:
                {
                    return Task.FromResult(ConnectionAnswer.Unnecessary);
                }
                default:
                    {
                        try
                        {
                            using (AuthenticationClient AuthenticationClient = new AuthenticationClient())
                            {
                                Token tokenT = 
                                    AuthenticationClient.VerifyTokenAsync(_tokenFile.Token).Result;

                                // A null verification result is treated as Unauthorized. The local
                                // token is left as it is.
                                if (tokenT == null)
                                    return Task.FromResult(ConnectionAnswer.Unauthorized);
                                else
                                {
                                    lock (_lock)
                                    {
                                        // The file is only rewritten when the server returned a
                                        // different signed token.
                                        if (!_tokenFile.Token.SignedToken.Equals(tokenT.SignedToken))
                                        {
                                            _tokenFile.Token = null;
                                            _tokenFile.Token = tokenT;
                                            _tokenFile.SaveToFile(TokenFilePath);
                                        }
                                    }

                                    // Any answer other than Success from the type refresh fails
                                    // the whole verification.
                                    if ((updateAccessibleLicenceTypes) && (TokenState == TokenState.Valid))
                                    {
                                        var result = _updateAccessibleLicenceTypesAsync(changeOrigin, updateLicence: false).Result;
                                        switch (result)
                                        {
                                            case UpdateAccessibleLicenceTypesAnswer.Success:
                                                break;
                                            default:
                                                return Task.FromResult(ConnectionAnswer.Error);
                                        }
                                    }

                                    // NoLicence still counts as a successful connection. Only
                                    // errors from the licence fetch fail it.
                                    if ((updateLicence) && (LicenceState != LicenceState.ApproachingExpiration))
                                    {
                                        var result = _updateLicenceAsync(changeOrigin).Result;
                                        switch (result)
                                        {
                                            case UpdateLicenceAswer.Success:
                                            case UpdateLicenceAswer.NoLicence:
                                                return Task.FromResult(ConnectionAnswer.Success);
                                            default:
                                                return Task.FromResult(ConnectionAnswer.Error);
                                        }
                                    }

                                    return Task.FromResult(ConnectionAnswer.Success);
                                }
                            }
                        }
                        catch (ApiBadRequestException ex)
                        {
                            return Task.FromResult(ConnectionAnswer.Error);
                        }
                        catch (ApiUnauthorizedException)
                        {
                            return Task.FromResult(ConnectionAnswer.Unauthorized);
                        }
                        catch (ApiNotFoundException)
                        {
                            return Task.FromResult(ConnectionAnswer.ServerNotFound);
                        }
                        catch (ApiException ex)
                        {
                            return Task.FromResult(ConnectionAnswer.Error);
                        }
                        catch (ApiRequestException ex)
                        {
                            if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                            {
                                return Task.FromResult(ConnectionAnswer.ServerNotFound);
                            }
                            else
                            {
                                return Task.FromResult(ConnectionAnswer.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            return Task.FromResult(ConnectionAnswer.Error);
                        }
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<DisconnectionAnswer> _disconnectAsync()
        {
            _trace();

            // A token from an api key is neither revoked nor cleared. The early return skips the
            // local invalidation below.
            switch (Token?.UserID)
            {
                case null:
                case ApiClient.ApiKeyUserID:
                    {
                        return Task.FromResult(DisconnectionAnswer.Unnecessary);
                    }
                default:
                    {
                        try
                        {
                            using (AuthenticationClient AuthenticationClient = new AuthenticationClient())
                            {
                                AuthenticationClient.RevokeTokenAsync(_tokenFile.Token).Wait();
                            }
                        }
                        catch
                        {
                            // we don't care, just go handle the client-side cleanup and unbinding from invalid token
                        }
                    }
                    break;
            }

            // Runs even when the revoke failed, so the local token is always gone after a web
            // disconnect.
            _invalidateToken(ChangeOrigin.ClickDisconnectButton);
            OnDisconnectionEventAsync(new DisconnectionEventArgs() { Answer = DisconnectionAnswer.Success });
            return Task.FromResult(DisconnectionAnswer.Success);
        }

        /// <summary>
        /// Refreshes the licence types the user may use, reconnecting first when the token is not
        /// Valid. On success the licence is refreshed too, unless updateLicence is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<UpdateAccessibleLicenceTypesAnswer> _updateAccessibleLicenceTypesAsync(ChangeOrigin changeOrigin, bool updateLicence = true)
        {
            {
                TokenState tokenState;
                {
                    lock (_lock)
                        {
                        tokenState = _tokenFile.TokenState;
                    }
                }

                switch (tokenState)
                {
                    case TokenState.Valid:
                        break;

                    default:
                        {
                            void onProgressChanged(string progressMessage)
                            {
                                OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                                {
                                    Answer = UpdateAccessibleLicenceTypesAnswer.Progress,
                                    ProgressMessage = progressMessage
                                });
                            }
                            TokenState tokenState2;
                            //connection internes utilisées pour synchroniser la mécanique
                            {
                                lock (_lock)
                                    {
                                    tokenState2 = _tokenFile.TokenState;
                                }
                            }

                            switch (tokenState2)
                            {
                                // A token close to expiry is kept and only reported as "Refresh
                                // token". Every other state is cleared.
                                case TokenState.ExpirationApproaching:
                                    onProgressChanged("Refresh token");
                                    break;

                                default:
                                    _invalidateToken(ChangeOrigin.AutoConnection);
                                    onProgressChanged("Connection");
                                    break;
                            }

                            if (tokenState2 != TokenState.Valid)
                            {
                                // This is the login overload with empty credentials. Any answer
                                // other than Success stops the refresh with Error.
                                var resultConnectionT = _connectionAsync("", "").Result;
                                switch (resultConnectionT)
                                {
                                    case ConnectionAnswer.Success:
                                        break;

                                    default:
                                        {
                                            OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                                            {
                                                Answer = UpdateAccessibleLicenceTypesAnswer.Error,
                                                ErrorMessage = resultConnectionT.ToString(),
                                                Exception = null
                                            });
                                            return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Error);
                                        }
                                }
                            }
                        }
                        break;
                }
            }

            _trace();
            try
            {
                using (var licenceClient = new LicencesClient())
                {
                    var licenceTypes = licenceClient.GetAccessibleLicenceTypesAsync().Result;
                    lock (_lock)
                        {
                        AccessibleLicenceTypes = licenceTypes;
                    }
                    // Ids are sent as the enum's numeric values in text. A type whose value is 3
                    // is sent as "3".
                    OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                    {
                        Answer                   = UpdateAccessibleLicenceTypesAnswer.Success,
                        AccessibleLicenceTypeIds = licenceTypes.Select(x => ((int)x).ToString()).ToArray()
                    });
                    if (updateLicence)
                        _updateLicenceAsync(changeOrigin);
                    return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Success);
                }
            }
            catch (ApiBadRequestException ex)
            {
                OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                {
                    Answer = UpdateAccessibleLicenceTypesAnswer.Error,
                    ErrorMessage = ex.ErrorObject.Message,
                    Exception = ex
                });
                return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Error);
            }
            catch (ApiUnauthorizedException)
            {
                // At SetupAssembly an unauthorized answer triggers a token verification instead of
                // an event. The answer is Unauthorized either way.
                switch (changeOrigin)
                {
                    case ChangeOrigin.SetupAssembly:
                        _verifConnectionAsync(changeOrigin, updateLicence: updateLicence);
                        break;

                    default:
                        OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                        {
                            Answer = UpdateAccessibleLicenceTypesAnswer.Unauthorized
                        });
                        break;
                }
                return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Unauthorized);
            }
            catch (ApiNotFoundException)
            {
                OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                {
                    Answer = UpdateAccessibleLicenceTypesAnswer.ServerNotFound
                });
                return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.ServerNotFound);
            }
            catch (ApiException ex)
            {
                OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                {
                    Answer = UpdateAccessibleLicenceTypesAnswer.Error,
                    ErrorMessage = ex.ErrorObject.Message,
                    Exception = ex
                });
                return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Error);
            }
            catch (ApiRequestException ex)
            {
                if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                {
                    OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                    {
                        Answer = UpdateAccessibleLicenceTypesAnswer.ServerNotFound
                    });
                    return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.ServerNotFound);
                }
                else
                {
                    OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                    {
                        Answer      = UpdateAccessibleLicenceTypesAnswer.Error,
                        ErrorMessage = ex.Message,
                        Exception   = ex
                    });
                    return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Error);
                }
            }
            catch (Exception ex)
            {
                OnAccessibleLicenceTypesChangedAsync(new AccessibleLicenceTypesEventArgs()
                {
                    Answer = UpdateAccessibleLicenceTypesAnswer.Error,
                    ErrorMessage = ex.Message,
                    Exception = ex
                });
                return Task.FromResult(UpdateAccessibleLicenceTypesAnswer.Error);
            }

        }

        /// <summary>
        /// Borrows a shared licence until the given date, reconnecting first when the token is not
        /// Valid. The outcome of that reconnect is not checked before the borrow call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<BorrowShareLicenceAswer> _borrowShareLicenceAsync(DateTime expirationDateborrowShareLicence)
        {
            {
                TokenState tokenState;
                {
                    _trace();

                    lock (_lock)
                        {
                        tokenState = _tokenFile.TokenState;
                    }
                }

                switch (tokenState)
                {
                    case TokenState.Valid:
                        break;

                    default:
                        {
                            TokenState tokenState2;
                            //connection internes utilisées pour synchroniser la mécanique
                            {
                                lock (_lock)
                                    {
                                    tokenState2 = _tokenFile.TokenState;
                                }
                            }

                            switch (tokenState2)
                            {
                                case TokenState.ExpirationApproaching:

                                    break;

                                default:
                                    _invalidateToken(ChangeOrigin.AutoConnection);

                                    break;
                            }

                            if (tokenState2 != TokenState.Valid)
                            {
                                _connectionAsync("", "").Wait();
                            }
                        }
                        break;
                }
            }

            _trace();

            try
            {
                using (var API = new LicencesClient())
                {
                    API.BorrowShareLicenceAsync(expirationDateborrowShareLicence).Wait();
                }
                // Refetches the licence so the stored licence and LicenceState pick up the
                // borrowed type. Success reflects the borrow call, not this fetch.
                _updateLicenceAsync(ChangeOrigin.NoChange).Wait();
                return Task.FromResult(BorrowShareLicenceAswer.Success);
            }
            catch (ApiBadRequestException ex)
            {
                return Task.FromResult(BorrowShareLicenceAswer.Error);
            }
            catch (ApiUnauthorizedException)
            {
                return Task.FromResult(BorrowShareLicenceAswer.Unauthorized);
            }
            catch (ApiNotFoundException)
            {
                return Task.FromResult(BorrowShareLicenceAswer.ServerNotFound);
            }
            catch (ApiException ex)
            {
                return Task.FromResult(BorrowShareLicenceAswer.Error);
            }
            catch (ApiRequestException ex)
            {
                if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                {
                    return Task.FromResult(BorrowShareLicenceAswer.ServerNotFound);
                }
                else
                {
                    return Task.FromResult(BorrowShareLicenceAswer.Error);
                }
            }
            catch (Exception ex)
            {
                return Task.FromResult(BorrowShareLicenceAswer.Error);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<ReleaseBorrowShareLicenceAswer> _releaseBorrowShareLicenceAswer()
        {
            {
                TokenState tokenState;
                {
                    lock (_lock)
                        {
                        tokenState = _tokenFile.TokenState;
                    }
                }

                switch (tokenState)
                {
                    case TokenState.Valid:
                        break;

                    default:
                        {
                            TokenState tokenState2;
                            //connection internes utilisées pour synchroniser la mécanique
                            {
                                lock (_lock)
                                    {
                                    tokenState2 = _tokenFile.TokenState;
                                }
                            }

                            switch (tokenState2)
                            {
                                case TokenState.ExpirationApproaching:

                                    break;

                                default:
                                    _invalidateToken(ChangeOrigin.AutoConnection);

                                    break;
                            }

                            if (tokenState2 != TokenState.Valid)
                            {
                                _connectionAsync("", "").Wait();
                            }
                        }
                        break;
                }
            }

            _trace();
            try
            {
                using (var API = new LicencesClient())
                {
                    API.ReleaseBorrowShareLicenceAsync().Wait();
                }
                // Refetches the licence so the stored state no longer shows the released borrow.
                _updateLicenceAsync(ChangeOrigin.NoChange).Wait();
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.Success);
            }
            catch (ApiBadRequestException ex)
            {
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.Error);
            }
            catch (ApiUnauthorizedException)
            {
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.Unauthorized);
            }
            catch (ApiNotFoundException)
            {
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.ServerNotFound);
            }
            catch (ApiException ex)
            {
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.Error);
            }
            catch (ApiRequestException ex)
            {
                if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                {
                    return Task.FromResult(ReleaseBorrowShareLicenceAswer.ServerNotFound);
                }
                else
                {
                    return Task.FromResult(ReleaseBorrowShareLicenceAswer.Error);
                }
            }
            catch (Exception ex)
            {
                return Task.FromResult(ReleaseBorrowShareLicenceAswer.Error);
            }
        }

        /// <summary>
        /// A trial is activated from the first trial order. With none, a null id is passed. Other
        /// types register this machine's hardware id. Either way the returned licence replaces the
        /// stored one and is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task _registerHardwareAsync(LicencesClient licenceClient, OrdersClient ordersClient, Token token, LicenceType licenceType)
        {
            if (licenceType == LicenceType.Trial)
            {
                var userOrders   = await ordersClient.GetMineAsync();
                var trialOrder = userOrders.FirstOrDefault(a => { return a.TrialLicence; } );
                var trialLicenceT = await licenceClient.ActivateTrialLicenceAsync(trialOrder?.ID);
                lock (_lock)
                {
                    _licenceFile.Licence = trialLicenceT;
                    _licenceFile.SaveToFile(LicenceFilePath);

                    _licenseState = _updateLicenceState(ChangeOrigin.NoChange);
                }
                return;
            }

            #region HardwareId
            var mark = System.Diagnostics.Stopwatch.StartNew();

            IInfo   hardwareReader = new Hardware.Info.Info();
            string guid_MachineT   = "";

            try
            {
                Hardware.Info.IMotherboard mother = hardwareReader.MotherboardList.FirstOrDefault();
                Hardware.Info.IBios bios = hardwareReader.BiosList.FirstOrDefault();

                if (mother != null)
                {
                    mother.RefreshSerialNumber();
                    // The motherboard serial is used unless it is empty or equal to the BIOS
                    // serial. Otherwise the BIOS serial is used. With no motherboard listed, the
                    // id stays empty.
                    if (!String.IsNullOrEmpty(mother.SerialNumber) && mother.SerialNumber != bios?.SerialNumber)
                    {
                        guid_MachineT = mother.SerialNumber;
                    }
                    else if (bios != null)
                    {
                        bios.Refresh();
                        guid_MachineT = bios.SerialNumber;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                mark.Stop();
            }

            #endregion HardwareId

            // Any failure reading the hardware leaves guid_MachineT empty, and that empty id is
            // still sent.
            var licenceT = licenceClient.RegisterHardwareIdAsync(guid_MachineT).Result;
            lock (_lock)
            {
                _licenceFile.Licence = licenceT;
                _licenceFile.SaveToFile(LicenceFilePath);

                _licenseState = _updateLicenceState(ChangeOrigin.NoChange);
            }
        }

        /// <summary>
        /// Fetches the active licence for this machine, reconnecting first when the token is not
        /// Valid. Callers without a web token (none, or the api key user) only fetch. A web user
        /// whose machine has no licence goes through the order search below. The task is already
        /// complete when returned, because every call blocks through .Result or .Wait().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<UpdateLicenceAswer> _updateLicenceAsync(ChangeOrigin changeOrigin)
        {
            {
                TokenState tokenState;
                {
                    lock (_lock)
                        {
                        tokenState = _tokenFile.TokenState;
                    }
                }

                switch (tokenState)
                {
                    case TokenState.Valid:
                        break;

                    default:
                        {
                            TokenState tokenState2;
                            //connection internes utilisées pour synchroniser la mécanique
                            {
                                lock (_lock)
                                    {
                                    tokenState2 = _tokenFile.TokenState;
                                }
                            }

                            switch (tokenState2)
                            {
                                case TokenState.ExpirationApproaching:

                                    break;

                                default:
                                    _invalidateToken(ChangeOrigin.AutoConnection);

                                    break;
                            }

                            // tokenState2 was read after the outer read. It is usually not Valid
                            // here, so a reconnect is attempted.
                            if (tokenState2 != TokenState.Valid)
                            {
                                _connectionAsync("", "").Wait();

                                // A web user is connected a second time without refreshing the
                                // accessible licence types.
                                switch (Token?.UserID)
                                {
                                    case null:
                                    case ApiClient.ApiKeyUserID:
                                        {
                                            break;
                                        }
                                    default:
                                        _connectionAsync("", "", updateAccessibleLicenceTypes: false).Wait();
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

            _trace();
            // The branch depends on the token after any reconnect above, not before it.
            switch (Token?.UserID)
            {
                case null:
                case ApiClient.ApiKeyUserID:
                    {
                        try
                        {
                            using (var licenceClient = new LicencesClient())
                            {
                                var licenceT = licenceClient.GetLicenceActiveAsync().Result;
                                lock (_lock)
                                {
                                    _licenceFile.Licence = licenceT;
                                    _licenceFile.SaveToFile(LicenceFilePath);

                                    _licenseState = _updateLicenceState(ChangeOrigin.NoChange);
                                }
                                return Task.FromResult(UpdateLicenceAswer.Success);
                            }
                        }
                        catch (ApiBadRequestException ex)
                        {
                            switch (ex.ErrorCode)
                            {
                                // These two error codes are handled the same way: the licence is
                                // invalidated and NoLicence is returned.
                                case 10086:
                                case 10006:
                                    _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync1");
                                    return Task.FromResult(UpdateLicenceAswer.NoLicence);

                                // The licence is kept. Only the state is recomputed, with the
                                // caller's origin.
                                case ApiBadRequestException.ERROR_NOT_ATTRIBUTED_HARDWARE_ID:
                                    lock (_lock)
                                    {
                                        _licenseState = _updateLicenceState(changeOrigin);
                                    }
                                    return Task.FromResult(UpdateLicenceAswer.MachineLicenceNotAttributed);

                                default:
                                    return Task.FromResult(UpdateLicenceAswer.Error);
                            }
                        }
                        catch (ApiUnauthorizedException)
                        {
                            // Only at SetupAssembly is a reconnect tried and the local licence
                            // invalidated. For other origins the stored licence is left as it is
                            // and only the answer reports the failure.
                            switch (changeOrigin)
                            {
                                case ChangeOrigin.SetupAssembly:
                                    _connectionAsync("", "").Wait();
                                    break;

                                default:
                                    return Task.FromResult(UpdateLicenceAswer.Unauthorized);
                            }
                            _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync2");
                            return Task.FromResult(UpdateLicenceAswer.Unauthorized);
                        }
                        catch (ApiNotFoundException)
                        {
                            switch (changeOrigin)
                            {
                                case ChangeOrigin.SetupAssembly:
                                    _connectionAsync("", "").Wait();
                                    break;

                                default:
                                    return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                            }
                            _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync3");
                            return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                        }
                        catch (ApiRequestException ex)
                        {
                            if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                            {
                                switch (changeOrigin)
                                {
                                    case ChangeOrigin.SetupAssembly:
                                        _connectionAsync("", "").Wait();
                                        break;

                                    default:
                                        return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                                }
                                _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync4");
                                return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                            }
                            else
                            {
                                return Task.FromResult(UpdateLicenceAswer.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            return Task.FromResult(UpdateLicenceAswer.Error);
                        }

                    }
                default:
                    {
                        try
                        {
                            using (var licenceClient = new LicencesClient())
                            using (var ordersClient = new OrdersClient())
                            {
                                Token token = 
                                    Token;
                                // The order search looks for the first accessible licence type.
                                // With none fetched yet it uses the enum default.
                                var licenceType =
                                    AccessibleLicenceTypes?.FirstOrDefault() ?? default(LicenceType);
                                try
                                {
                                    var licenceT = licenceClient.GetLicenceActiveAsync().Result;
                                    lock (_lock)
                                    {
                                        _licenceFile.Licence = licenceT;
                                        _licenceFile.SaveToFile(LicenceFilePath);

                                        _licenseState = _updateLicenceState(ChangeOrigin.NoChange);
                                    }
                                    return Task.FromResult(UpdateLicenceAswer.Success);
                                }
                                catch (ApiBadRequestException ex)
                                {
                                    switch (ex.ErrorCode)
                                    {
                                        case 10086:
                                        case 10006:
                                            var orderWithHardwareOrder = new List<Order>();

                                            var userOrders = ordersClient.GetMineAsync().Result;

                                            // trie des commandes
                                            void SearchInOrders(bool firstReturn)
                                            {
                                                // cloture des commandes dont la date de fin de clôture est dépassée avec bascule backup sur le server
                                                var closingOrders = userOrders.Where(o => {
                                                    return (o.ClosingDate < DateTime.UtcNow);
                                                });
                                                foreach (var closingOrder in closingOrders)
                                                {
                                                    ordersClient.UpdateClosingOrderAsync(closingOrder.ID);
                                                }

                                                // pas toutes les commandes, uniquement celle du type de License demandé ;)
                                                userOrders = userOrders.Where(o => { return o.Product.Application.Licences.Contains(licenceType); }).ToArray();

                                                // Works on userOrders after they are narrowed to the
                                                // requested licence type. It keeps this user's
                                                // orders that are not cancelled and still have a
                                                // free hardware slot. On the first such order it
                                                // registers this machine once and stops. If several
                                                // orders qualify, only one registration is made.
                                                void searchUsername()
                                                {
                                                    // on garde les commandes avec l'utilisateur :)
                                                    var orderWithuser = userOrders.Where(o =>
                                                    {
                                                        // Plain string ==, so the match is ordinal and
                                                        // case-sensitive.
                                                        return o.User.UserName == token.Login;
                                                    });

                                                    foreach (var order in orderWithuser)
                                                    {
                                                        //les commandes qui sont closes avec backup ne sont jamaisù utilisées :) 
                                                        // enfin, il devrait ne pas y en avoir, car les commandes closes sont encore enlevées dessus ;)
                                                        if (order.OrderStatus != OrderStatus.Cancelled)
                                                        {
                                                            // A slot is free when the limit is strictly greater
                                                            // than the licences already issued. A limit of 3
                                                            // with 2 licences leaves one; 3 with 3 leaves none.
                                                            if (order.Product.Application.HwIDLimit > order.Licences.Count())
                                                            {
                                                                orderWithHardwareOrder.Add(order);
                                                            }
                                                        }
                                                    }

                                                    if (orderWithHardwareOrder.Count() > 0)
                                                    {
                                                        _registerHardwareAsync(licenceClient, ordersClient, token, licenceType).Wait();
                                                        lock (_lock)
                                                        {
                                                            _licenseState = _updateLicenceState(changeOrigin);
                                                        }
                                                        firstReturn = true;

                                                        return;
                                                    }
                                                }

                                                // The username pass is skipped when no order of the
                                                // requested type is left.
                                                if (userOrders.Count() > 0)
                                                {
                                                    searchUsername();
                                                }

                                                // SearchInOrders is only called with true, so this
                                                // block runs after the username pass whether or not
                                                // that pass registered.
                                                if (firstReturn)
                                                {
                                                    if (licenceType == LicenceType.Trial)
                                                    {
                                                        // Expects a trial order to exist. If none exists,
                                                        // trialOrder.ID throws out of the search. The
                                                        // finally below still releases the semaphore, and
                                                        // the outer catch answers Error.
                                                        var trialOrder =
                                                            userOrders.FirstOrDefault(a => { return a.TrialLicence == true; });

                                                        var licenceT = licenceClient.ActivateTrialLicenceAsync(trialOrder.ID).Result;
                                                        lock (_lock)
                                                        {
                                                            _licenceFile.Licence = licenceT;
                                                            _licenceFile.SaveToFile(LicenceFilePath);

                                                            _licenseState = _updateLicenceState(ChangeOrigin.NoChange);
                                                            // Returning inside the lock releases it. A trial
                                                            // skips the order walk below.
                                                            return;
                                                        }
                                                    }

                                                    // on update les orders
                                                    void updateOrdersLicence(Order o)
                                                    {
                                                        // An order past its closing date is only sent for
                                                        // closing and is not searched for a licence.
                                                        if (o.ClosingDate < DateTime.UtcNow)
                                                        //check si il y a eu cloture
                                                        {
                                                            ordersClient.UpdateClosingOrderAsync(o.ID);
                                                        }
                                                        else if (o.Product.Name != Order.BACKUP_ORDER)
                                                        //pas de rechercje d'hardware sur les commandes backup :) 
                                                        {
                                                            var result = _updateLicenceAsync(changeOrigin).Result; // does not search the orders again (_registerHardwareLock)
                                                            switch (result)
                                                            {
                                                                case UpdateLicenceAswer.Success:
                                                                    return;

                                                                case UpdateLicenceAswer.NoLicence:
                                                                case UpdateLicenceAswer.MachineLicenceNotAttributed:
                                                                    // This runs while the semaphore is held, so the
                                                                    // fetch after registration cannot restart the order
                                                                    // search.
                                                                    _registerHardwareAsync(licenceClient, ordersClient, token, licenceType).Wait();
                                                                    lock (_lock)
                                                                    {
                                                                        _licenseState = _updateLicenceState(changeOrigin);
                                                                    }

                                                                    // Only the state change matters here. Both outcomes
                                                                    // leave the loop going.
                                                                    var result2 = _updateLicenceAsync(changeOrigin).Result;
                                                                    switch (result2)
                                                                    {
                                                                        case UpdateLicenceAswer.Success:
                                                                            break;

                                                                        default:
                                                                            break;
                                                                    }
                                                                    firstReturn = true;
                                                                    break;

                                                                default:
                                                                    break;
                                                            }
                                                        }
                                                    }

                                                    // Newest orders first. Every eligible order is tried
                                                    // in turn. A Success only ends updateOrdersLicence
                                                    // for that order, not the loop, so each remaining
                                                    // order still costs a server call.
                                                    foreach (var userOrder in userOrders.OrderByDescending(x => x.OrderDate))
                                                    {
                                                        if (userOrder.OrderStatus != OrderStatus.Cancelled)
                                                        {
                                                            if (userOrder.Product.Application.HwIDLimit > userOrder.Licences.Count())
                                                            {
                                                                updateOrdersLicence(userOrder);
                                                            }
                                                        }
                                                    }
                                                }

                                                return;
                                            }

                                            // one search at a time: updateOrdersLicence calls _updateLicenceAsync, which comes back here
                                            if (!_registerHardwareLock.Wait(0))
                                                return Task.FromResult(UpdateLicenceAswer.NoLicence);
                                            // Reference captured before the search. A non-null
                                            // licence afterwards that is a different object means
                                            // the search stored a new one.
                                            var licenceBeforeSearch = _licenceFile.Licence;
                                            try
                                            {
                                                SearchInOrders(true);
                                            }
                                            finally
                                            {
                                                // Released in finally. An exception in the search
                                                // would otherwise keep the single permit, and every
                                                // later search would return NoLicence at once.
                                                _registerHardwareLock.Release();
                                            }
                                            if (_licenceFile.Licence != null && _licenceFile.Licence != licenceBeforeSearch)
                                                return Task.FromResult(UpdateLicenceAswer.Success); // an order gave this machine a licence

                                            _invalidateLicence(ChangeOrigin.AutoConnection, caller: "_updateLicenceAsync5");

                                            return Task.FromResult(UpdateLicenceAswer.NoLicence);

                                        case ApiBadRequestException.ERROR_NOT_ATTRIBUTED_HARDWARE_ID:
                                            lock (_lock)
                                            {
                                                _licenseState = _updateLicenceState(ChangeOrigin.AutoConnection);
                                            }
                                            return Task.FromResult(UpdateLicenceAswer.MachineLicenceNotAttributed);
                                        default:
                                            return Task.FromResult(UpdateLicenceAswer.Error);
                                    }
                                }
                                catch (ApiUnauthorizedException)
                                {
                                    // Same rule as the api key branch: only SetupAssembly
                                    // reconnects and invalidates. Here, though, the answer after
                                    // that is Error, not Unauthorized.
                                    switch (changeOrigin)
                                    {
                                        case ChangeOrigin.SetupAssembly:
                                            _connectionAsync("", "").Wait();
                                            break;

                                        default:
                                            return Task.FromResult(UpdateLicenceAswer.Unauthorized);
                                    }
                                    _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync6");
                                    return Task.FromResult(UpdateLicenceAswer.Error);
                                }
                                catch (ApiNotFoundException)
                                {
                                    switch (changeOrigin)
                                    {
                                        case ChangeOrigin.SetupAssembly:
                                            _connectionAsync("", "").Wait();
                                            break;

                                        default:
                                            return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                                    }
                                    _invalidateLicence(changeOrigin, caller: "_updateLicenceAsync7");
                                    return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                                }
                                catch (ApiRequestException ex)
                                {
                                    if (ex.ErrorCode == ApiRequestException.ERROR_UNABLETOCONNECTTOSERVER)
                                    {
                                        switch (changeOrigin)
                                        {
                                            case ChangeOrigin.SetupAssembly:
                                                _connectionAsync("", "").Wait();
                                                break;

                                            default:
                                                return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                                        }
                                        _invalidateLicence(changeOrigin);
                                        return Task.FromResult(UpdateLicenceAswer.ServerNotFound);
                                    }
                                    else
                                    {
                                        return Task.FromResult(UpdateLicenceAswer.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    return Task.FromResult(UpdateLicenceAswer.Error);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            return Task.FromResult(UpdateLicenceAswer.Error);
                        }
                    }
            }
        }

        /// <summary>
        /// Copies the chosen api key file into the configured path. Any exception leaves the
        /// initial result, built over the current key file, and the answer is derived from that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<RequestResult> _loadApiKeyFileAsync(string filepath)
        {
            var ApiClientResult = new ApiClientResult(_apiKeyFile);
            try
            {
                using (var file = File.Open(filepath, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read))
                lock (_lock)
                {
                    ApiClientResult = _apiKeyFile.LoadFromOpenFile(file);
                    _apiKeyFile.SaveToFile(_apiKeyFilePath);
                }
            }
            catch (Exception ex)
            {
            }

            return Task.FromResult(new RequestResult()
            {
                Answer = ApiClientResult.ResultState == ApiClientResultState.Success ? Answer.Success : Answer.Error,
                AnswerMessage = ApiClientResult.Message

            });
        }

        /// <summary>
        /// The file is loaded into a separate LicenceFile. The stored licence is only replaced when
        /// that load succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Threading.Tasks.Task<LoadLicenceFileAnswer> _loadLicenceFileAsync(string filePath)
        {
            _trace();

            LicenceFile licenceFile = new LicenceFile();
            var licenceFileResult = licenceFile.LoadFromFile(filePath);
            switch (licenceFileResult.ResultState)
            {
                case ApiClientResultState.Success:
                    {
                        _licenceFile.Licence = licenceFile.Licence;
                        _licenceFile.SaveToFile(LicenceFilePath);

                        _licenseState = _updateLicenceState(ChangeOrigin.OpenXLSX);

                        // The import runs on the thread pool. The answer is returned without
                        // waiting, so its outcome never changes the result.
                        var LicenceTask = Task.Run(() =>
                        {
                            using (var API = new LicencesClient())
                            {
                                API.ImportLicenceAsync(licenceFile.Licence).Wait();
                            }
                        });

                        return Task.FromResult(new LoadLicenceFileAnswer()
                        {
                            Answer         = Answer.Success,
                            AnswerMessage  = licenceFileResult.Message,
                            License        = licenceFile.Licence
                        });
                    }

                default:
                    return Task.FromResult(new LoadLicenceFileAnswer()
                    {
                        Answer        = Answer.Error,
                        AnswerMessage = licenceFileResult.Message
                    });
            }
        }

        /// <summary>
        /// Clears the token, saves the emptied file unless told not to, and drops the api key flag.
        /// The event is raised outside the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _invalidateToken(ChangeOrigin changeOrigin, bool AutomaticSaveFile = true)
        {
            _trace();

            lock (_lock)
            {
                _tokenFile.Token = null;
                if (AutomaticSaveFile)
                    _tokenFile.SaveToFile(TokenFilePath);

                _useApiKey = false;
            }

            OnTokenChangedAsync(new TokenChangedEventArgs()
            { 
                Token          = null,
                TokenState     = TokenState.NullOrEmpty,
                TokenType      = TokenType.NeverLoaded
            });
        }

        /// <summary>
        /// A blank key is treated as a disconnect: both token and licence are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AuthenticateWithApiKeyAsync(string apiKey)
        {
            if (!String.IsNullOrWhiteSpace(apiKey))
                await _connectionAsync(apiKey, updateAccessibleLicenceTypes: true, updateLicence: true);
            else
            {
                _invalidateToken(ChangeOrigin.ClickDisconnectButton);
                _invalidateLicence(ChangeOrigin.ClickDisconnectButton);
            }
        }

        /// <summary>
        /// Throws when no key was loaded from the api key file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AuthenticateWithApiKeyAsync()
        {
            if (String.IsNullOrWhiteSpace(_apiKeyFile.ApiKey))
                throw new Exception("No Api Key loaded");

            await _connectionAsync(_apiKeyFile.ApiKey, updateAccessibleLicenceTypes: true, updateLicence: true);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _updateToken(ChangeOrigin changeOrigin)
        {
            _trace();

            switch (Token?.UserID)
            {
                case null:
                case ApiClient.ApiKeyUserID:
                    {
                        // A single argument selects the api key overload, here with an empty key.
                        _connectionAsync("");
                        break;
                    }
                default:
                    {
                        _verifConnectionAsync(changeOrigin);
                        break;
                    }
            }

        }

        /// <summary>
        /// Drops the stored licence unless it is still reported as ApproachingExpiration. In that
        /// case the licence is kept and the state is left as computed. The caller argument is not
        /// read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _invalidateLicence(ChangeOrigin changeOrigin, bool AutomaticSaveFile = true, [CallerMemberName] string caller = null)
        {
            lock (_lock)
            {
                switch (LicenceFile.CheckValidLicenceFile(_licenceFile.Licence))
                {
                    case CheckLicenceFileState.LicenceNull:
                        _licenceFile.Licence = null;
                        if (AutomaticSaveFile)
                            _licenceFile.SaveToFile(LicenceFilePath);
                        _licenseState = LicenceState.LicenceNullOrEmpty;
                        break;
                    default:
                        // The licence is still loaded at this point, so this state reflects it
                        // before anything is dropped.
                        var licenceState = _licenseState;
                        var state        = _updateLicenceState(changeOrigin);
                        switch (state)
                        {
                            case LicenceState.ApproachingExpiration:
                                break;

                            default:
                                _licenceFile.Licence = null;
                                if (AutomaticSaveFile)
                                    _licenceFile.SaveToFile(LicenceFilePath);
                                state = _updateLicenceState(changeOrigin); // the state without the licence
                                break;
                        }
                        _licenseState = state;
                        break;

                }
            }

            // Raised after the lock is released. Listeners are always told LicenceNullOrEmpty,
            // even when the licence was kept and _licenseState holds another value.
            OnLicenceChangedAsync(new LicenceChangedEventArgs()
                {
                    LicenceState = LicenceState.LicenceNullOrEmpty
                }
            );
        }

        /// <summary>
        /// For NotMatchingHardware, one supplementary hardware licence is added and the state
        /// recomputed. The finally stores the state even when adding throws. In that case it stays
        /// NotMatchingHardware and the exception propagates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _updateLicence(ChangeOrigin changeOrigin)
        {
            lock (_lock)
            {
                LicenceState licenceState = _updateLicenceState(changeOrigin);
                switch (licenceState)
                {
                    case LicenceState.NotMatchingHardware:
                        try
                        {
                            _licenceFile.AddSupplementaryHardwareLicence();
                            licenceState = _updateLicenceState(ChangeOrigin.NoChange);
                        }
                        finally
                        {
                            _licenseState = licenceState;
                        }
                        break;

                    default:
                        _licenseState = licenceState;
                        break;
                }
                return _licenseState;
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _unloadLicence(ChangeOrigin changeOrigin)
        {
            lock (_lock)
            {
                LicenceState licenceState = _updateLicenceState(changeOrigin);
                _licenseState = licenceState;
                return _licenseState;
            }
        }

        /// <summary>
        /// Derives the licence state from the loaded token and licence. The checks run in this
        /// order and the first one that fails decides the state: no token or a disconnect, no
        /// licence, another assembly, hardware, the validity check, then how far off expiry is.
        /// This is not a pure read. On a hardware mismatch it can clear the licence and call
        /// _invalidateLicence. It is called both inside and outside _lock. Monitor locks are
        /// reentrant, so the nested lock in _invalidateLicence does not block a caller that already
        /// holds _lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _updateLicenceState(ChangeOrigin changeOrigin)
        {

            // ClickDisconnectButton reports TokenNullOrEmpty even when a token is still loaded, so
            // a disconnect reads as logged out before the token is cleared.
            if (_tokenFile?.Token == null     ||
                changeOrigin == ChangeOrigin.ClickDisconnectButton)
            {
                return LicenceState.TokenNullOrEmpty;
            }

            if (_licenceFile?.Licence == null)
            {
                return LicenceState.LicenceNullOrEmpty;
            }

            // The licence is tied to the executing assembly's full name. A licence for another
            // build reads as LicenceNullOrEmpty, not as a mismatch.
            if (!_licenceMatch())
            {
                return LicenceState.LicenceNullOrEmpty;
            }

            try
            {
                if (!_hardwareMatch())
                {
                    // The switch on a bool has only two outcomes. false keeps the licence and
                    // reports NotMatchingHardware. true drops the licence and invalidates it.
                    switch (_licenceFile.IsLicenceAddableWithHardwareId())
                    {
                        case false:
                            return LicenceState.NotMatchingHardware;
                        default:
                            _licenceFile.Licence = null; // dropped before _invalidateLicence, which would come back here
                            _invalidateLicence(changeOrigin);
                            return LicenceState.LicenceNullOrEmpty;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while comparing hardware is reported as NotMatchingHardware instead
                // of being thrown to the caller.
                return LicenceState.NotMatchingHardware;
            }

            if (LicenceFile.CheckValidLicenceFile(_licenceFile.Licence) != CheckLicenceFileState.Valid)
            {
                return LicenceState.LicenceNullOrEmpty;
            }

            var timespan = (TimeSpan)_licenceFile.Licence.ExpirationDate.Subtract(DateTime.UtcNow);
            // Thresholds on TotalDays are checked in this order: 0.4 days left is
            // ExpirationImminent, 3.5 is ExpirationApproaching5, 10 is ExpirationApproaching15,
            // and 20 is Allowed. A negative span also falls under d < 1. ApproachingExpiration is
            // never returned here.
            switch (timespan.TotalDays)
            {
                case var d when (d < 1):
                    return LicenceState.ExpirationImminent;

                case var d when (d < 5):
                    return LicenceState.ExpirationApproaching5;

                case var d when (d < 15):
                    return LicenceState.ExpirationApproaching15;

                default:
                    return LicenceState.Allowed;
            }
        }

        /// <summary>
        /// FullName carries name, version, culture and public key token. A new assembly version
        /// therefore no longer matches a licence written for the previous one. The comparison is
        /// ordinal, and a null stored name never matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _licenceMatch()
        {
            var assemblyFullname = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            return (assemblyFullname.Equals(_licenceFile.Licence.AssemblyFullname));
        }

        /// <summary>
        /// True when any item of this machine's hardware id appears in the ';'-separated list
        /// stored in the licence. For example, "A;B;C" matches a machine whose items include B. An
        /// expired licence always matches (see the comment below). A trial licence with no stored
        /// id matches any machine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _hardwareMatch()
        {
            if (!_expirationMatch())
                return true; // special case to avoid looping on the generation of a a new hardware id in function _updateLicenceAsync.
                             // this function _updateLicenceState will be call in function _updateLicenceAsync and return can then be LicenceState.NotMatchingHardware I need to return true here.
                             // if return false LicenceState.NotMatchingHardware in this place I'm going to loop forever the generation of a a new hardware id.

            var forTrial = (LicenceType == LicenceType.Trial);

            if (forTrial && String.IsNullOrEmpty(_licenceFile.Licence.HardwareId))
                return true;

            // Trial and non-trial licences are compared against ids generated in different ways,
            // selected by forTrial.
            var HardwareId = Hardware.Generator.HardwareIdGenerator(forTrial);

            IHardwareIdItem[] HardwareIdItems = HardwareId?.HardwareIdItems, 
                              Licence         = _licenceFile.Licence?.HardwareId?.Split(';')?.Select(x => new HardwareIdItem(x)).ToArray();

            // A licence without a HardwareId never matches.
            if (Licence == null)
                return false;

            // Contains relies on HardwareIdItem equality. If HardwareIdItems is null, this loop
            // throws, and _updateLicenceState turns that into NotMatchingHardware.
            foreach (var HardwareIdItem in HardwareIdItems)
                if (Licence.Contains(HardwareIdItem))
                    return true;

            return false;
        }

        /// <summary>
        /// Strictly later than now, in UTC. A licence expiring at this instant counts as expired.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _expirationMatch()
        {
            return (_licenceFile.Licence.ExpirationDate > DateTime.UtcNow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _trace(string message = "", [CallerMemberName] string methodName = null)
        {
        }

        /// <summary>
        /// The explicit interface members expose the origin and update flags. The public overloads
        /// of the same names fix the origin to AskByPin and both flags to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<ConnectionAnswer> ILicenceManager.ConnectionAsync(string apikey, bool updateAccessibleLicenceTypes, bool updateLicence)
        {
            return _connectionAsync(apikey, updateAccessibleLicenceTypes, updateLicence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<ConnectionAnswer> ILicenceManager.ConnectionAsync(string login, string password, bool updateAccessibleLicenceTypes, bool updateLicence)
        {
            return _connectionAsync(login, password, updateAccessibleLicenceTypes, updateLicence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<ConnectionAnswer> ILicenceManager.VerifConnectionAsync(ChangeOrigin changeOrigin, bool updateAccessibleLicenceTypes, bool updateLicence)
        {
            return _verifConnectionAsync(changeOrigin, updateAccessibleLicenceTypes, updateLicence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<UpdateAccessibleLicenceTypesAnswer> ILicenceManager.UpdateAccessibleLicenceTypesAsync(ChangeOrigin changeOrigin, bool updateLicence)
        {
            return _updateAccessibleLicenceTypesAsync(changeOrigin, updateLicence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<UpdateLicenceAswer> ILicenceManager.UpdateLicenceAsync(ChangeOrigin changeOrigin)
        {
            return _updateLicenceAsync(changeOrigin);
        }

#region event management

        // Events are posted to the synchronization context the manager was made on (the host's UI thread),
        // or raised at once when there is none; no WPF type is needed (Revit has no WPF Application).
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _raiseEvent(Action raise)
        {
            // Post only queues the call, so with a context listeners run after the raising method
            // has returned, possibly after later state changes. The event args carry the values
            // from raise time.
            if (_synchronizationContext != null)
                _synchronizationContext.Post(_ => raise(), null);
            else
                raise();
        }

        public event EventHandler<ConnectionEventArgs>           ConnectionEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnectionEventAsync(ConnectionEventArgs connectionEventArgs)
        {
            _raiseEvent(new Action(()=> 
                    { 
                    // The handler is read when the queued call runs, so subscribers added in
                    // between are included.
                    var handler = ConnectionEvent; 
                    handler?.Invoke(this, connectionEventArgs);
                }));
        }

        public event EventHandler<DisconnectionEventArgs> DisconnectionEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisconnectionEventAsync(DisconnectionEventArgs disconnectionEventArgs)
        {
            _raiseEvent(new Action(
                    () =>
                { 
                    var handler = DisconnectionEvent; 
                    handler?.Invoke(this, disconnectionEventArgs);
                }));
        }

        public event EventHandler<AccessibleLicenceTypesEventArgs>        AccessibleLicenceTypesChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAccessibleLicenceTypesChangedAsync(AccessibleLicenceTypesEventArgs accessibleLicenceTypesEventArgs)
        {
            _raiseEvent(new Action(() => 
                    { 
                    var handler = AccessibleLicenceTypesChanged; 
                    handler?.Invoke(this, accessibleLicenceTypesEventArgs);
                }));
        }

        public event EventHandler<TokenChangedEventArgs>                  TokenChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTokenChangedAsync(TokenChangedEventArgs tokenChangedEventArgs)
        {
            _raiseEvent(new Action(() => 
                    { 
                    var handler = TokenChanged; 
                    handler?.Invoke(this, tokenChangedEventArgs);
                }));

        }

        public event EventHandler<LicenceChangedEventArgs>                LicenceChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLicenceChangedAsync(LicenceChangedEventArgs licenceChangedEventArgs)
        {
            _raiseEvent(new Action(() => 
                    { 
                    var handler = LicenceChanged; 
                    handler?.Invoke(this, licenceChangedEventArgs);
                }));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _onApiKeyFileChanged(object sender = null, EventArgs e = null)
        {
            // Only a token obtained from an api key is dropped before the new key is used. A web
            // login token is kept.
            if (_useApiKey)
            {
                _invalidateToken(ChangeOrigin.ClickDisconnectButton);
            }

            // A blank key in the new file goes to the disconnect branch of
            // AuthenticateWithApiKeyAsync.
            AuthenticateWithApiKeyAsync(_apiKeyFile.ApiKey).Wait();

            _updateLicenceAsync(ChangeOrigin.NoChange).Wait();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TokenFile_Changed(object sender, EventArgs e)
        {
            ConnectionAnswer result;
            {
                // A single argument selects the api key overload, called with an empty key.
                var task = ConnectionAsync("");

                // Waits at most 30000 ms (30 s), and a timeout counts as Error. The task is
                // normally already complete, since _connectionAsync blocks before returning.
                result = task.IsCompleted ? task.Result : task.Wait(30000) ? task.Result : ConnectionAnswer.Error;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LicenceFile_Changed(object sender, EventArgs e)
        {
            _updateLicenceAsync(ChangeOrigin.NoChange).Wait();
        }
        #endregion
        #endregion
    }
}
