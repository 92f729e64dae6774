/*
 * Keeps the add-in's gadget build settings as string values under one fixed key in
 * HKEY_CURRENT_USER, one value per property. Each accessor opens the key, reads or writes a single
 * value and closes it again, so nothing is cached and every instance sees the current registry
 * contents. Empty input is stored as the DefaultRegKey sentinel, which reads back as an empty
 * string that some getters replace with built-in defaults. The signing password is also encrypted
 * for the current Windows user before it is stored.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace RunVistaGadget25
{
    public class GadgetProperties
    {
        private const string ADDIN_REGISTRYKEY = "SOFTWARE\\Microsoft\\VisualStudio\\9.0";

        /// <summary>
        /// Sentinel written in place of an empty value; any stored text equal to it reads back as
        /// empty, so a setting whose text is exactly "0" also comes back as "".
        /// </summary>
        public static string DefaultRegKey = "0";

        public GadgetProperties()
        {
        }

        public string GadgetOutputPath
        {
            get { return GetRegistryKey("GadgetOutputPath"); }
            set { SetRegistryKey(value, "GadgetOutputPath"); }
        }

        public string ArchivatorPath
        {
            get { return GetRegistryKey("ArchivatorPath"); }
            set { SetRegistryKey(value, "ArchivatorPath"); }
        }

        public string SigntoolPath
        {
            get { return GetRegistryKey("SigntoolPath"); }
            set { SetRegistryKey(value, "SigntoolPath"); }
        }

        public string PfxFilePath
        {
            get { return GetRegistryKey("PfxFilePath"); }
            set { SetRegistryKey(value, "PfxFilePath"); }
        }

        public string PfxPassword
        {
            get
            {
                string password = GetRegistryKey("PfxPassword");
                // The stored form is Base64 of DPAPI ciphertext bound to the current user, so
                // decrypting with CurrentUser scope succeeds only under the same Windows account
                // that saved it.
                try
                {
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(
                        Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
                {
                    // a password saved before it was kept protected
                    return password;
                }
            }
            set
            {
                // Null and empty pass through unencrypted, so SetRegistryKey stores the sentinel
                // rather than ciphertext.
                string password = string.IsNullOrEmpty(value) ? value : Convert.ToBase64String(ProtectedData.Protect(
                    Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
                SetRegistryKey(password, "PfxPassword");
            }
        }

        public string AllowedExtensionsForGadget
        {
            get
            {
                string extensions = GetRegistryKey("AllowedExtensionsForGadget");
                if (string.IsNullOrEmpty(extensions))
                {
                    extensions = "*.html;*.js;*.vbs;*.xml;*.jpg;*.png;*.css;*.gif";
                }
                return extensions;
            }
            set { SetRegistryKey(value, "AllowedExtensionsForGadget"); }
        }

        public string ShortcutForRunGadget
        {
            get
            {
                string shortcut = GetRegistryKey("ShortcutForRunGadget");
                if (string.IsNullOrEmpty(shortcut))
                {
                    shortcut = "ctrl+r, ctrl+r";
                }
                return shortcut;
            }
            set { SetRegistryKey(value, "ShortcutForRunGadget"); }
        }

        public bool IsBuildSignedGadget
        {
            get
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(ADDIN_REGISTRYKEY, false);
                // This flag is read directly instead of through GetRegistryKey; a missing value
                // defaults to "0", and any stored text other than empty or "0" counts as true.
                string flag = (string)key.GetValue("IsBuildSignedGadget", "0");
                key.Close();
                return !string.IsNullOrEmpty(flag) && flag != "0";
            }
            set
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(ADDIN_REGISTRYKEY, true);
                string flag = value ? "1" : "0";
                key.SetValue("IsBuildSignedGadget", flag, RegistryValueKind.String);
                key.Close();
            }
        }

        private string GetRegistryKey(string regKey)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(ADDIN_REGISTRYKEY, false);
            // A missing value falls back to the sentinel, so a setting never saved and one saved
            // empty both return string.Empty; for example, setting ArchivatorPath to "" writes
            // "0", and the next read returns "".
            string regValue = (string)key.GetValue(regKey, DefaultRegKey);
            key.Close();
            if (regValue == DefaultRegKey)
            {
                return string.Empty;
            }
            return regValue;
        }

        private void SetRegistryKey(string value, string regKey)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(ADDIN_REGISTRYKEY, true);
            string regValue = string.IsNullOrEmpty(value) ? DefaultRegKey : value;
            key.SetValue(regKey, regValue, RegistryValueKind.String);
            key.Close();
        }
    }
}
