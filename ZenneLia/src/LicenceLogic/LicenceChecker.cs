/*
 * Checks and obtains a product activation. A server-issued activation key, held as Base64 AES-CBC
 * ciphertext, is stored in a file and decrypted into ActivationInfos. It counts as valid when a
 * Base64 SHA-256 of the activation data equals the string recovered from its signature.
 * RunActivationAsync and RunActivationAsyncForOldSerial send registration and machine details to
 * the server and return its reply, and ChangeOldSerialFileToNewActivationFile swaps an old
 * two-line registration for a new key file. DecryptActivationKey is the step that sets
 * registrationInfos, so it or IsActivationValid must run before CheckLicenseReleaseDate reads it.
 */
using GalriTor.Logic;
using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using UpdaterLogic;

namespace ZenneLia.LicenceLogic
{
    public class LicenceChecker : IUpdateLicenseCheck
    {
        /// <summary>
        /// An app settings entry overrides each endpoint; the built-in address is used only when
        /// the key is absent.
        /// </summary>
        private static string phpActivationUrl = ConfigurationManager.AppSettings["phpActivationUrl"] ?? "https://activation.example/wp-custom/activation/activation.php";
        private static string phpActivationUrlForOldSerial = ConfigurationManager.AppSettings["phpActivationUrlForOldSerial"] ?? "https://activation.example/wp-custom/activation/oldserialactivation.php";
        /// <summary>
        /// Callers append this to PathOfActivationKey by plain string concatenation, so that path
        /// must end with a directory separator for the file to land inside the folder.
        /// </summary>
        public const string activationFileName = "act.inc";

        /// <summary>
        /// Null until DecryptActivationKey succeeds; each later decrypt replaces it.
        /// </summary>
        private ActivationInfos registrationInfos;

        public ActivationInfos RegistrationInfos
        {
            get { return registrationInfos; }
            set { registrationInfos = value; }
        }

        /// <summary>
        /// DecryptActivationKey passes its ASCII bytes to DecryptString, which copies exactly the
        /// first 32 bytes as the AES-256 key; fewer than 32 characters makes Array.Copy throw.
        /// </summary>
        private const string passphrase = "PLACEHOLDER_ACTIVATION_PASSPHRASE_32CHARS"; // gehört zum Einschlüsselungsprozedere und darf bis auf die Stringlänge 32 nicht verändert werden

        /// <summary>
        /// Read from MotherboardInfos on every access, so each request sends the current machine
        /// values.
        /// </summary>
        private string SerialMotherboard
        {
            get { return MotherboardInfos.SerialNumber; }
        }
        private string SystemHostName
        {
            get { return MotherboardInfos.SystemName; }
        }

        private AppData appData;
        public AppData AppData
        {
            get
            {
                return appData;
            }
            set
            {
                appData = value;
            }
        }

        public ProxyHelper ProxyHelper { get; set; }

        public LicenceChecker(AppData appData)
        {
            this.appData = appData;
            ProxyHelper = new ProxyHelper(phpActivationUrlForOldSerial);
        }

        /// <summary>
        /// Überprüfung der Aktivierung: Lesen des Schlüssels aus der Datei, Entschlüsseln,
        /// Prüfung der Signatur
        /// </summary>
        /// <returns></returns>
        public bool IsActivationValid()
        {
            bool result = false;
            string filenameActivationFile = appData.PathOfActivationKey + activationFileName;
            // With no key file the method returns false and leaves registrationInfos untouched.
            // Otherwise any failure while reading, decrypting, parsing or checking the signature
            // also ends as false.
            if (ActivationKeyFileExists(filenameActivationFile))
            {
                try
                {
                    string encryptedString = LoadActivationKeyFromFile(filenameActivationFile);
                    // decrypt
                    DecryptActivationKey(encryptedString);

                    result = VerifySignature();
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            return result;
        }

        public bool IsFreeUpdateTimeSpan()
        {
            bool result;
            // Store builds are treated as always entitled and never read the key file.
            if (appData.IsWinStoreApp)
            {
                result = true;
            }
            else
            {
                // Besides validating, IsActivationValid reloads registrationInfos from the file,
                // so the comparison below uses the stored activation rather than an earlier one.
                if (!IsActivationValid())
                {
                    return false;
                }
                else
                {
                    DateTime releaseDateProgram = appData.BuildDate;
                    // The build must be strictly earlier than the end of free updates. With an end
                    // of midnight on some day, a build dated that same midnight or later yields
                    // false.
                    if (appData.BuildDate >= registrationInfos.EndOfFreeUpdate)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        public bool IsRegisteredWithOldSerial()
        {
            // A fresh OldKeyChecker has IsStore false, so the answer always comes from the reg.inc
            // file.
            OldKeyChecker oldKeyChecker = new OldKeyChecker(appData);
            return oldKeyChecker.IsRegistered();
        }

        /// <summary>
        /// Returns the server's reply for a valid old registration, or an empty string when there
        /// is none or the request throws.
        /// </summary>
        public async Task<string> ChangeOldSerialToNewActivation()
        {
            string encryptedActivationKey = "";
            try
            {
                OldKeyChecker oldKeyChecker = new OldKeyChecker(appData);
                if (oldKeyChecker.IsRegistered())
                {
                    string userName = oldKeyChecker.GetUserName();
                    // The name is reduced to ASCII letters, digits, spaces and hyphens before
                    // sending; the old key itself is sent unchanged.
                    userName = ReplaceSpecialChars(userName);
                    encryptedActivationKey = await RunActivationAsyncForOldSerial(userName, oldKeyChecker.GetKey());
                }
            }
            catch (Exception ex)
            {
                return encryptedActivationKey; // aktivation not succesful
            }

            return encryptedActivationKey;
        }

        public async Task<string> ChangeOldSerialFileToNewActivationFile()
        {
            string encryptedActivationKey = "";
            // Without any active network interface nothing is attempted and an empty string is
            // returned.
            if (IsNetworkConnectionAvailable())
            {
                try
                {
                    encryptedActivationKey = await ChangeOldSerialToNewActivation();
                    // decrypt
                    DecryptActivationKey(encryptedActivationKey);

                    try
                    {
                        // This runs only after DecryptActivationKey above succeeded. A reply that
                        // does not decrypt and parse is never written, and the old registration
                        // file is kept.
                        string filenameActivationFile = appData.PathOfActivationKey + activationFileName;
                        SaveActivationKeyToFile(filenameActivationFile, encryptedActivationKey);
                        // The old file is deleted only after the new key is written. Its path is
                        // built by concatenation here, while OldKeyChecker uses Path.Combine, so
                        // both match only when PathOfActivationKey ends with a separator.
                        System.IO.File.Delete(appData.PathOfActivationKey + OldKeyChecker.REGFILENAME);
                    }
                    catch (Exception ex)
                    {
                        // The caller gets the server reply even when decryption or saving failed;
                        // whether activation took effect shows in the key file or a later
                        // IsActivationValid call.
                        return encryptedActivationKey;
                    }
                }
                catch (Exception ex)
                {
                    return encryptedActivationKey;
                }

            }
            return encryptedActivationKey;
        }

        public void SaveActivationKeyToFile(string filename, string encryptedActivationKey)
        {
            try
            {
                // WriteAllText replaces any existing key file completely.
                System.IO.File.WriteAllText(filename, encryptedActivationKey);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void RemoveActivationKeyFile(string filename)
        {
            if (System.IO.File.Exists(filename))
            {
                try
                {
                    System.IO.File.Delete(filename);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public void RemoveActivationKeyFile()
        {
            // A blank path means no location is configured, so nothing is deleted.
            if (!string.IsNullOrWhiteSpace(appData.PathOfActivationKey))
            {
                string filename = appData.PathOfActivationKey + activationFileName;
                RemoveActivationKeyFile(filename);
            }
        }


        public string LoadActivationKeyFromFile(string filename)
        {
            try
            {
                return System.IO.File.ReadAllText(filename);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool ActivationKeyFileExists(string filename)
        {
            return System.IO.File.Exists(filename);
        }

        /// <summary>
        /// Sends the registration name, product key, version, build, build date as yyyyMMdd, app
        /// ID, host name and motherboard serial in a single GET. It returns the server's reply,
        /// which ChangeOldSerialFileToNewActivationFile treats as the Base64 activation key.
        /// </summary>
        public async Task<string> RunActivationAsync(string registrationName, string productKey)
        {
            string result;
            string encodedRegistrationName = HttpUtility.UrlEncode(registrationName);
            string encodedProductKey = HttpUtility.UrlEncode(productKey);
            string encodedVersion = HttpUtility.UrlEncode(appData.AppVersion);
            string encodedBuildNumber = HttpUtility.UrlEncode(appData.AppBuild);
            string encodedBuildDate = HttpUtility.UrlEncode(appData.BuildDate.ToString("yyyyMMdd"));
            string encodedAppID = HttpUtility.UrlEncode(appData.AppID);
            // Host name and serial go through ReplaceSpecialChars first and are then URL-encoded,
            // so a host name "Büro-PC" is sent as "Buero-PC".
            string encodedHostName = HttpUtility.UrlEncode(ReplaceSpecialChars(SystemHostName));
            string encodedSerialMotherboard = HttpUtility.UrlEncode(ReplaceSpecialChars(SerialMotherboard));
            string urlPostVariables = "?regName=" + encodedRegistrationName + "&productKey=" + encodedProductKey +
                "&version=" + encodedVersion + "&build=" + encodedBuildNumber + "&ser=" + encodedSerialMotherboard + "&sysname="
                + encodedHostName + "&appid=" + encodedAppID + "&builddate=" + encodedBuildDate;
            string url = phpActivationUrl + urlPostVariables;
            try
            {
                HttpClient httpClient = GetHttpClient(url);

                // GetStringAsync throws HttpRequestException on a non-success status, and the
                // handler below rethrows it to the caller.
                string serverResonse = await httpClient.GetStringAsync(url);
                System.Console.WriteLine("Serverrückmeldung Aktivierung: " + serverResonse);

                // Trim strips surrounding whitespace; Replace then removes any "\n\r" pair left
                // inside the reply.
                result = serverResonse.Trim().Replace("\n\r", "");
            }
            catch (Exception)
            {
                throw; // something wrong? Internet connection lost?
            }
            return result;
        }

        /// <summary>
        /// Same request as RunActivationAsync but to the old-serial endpoint. It has no productKey
        /// parameter and adds oldser with the old key.
        /// </summary>
        public async Task<string> RunActivationAsyncForOldSerial(string registrationName, string oldSerial)
        {
            string result;
            string encodedRegistrationName = HttpUtility.UrlEncode(registrationName);
            string encodedOldSerial = HttpUtility.UrlEncode(oldSerial);
            string encodedVersion = HttpUtility.UrlEncode(appData.AppVersion);
            string encodedBuildNumber = HttpUtility.UrlEncode(appData.AppBuild);
            string encodedAppID = HttpUtility.UrlEncode(appData.AppID);
            string encodedBuildDate = HttpUtility.UrlEncode(appData.BuildDate.ToString("yyyyMMdd"));
            string encodedHostName = HttpUtility.UrlEncode(ReplaceSpecialChars(SystemHostName));
            string encodedSerialMotherboard = HttpUtility.UrlEncode(ReplaceSpecialChars(SerialMotherboard));
            string urlPostVariables = "?regName=" + encodedRegistrationName +
                "&version=" + encodedVersion + "&build=" + encodedBuildNumber + "&ser=" + encodedSerialMotherboard + "&sysname="
                + encodedHostName + "&appid=" + encodedAppID + "&oldser=" + encodedOldSerial + "&builddate=" + encodedBuildDate;
            string url = phpActivationUrlForOldSerial + urlPostVariables;
            try
            {
                HttpClient httpClient = GetHttpClient(url);

                string serverResonse = await httpClient.GetStringAsync(url);

                System.Console.WriteLine(serverResonse);

                result = serverResonse.Trim().Replace("\n\r", "");
            }
            catch (Exception)
            {
                throw; // something wrong? Internet connection lost?
            }

            return result;
        }

        /// <summary>
        /// A new client is made per request; the proxy's handler is used only when ProxyHelper
        /// reports a proxy and supplies a handler.
        /// </summary>
        private HttpClient GetHttpClient(string url)
        {
            HttpClient httpClient = new HttpClient();
            if (ProxyHelper.ProxyExists && ProxyHelper.HttpClientHandler != null)
            {
                httpClient = new HttpClient(ProxyHelper.HttpClientHandler);
            }
            return httpClient;
        }

        /// <summary>
        /// Decrypts, builds registrationInfos from the plaintext and returns the plaintext behind a
        /// "Decryption: " prefix. The boolean from VerifySignature is discarded, so a mismatched
        /// signature does not fail this call, though any exception it throws still propagates.
        /// </summary>
        public string DecryptActivationKey(string encryptedString)
        {
            // Entschlüsseln des Strings

            string finalActivationInfos = "";

            try
            {
                byte[] key = Encoding.ASCII.GetBytes(passphrase); // 256 bit key

                byte[] iv = new byte[16]; // 128 vector, no initial vector

                finalActivationInfos = DecryptString(encryptedString, key, iv);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The ActivationInfos constructor throws when an expected XML node is missing or
            // purchase_date is not yyyyMMdd, leaving the previous registrationInfos in place.
            registrationInfos = new ActivationInfos(finalActivationInfos, appData.UpdateTimeSpan);
            VerifySignature(); // nur für Testzwecke zur Prüfung der signatur auf der Klientenseite

            return "Decryption: " + finalActivationInfos;
        }


        /// <summary>
        /// Builds the local value in three steps: SHA-256 of ActivationData gives 32 bytes, hex
        /// encoding makes 64 characters, and Base64 of those ASCII characters makes 88. It compares
        /// this case-sensitively with the string CryptoFunctions.RsaDecryptWithPublic returns for
        /// Signature and the key selected by AppType.
        /// </summary>
        private bool VerifySignature()
        {
            bool result = false;
            // Prüfen der Signatur des entschlüsselten Strings
            string value = "";
            using (SHA256 hash = SHA256.Create())
            {
                // The hash covers the exact outer XML text, so any change to it, whitespace
                // included, gives a different value.
                byte[] encByte = Encoding.ASCII.GetBytes(registrationInfos.ActivationData);
                byte[] hashValue = hash.ComputeHash(encByte);
                WriteByteArrayAsHexToConsole(hashValue, "HashValue lokal: ");
                value = GetStringOfByteArray(hashValue);
                value = Convert.ToBase64String(Encoding.ASCII.GetBytes(value));
                Console.WriteLine("\nSHA265-Hash lokal: " + value);
            }

            String decryptString = CryptoFunctions.RsaDecryptWithPublic(registrationInfos.Signature, Keys.GetKey(appData.AppType));
            Console.WriteLine("\nSHA265-Hash decrypted from php: " + decryptString);

            // Decoding is only for the console dump, but a result that is not Base64 throws
            // FormatException here; IsActivationValid turns that into false.
            byte[] decByte = Convert.FromBase64String(decryptString);
            WriteByteArrayAsHexToConsole(decByte, "HashValue from php: ");

            if (decryptString.Equals(value))
            {
                result = true;
            }

            return result;
        }

        private static RSACryptoServiceProvider InitRSAProvider(RSAParameters rsaParam)
        {
            CspParameters cspParams = new CspParameters();
            cspParams.ProviderType = 1; //PROV_RSA_FULL defined in WinCrypt.h
            cspParams.KeyNumber = (int)KeyNumber.Exchange;

            RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(cspParams);
            Rsa.PersistKeyInCsp = false;
            Rsa.ImportParameters(rsaParam);
            return Rsa;
        }

        private static int GetIntegerSize(System.IO.BinaryReader binr)
        {
            byte bt = 0;
            byte lowbyte = 0x00;
            byte highbyte = 0x00;
            int count;

            bt = binr.ReadByte();
            if (bt != 0x02)     //expect integer
                return 0;

            bt = binr.ReadByte();
            if (bt == 0x81)
            {
                count = binr.ReadByte();    // data size in next byte
            }
            else
            if (bt == 0x82)
            {
                highbyte = binr.ReadByte();	// data size in next 2 bytes
                lowbyte = binr.ReadByte();
                byte[] reversedByteArray = { lowbyte, highbyte, 0x00, 0x00 };
                count = BitConverter.ToInt32(reversedByteArray, 0);
            }
            else
            {
                count = bt;     // we already have the data size
            }

            while (binr.ReadByte() == 0x00)
            {
                //remove high order zeros in data
                count -= 1;
            }
            binr.BaseStream.Seek(-1, System.IO.SeekOrigin.Current);     //last ReadByte wasn't a removed zero, so back up a byte
            return count;
        }

        private static bool CompareBytearrays(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            int i = 0;
            foreach (byte c in a)
            {
                if (c != b[i])
                    return false;
                i++;
            }
            return true;
        }

        /// <summary>
        /// Writes a label followed by lowercase two-digit hex for each byte and a newline to the
        /// console, for diagnostics only.
        /// </summary>
        private void WriteByteArrayAsHexToConsole(byte[] byteArray, string text)
        {
            Console.Write(text);
            for (int i = 0; i < byteArray.Length; i++)
            {
                Console.Write(byteArray[i].ToString("x2"));
            }
            Console.Write("\n");
        }

        /// <summary>
        /// Lowercase two-digit hex per byte, so bytes 0x0A and 0xFF give "0aff"; the comparison in
        /// VerifySignature depends on this lowercase form.
        /// </summary>
        private string GetStringOfByteArray(byte[] byteArray)
        {
            string result = "";
            for (int i = 0; i < byteArray.Length; i++)
            {
                result += byteArray[i].ToString("x2");
            }
            return result;
        }

        /// <summary>
        /// Decodes the Base64 text and runs it through an AES-CBC decryptor with the platform's
        /// default PKCS7 padding. Bad Base64 throws FormatException, and a wrong key or damaged
        /// data usually makes FlushFinalBlock throw CryptographicException. The finally block
        /// closes both streams either way.
        /// </summary>
        private string DecryptString(string cipherText, byte[] key, byte[] iv)
        {
            // Create an Aes object with the specified key and IV.
            Aes aesAlg = Aes.Create();
            aesAlg.Mode = CipherMode.CBC;
            byte[] keyNew = new byte[32];
            // Only the first 32 bytes of the supplied key are used, which fixes the key size at
            // 256 bits.
            Array.Copy(key, 0, keyNew, 0, 32);
            aesAlg.Key = keyNew;
            aesAlg.IV = iv;
            // Create a memory stream.
            System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream();
            ICryptoTransform decryptor = aesAlg.CreateDecryptor();

            // Create a CryptoStream using the memory stream and the AES decryptor.
            CryptoStream decryptStream = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write);

            // Create variables to hold the results of each stage.
            string plainText = string.Empty;

            try
            {
                // Convert the cipher text from Base 64 string to a byte array.
                byte[] bytesCipherText = Convert.FromBase64String(cipherText);

                // Perform the first decryption stage writing to the decrypt stream.
                decryptStream.Write(bytesCipherText, 0, bytesCipherText.Length);
                decryptStream.FlushFinalBlock();

                // Convert the now decrypted bytes into a string.
                byte[] bytesPlainText = msDecrypt.ToArray();
                // Decoded as ASCII, so any byte above 127 in the plaintext becomes '?'.
                plainText = System.Text.Encoding.ASCII.GetString(bytesPlainText, 0, bytesPlainText.Length);

            }
            finally
            {
                // Clean up the streams.
                msDecrypt.Close();
                decryptStream.Close();
            }

            return plainText;
        }

        private string EncryptString(string plainText, byte[] key, byte[] iv)
        {
            // Create an Aes object with the specified key and IV.
            Aes aesAlg = Aes.Create();
            aesAlg.Mode = CipherMode.CBC;
            byte[] keyNew = new byte[32];
            Array.Copy(key, 0, keyNew, 0, 32);
            aesAlg.Key = keyNew;
            aesAlg.IV = iv;
            // Create a memory stream.
            System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream();
            ICryptoTransform encryptor = aesAlg.CreateEncryptor();

            // Create a CryptoStream using the memory stream and the AES encryptor.
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

            // Convert the plain text to bytes.
            byte[] bytesPlainText = Encoding.ASCII.GetBytes(plainText);
            // Begin encrypting using the CryptoStream.
            csEncrypt.Write(bytesPlainText, 0, bytesPlainText.Length);

            // Flush the buffer
            csEncrypt.FlushFinalBlock();
            // Convert the stream to a string and return.
            byte[] bytesCipherText = msEncrypt.ToArray();
            msEncrypt.Close();
            csEncrypt.Close();
            return Convert.ToBase64String(bytesCipherText, 0, bytesCipherText.Length);
        }

        /// <summary>
        /// True when any network interface is up; this says nothing about whether the activation
        /// server can be reached.
        /// </summary>
        public static bool IsNetworkConnectionAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Sends one ICMP echo to the host part of the activation URL. A failed reply or any
        /// exception, such as an unresolvable name, gives false.
        /// </summary>
        public bool IsHostAvailable()
        {
            Uri defaultUri = new Uri(phpActivationUrl);
            String host = defaultUri.Host;
            String serverName = host;
            bool isHostOk = false;

            using (Ping p = new Ping())
            {
                try
                {
                    isHostOk = p.Send(serverName).Status == IPStatus.Success;
                }
                catch (Exception)
                {
                    isHostOk = false;
                }
            }


            return isHostOk;
        }

        private bool IsNewerVersionInstalled()
        {
            System.Version versionInstalledVersion = new System.Version(appData.AppVersion);
            System.Version versionOfLicenseFile = new System.Version(registrationInfos.Version);
            if (versionInstalledVersion.CompareTo(versionOfLicenseFile) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads fixed positions of a "yyyy-MM-dd HH:mm" style string: year 0–3, month 5–6, day
        /// 8–9, hour 11–12, minute 14–15, with seconds set to zero. A shorter or non-numeric input
        /// throws and is rethrown.
        /// </summary>
        public static DateTime ParseBuildDate(string buildDate)
        {
            try
            {
                int year = Convert.ToInt32(buildDate.Substring(0, 4));
                int month = Convert.ToInt32(buildDate.Substring(5, 2));
                int day = Convert.ToInt32(buildDate.Substring(8, 2));
                int hour = Convert.ToInt32(buildDate.Substring(11, 2));
                int minute = Convert.ToInt32(buildDate.Substring(14, 2));

                DateTime result = new DateTime(year, month, day, hour, minute, 0);

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Transliterates German umlauts and many accented letters, drops '&amp;', and then removes
        /// everything except ASCII letters, digits, spaces and hyphens. For example "Müller &amp;
        /// Söhne" becomes "Mueller  Soehne", with two spaces where the ampersand was.
        /// </summary>
        private string ReplaceSpecialChars(string replaceString)
        {
            // letters
            var resultString = replaceString.Replace("ä", "ae");
            resultString = resultString.Replace("ü", "ue");
            resultString = resultString.Replace("ö", "oe");
            resultString = resultString.Replace("Ä", "Ae");
            resultString = resultString.Replace("Ü", "Ue");
            resultString = resultString.Replace("Ö", "Oe");
            resultString = resultString.Replace("ß", "ss");
            resultString = resultString.Replace("&", "");

            resultString = resultString.Replace("ý", "y");
            resultString = resultString.Replace("Ý", "Y");
            resultString = resultString.Replace("Ø", "O");
            resultString = resultString.Replace("ø", "o");
            resultString = resultString.Replace("€", "EUR");
            resultString = resultString.Replace("£", "Pound");
            resultString = resultString.Replace("₣", "Franc");
            resultString = resultString.Replace("₤", "Lira");
            resultString = resultString.Replace("₧", "Peseta");

            resultString = resultString.Replace("É", "E");
            resultString = resultString.Replace("é", "e");
            resultString = resultString.Replace("À", "A");
            resultString = resultString.Replace("Â", "A");
            resultString = resultString.Replace("Æ", "AE");
            resultString = resultString.Replace("Ç", "C");
            resultString = resultString.Replace("È", "E");
            resultString = resultString.Replace("É", "E");
            resultString = resultString.Replace("Ë", "E");
            resultString = resultString.Replace("Ï", "I");
            resultString = resultString.Replace("Ê", "E");
            resultString = resultString.Replace("Î", "I");
            resultString = resultString.Replace("Ô", "O");
            resultString = resultString.Replace("Ù", "U");
            resultString = resultString.Replace("Û", "U");
            resultString = resultString.Replace("?", "Y");
            resultString = resultString.Replace("à", "a");
            resultString = resultString.Replace("â", "a");
            resultString = resultString.Replace("æ", "ae");
            resultString = resultString.Replace("ç", "c");
            resultString = resultString.Replace("è", "e");
            resultString = resultString.Replace("é", "e");
            resultString = resultString.Replace("ë", "e");
            resultString = resultString.Replace("î", "i");
            resultString = resultString.Replace("ï", "i");
            resultString = resultString.Replace("ô", "o");
            resultString = resultString.Replace("?", "oe");
            resultString = resultString.Replace("ù", "u");
            resultString = resultString.Replace("û", "u");
            resultString = resultString.Replace("ê", "e");
            resultString = resultString.Replace("ÿ", "y");
            resultString = resultString.Replace("á", "a");
            resultString = resultString.Replace("ú", "u");
            resultString = resultString.Replace("ó", "o");
            resultString = resultString.Replace("Á", "A");
            resultString = resultString.Replace("Ú", "U");
            resultString = resultString.Replace("Ó", "O");
            resultString = resultString.Replace("Ì", "I");
            resultString = resultString.Replace("ì", "i");
            resultString = resultString.Replace("Ò", "O");
            resultString = resultString.Replace("ò", "o");
            resultString = resultString.Replace("Ñ", "N");
            resultString = resultString.Replace("ñ", "n");
            // The hyphen at the end of the class is literal, so hyphens survive; any character not
            // mapped above, such as '.', is deleted.
            return Regex.Replace(resultString, @"[^A-Za-z0-9 -]", string.Empty);
        }

        /// <summary>
        /// Check License Release Date
        /// </summary>
        /// <param name="date"></param>
        /// <returns>if license is higher than release then return true</returns>
        public bool CheckLicenseReleaseDate(DateTime date)
        {
            bool result;
            if (appData.IsWinStoreApp)
            {
                result = true;
            }
            else
            {
                if (date >= registrationInfos.EndOfFreeUpdate)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the configured link without checking it.
        /// </summary>
        public string ShopUrl()
        {
            return appData.UpdateLink;
        }
    }

}
