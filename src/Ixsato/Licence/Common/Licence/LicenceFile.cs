using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Hardware;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.Common.Utils;
using Ixsato.Licence.Database.Enums;

namespace Ixsato.Licence.Common.Licence
{
    using Licence = Ixsato.Licence.Database.Models.Licence;

    public enum CheckLicenceFileState
    {
        Valid,
        LicenceNull,
        Expired,
        InvalidSignature
    }

    /// <summary>The licence the server issued for this machine, kept in a file between sessions.</summary>
    public class LicenceFile
    {
        /// <summary>
        /// The licence server's public key. The server signs each licence with its private key, which no client
        /// holds, so a licence written or changed anywhere else fails <see cref="CheckValidLicenceFile"/>.
        /// </summary>
        private const string ServerPublicKey =
            "<RSAKeyValue><Modulus>zRlld1DRW5227zxsKc4Vmt9o6AktZd00ybuS4DWxWZISvhk92w5RdhIJEskzBO6Tmy8paCI1dUOqbV5fOvbhUWfnwftkamv9SpLbW1ipCCaYqAmmIisPMqg1aPfIilPvKtGNQpSj+kvbOTU2Xov4wzgTsxzCS3ZXGYx3PflaNp7XNfqMX+QI4TrReqkQOyvSuccAluBiJtH0vFW8phlFWO1hXztfObvrQ09LKPAU6MjZ7f99fmeXxaeHNcJpbftGh/6MsG7aP5vdnmbUkRm+0B9/7bo36J8XTGviVOW+AqwTLgQZmmlD/FJ6TYpLREDGBBVHhuRyPBfRXu0fHWfjWw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public Licence Licence { get; set; }

        /// <summary>A licence held is valid when it has not expired and the server's signature holds.</summary>
        public static CheckLicenceFileState CheckValidLicenceFile(Licence licence)
        {
            if (licence == null)
                return CheckLicenceFileState.LicenceNull;
            if (licence.ExpirationDate <= DateTime.UtcNow)
                return CheckLicenceFileState.Expired;
            if (!IsSignedByServer(licence))
                return CheckLicenceFileState.InvalidSignature;
            return CheckLicenceFileState.Valid;
        }

        private static bool IsSignedByServer(Licence licence)
        {
            byte[] signature;
            try
            {
                signature = Convert.FromBase64String(licence.Signature ?? "");
            }
            catch (FormatException)
            {
                return false;
            }
            if (signature.Length == 0)
                return false;

            using (var rsa = RSA.Create())
            {
                rsa.FromXmlString(ServerPublicKey);
                return rsa.VerifyData(SignedData(licence), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>What the server signs: every field of the licence but the signature, one per line.</summary>
        private static byte[] SignedData(Licence licence)
        {
            var fields = new[]
            {
                licence.LicenceType.ToString(),
                licence.ExpirationDate.Ticks.ToString(),
                licence.TrueExpirationDate.Ticks.ToString(),
                licence.HardwareId,
                licence.AssemblyFullname,
                licence.ShopURL,
                licence.ShopText,
                licence.FeatureCode.ToString()
            }.Concat((licence.CustomFields ?? new Database.Models.CustomField[0]).Select(f => f.Name + "=" + f.Value));
            return Encoding.UTF8.GetBytes(String.Join("\n", fields));
        }

        public bool TryGetCustomField(string customFieldName, out string value)
        {
            var field = Licence?.CustomFields?.FirstOrDefault(f => f.Name == customFieldName);
            value = field?.Value;
            return field != null;
        }

        /// <summary>
        /// Whether the licence is bound to no machine yet, so that the server may bind it to this one.
        /// </summary>
        public bool IsLicenceAddableWithHardwareId()
        {
            return String.IsNullOrWhiteSpace(Licence?.HardwareId);
        }

        /// <summary>
        /// Adds this machine's hardware ids to those the licence names. The server has to sign the licence
        /// again before it is valid.
        /// </summary>
        public void AddSupplementaryHardwareLicence()
        {
            var hardwareIds = Generator.HardwareIdGenerator(Licence.LicenceType == LicenceType.Trial).HardwareIdItems
                .Select(i => i.Value);
            Licence.HardwareId = String.Join(";", (Licence.HardwareId ?? "").Split(';')
                .Concat(hardwareIds)
                .Where(id => id.Length > 0)
                .Distinct());
        }

        /// <summary>Writes the licence to the file; no licence removes the file.</summary>
        public void SaveToFile(string path)
        {
            XmlFile.Save(path, Licence);
        }

        public ApiClientResult LoadFromFile(string path)
        {
            var result = XmlFile.Load(path, out Licence licence);
            Licence = licence;
            return result;
        }
    }
}
