/*
 * Keeps ten connection records and moves them to and from one XML file under the user's
 * application data folder. Load returns ten empty defaults when the file is missing; otherwise it
 * returns what XmlSerializer reads. Save creates the folder and overwrites the file. The password
 * is not written as typed: the serializer skips Password and writes ProtectedPassword. Its getter
 * encrypts for the current user, and its setter, run during loading, decrypts back into Password.
 * The Get methods take button numbers that start at 1.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace ConnectionButtons
{
    /// <summary>The saved connections of Connection Button 1 to 10, kept in one XML file.</summary>
    public class ConnectionButtonsConfig
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(ConnectionButtonsConfig));

        public ConnectionButton[] Buttons = new ConnectionButton[10];

        public ConnectionButtonsConfig()
        {
            // Ten default records, each with Windows authentication on and colour 0. A file read
            // by Load replaces this array with the one it holds.
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i] = new ConnectionButton();
            }
        }

        /// <summary>&lt;ApplicationData&gt;/ConnectionButtons, which holds the settings file and the log.</summary>
        public static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ConnectionButtons"); }
        }

        private static string FilePath
        {
            get { return Path.Combine(Folder, "ConnectionButtons.xml"); }
        }

        public static ConnectionButtonsConfig Load()
        {
            if (!File.Exists(FilePath))
            {
                return new ConnectionButtonsConfig();
            }
            using (FileStream stream = File.OpenRead(FilePath))
            {
                return (ConnectionButtonsConfig)serializer.Deserialize(stream);
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Folder);
            // File.Create truncates any earlier file, so each save replaces it whole.
            using (FileStream stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Button numbers run from 1: 1 reads Buttons[0]. With the default ten, 0 or 11 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetDataSource(int buttonIndex) { return Buttons[buttonIndex - 1].DataSource; }

        public string GetInitialCatalog(int buttonIndex) { return Buttons[buttonIndex - 1].InitialCatalog; }

        public string GetUserID(int buttonIndex) { return Buttons[buttonIndex - 1].UserID; }

        public string GetPassword(int buttonIndex) { return Buttons[buttonIndex - 1].Password; }

        public bool GetWindowsAuth(int buttonIndex) { return Buttons[buttonIndex - 1].WindowsAuth; }

        /// <summary>The button's colour; one never set has ToArgb() 0, and keeps SSMS's own.</summary>
        public Color GetColor(int buttonIndex) { return Color.FromArgb(Buttons[buttonIndex - 1].Color); }
    }

    /// <summary>One button's connection; Color is an ARGB value. The password is saved encrypted for the current user.</summary>
    public class ConnectionButton
    {
        public string DataSource = "", InitialCatalog = "", UserID = "";
        [XmlIgnore] public string Password = "";
        public bool WindowsAuth = true;
        public int Color;

        public string ProtectedPassword
        {
            // Uses DPAPI with CurrentUser scope, then Base64 so the bytes fit in XML text.
            get { return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password), null, DataProtectionScope.CurrentUser)); }
            // Unprotect throws on data protected for another Windows user, so loading such a file
            // fails.
            set { Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser)); }
        }

        public ConnectionButton Copy()
        {
            // A shallow copy is enough for independent edits, because every field is a string,
            // bool or int, and each is replaced rather than changed in place.
            return (ConnectionButton)MemberwiseClone();
        }
    }
}
