/*
 * Holds a proxy username and password and moves them to and from XML. Each value is encrypted per
 * Windows user through DataProtectionExtensions before it becomes a text node, and decrypted again
 * on parse. ProxyHelper owns one instance, fills it from the saved file and asks it for the
 * Credentials element when saving; the dialog edits its properties directly.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Xml;

namespace GalriTor.Logic
{
    public class CredentialsHelper
    {
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Both values must be non-empty, so a username with an empty password counts as no
        /// credentials, and NetworkCredential then yields null.
        /// </summary>
        public bool CredentialsExists
        {
            get
            {
                if (String.IsNullOrEmpty(Username) || String.IsNullOrEmpty(Password))
                {
                    return false;
                }
                return true;
            }
        }
        public NetworkCredential NetworkCredential
        {
            get
            {
                if (CredentialsExists)
                {
                    return new NetworkCredential(Username, Password);
                }
                return null;
            }
        }


        /// <summary>
        /// Empty strings rather than null keep CredentialsExists false and still let EncryptedText
        /// run, since Protect rejects null input.
        /// </summary>
        public CredentialsHelper()
        {
            Username = "";
            Password = "";
        }

        public CredentialsHelper(string username, string password)
        {
            this.Username = username;
            this.Password = password;
        }


        /// <summary>
        /// Builds a Credentials element with Username and Password children holding Base64
        /// ciphertext; it is created on the given document but not appended, so the caller attaches
        /// it.
        /// </summary>
        public XmlNode CreateXMLFromCredentials(XmlDocument doc)
        {
            XmlElement credentials = doc.CreateElement("Credentials");
            XmlNode username = doc.CreateElement("Username");
            XmlNode password = doc.CreateElement("Password");
            XmlText usernameText = doc.CreateTextNode( EncryptedText(this.Username) );
            XmlText passwordText = doc.CreateTextNode( EncryptedText(this.Password) );
            username.AppendChild(usernameText);
            password.AppendChild(passwordText);
            credentials.AppendChild(username);
            credentials.AppendChild(password);


            return credentials;
        }

        /// <summary>
        /// Missing Username or Password children raise a NullReferenceException, and unreadable or
        /// foreign ciphertext fails in decryption; all of these reach the caller. A failure on
        /// Password leaves the new Username already set.
        /// </summary>
        public void ParseCredentialsFromXML(XmlNode credentialNode)
        {
            try {
                this.Username = DecryptedText(credentialNode.SelectSingleNode("Username").InnerText);
                this.Password = DecryptedText(credentialNode.SelectSingleNode("Password").InnerText);
            } catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses no entropy and CurrentUser scope, so only the same Windows account can decrypt the
        /// result, which is Base64 text fit for an XML node.
        /// </summary>
        public static string EncryptedText(string textToEncrypt)
        {
            try
            {
                return DataProtectionExtensions.Protect(textToEncrypt, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            }
            catch(System.Security.Cryptography.CryptographicException)
            {
                throw;
            }
        }
               
        public static string DecryptedText(string textToDecrypt)
        {
            try
            {
                return DataProtectionExtensions.Unprotect(textToDecrypt, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            }
            catch(System.Security.Cryptography.CryptographicException)
            {
                throw;
            }
        }
    }
}
