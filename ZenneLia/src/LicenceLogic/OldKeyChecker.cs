/*
 * Validates an older name-and-key registration stored as a two-line file in the activation folder:
 * the name first, the key second. GenerateKey derives keys arithmetically from the name and a base
 * taken from AppData.AppID. CheckSerial compares a key with that derivation, and Register writes
 * the file only for a matching pair. When IsStore is set, IsRegistered reports true and both
 * getters return empty strings without touching the file.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;

namespace ZenneLia.LicenceLogic
{
    public class OldKeyChecker
    {
        public const string REGFILENAME = "reg.inc";
        private string _fileName;
        private AppData _appData;

        private bool _isStore;
        /// <summary>
        /// The constructor overwrites this initial value with AppID, which must therefore parse as
        /// an integer or Convert.ToInt32 throws.
        /// </summary>
        private int _keyBase = 14568;

        public OldKeyChecker(AppData appData)
        {
            _appData = appData;
            _fileName = System.IO.Path.Combine(_appData.PathOfActivationKey, REGFILENAME);
            _keyBase = Convert.ToInt32(_appData.AppID);
        }

        public void RemoveRegistration()
        {
            if (System.IO.File.Exists(_fileName))
            {
                try
                {
                    System.IO.File.Delete(_fileName);
                }
                catch { }
            }
        }
        /// <summary>
        /// Only the name's length and first character count. For name "Ab" and keyBase 10 (length
        /// 2, 'A' = 65) the parts are 10*2+65*666 = 43310, 10*65*123 = 79950 and 10+2*65*6613 =
        /// 859700, giving "43310-79950-859700". Int arithmetic is unchecked, so large products
        /// wrap.
        /// </summary>
        public string GenerateKey(string name, int keyBase)
        {
            string key = "ERROR_INVALID_KEY_343243252466363";
            int nameLength = name.Length;
            if (nameLength > 0 && keyBase > 0)
            {
                char firstLetter = name[0];
                key = (keyBase * nameLength + firstLetter * 666) + "-";
                int x = keyBase * firstLetter * 123;
                key += (x).ToString() + "-";
                x = keyBase + nameLength * firstLetter * 6613;
                key += (x).ToString();
            }

            return key;
        }
        public bool Register(string name, string key)
        {
            if (CheckSerial(name, key))
            {
                string[] lines = { name, key };
                System.IO.File.WriteAllLines(_fileName, lines);
                return true;
            }
            return false;
        }
        public bool IsRegistered()
        {
            bool isRegistered = false;
            if (IsStore)
            {
                return true;
            }
            if (System.IO.File.Exists(_fileName))
            {
                string[] lines = System.IO.File.ReadAllLines(_fileName);
                // Exactly two lines are required. Register writes them with WriteAllLines, and its
                // trailing newline does not add an extra element when read back.
                if (lines.Length == 2)
                {
                    string name = lines[0];
                    string key = lines[1];
                    isRegistered = CheckSerial(name, key);
                }
            }

            return isRegistered;
        }
        public string GetUserName()
        {
            string result = "";
            if (IsStore)
            {
                return "";
            }
            if (IsRegistered())
            {
                // The file is read a second time after IsRegistered has validated it.
                result = System.IO.File.ReadAllLines(_fileName)[0];
            }
            return result;
        }
        /// <summary>
        /// Returns the stored second line without checking it against the name.
        /// </summary>
        public string GetKey()
        {
            string result = "";
            if (IsStore)
            {
                return "";
            }
            if (System.IO.File.Exists(_fileName))
            {
                string[] lines = System.IO.File.ReadAllLines(_fileName);
                if (lines.Length == 2)
                {
                    result = lines[1];
                }
            }
            return result;
        }
        public bool CheckSerial(string name, string key)
        {
            string testKey = GenerateKey(name, _keyBase);
            if (key == testKey)
            {
                return true;
            }
            return false;
        }

        public bool IsStore
        {
            get { return _isStore; }
            set { _isStore = value; }
        }
    }
}
