/*
 * RSA with the public key of a product: applies the key to a Base64 signature made with the
 * private key (PKCS#1 type-1 padding) and returns the signed text. Any failure throws.
 */
using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;

namespace ZenneLia.LicenceLogic
{
    public static class CryptoFunctions
    {
        /// <param name="base64Input">Signatur, Base64</param>
        /// <param name="publicKey">öffentlicher Schlüssel im PEM-Format</param>
        public static string RsaDecryptWithPublic(string base64Input, string publicKey)
        {
            byte[] bytesToDecrypt = Convert.FromBase64String(base64Input);

            AsymmetricKeyParameter keyParameter;
            using (StringReader reader = new StringReader(publicKey))
            {
                keyParameter = (AsymmetricKeyParameter)new PemReader(reader).ReadObject();
            }

            Pkcs1Encoding decryptEngine = new Pkcs1Encoding(new RsaEngine());
            decryptEngine.Init(false, keyParameter);
            byte[] decrypted = decryptEngine.ProcessBlock(bytesToDecrypt, 0, bytesToDecrypt.Length);
            return Encoding.ASCII.GetString(decrypted);
        }
    }
}
