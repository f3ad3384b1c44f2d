/*
 * Stores one encrypted license key per server GUID, as a string value under HKCU\Software\<GUID>.
 * Registration writes the value after the server accepts a key. Lookups decrypt it to compare with
 * a key being registered. Unregistration deletes the value but leaves the subkey.
 */
namespace solsavik_license
{
    public class RegistryUtility
    {
        public static bool IsRegisteredGUID(string guid, out string licenseKey)
        {
            // Stays empty on every false return, including when decryption fails.
            licenseKey = string.Empty;
            string registryPath = GetRegistryPath(guid);
            try
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath))
                {
                    if (key is null)
                    {
                        return false; // キーが存在しない
                    }

                    string encryptedKey = key.GetValue(AppConstants.REG_LICKEYNAME)?.ToString() ?? "";
                    // A subkey without the value, or with an empty value, counts as unregistered.
                    if (encryptedKey == "") return false;   // キー不存在の場合おこる

                    licenseKey = CryptoHelper.Decrypt(encryptedKey);
                    return true; // 値が存在する
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("レジストリ確認中にエラーが発生しました: " + ex.Message);
                return false;
            }
        }

        public static bool IsRegisteredLicenseKey(string guid, string licenseKey, out bool anothor)
        {
            anothor = false;

            // Nothing stored returns false. A stored key equal to licenseKey returns true with
            // anothor false. A different stored key returns true with anothor true.
            if (!IsRegisteredGUID(guid, out string regKey))
            {
                return false;
            }
            if (regKey != licenseKey)
            {
                anothor = true;
            }
            return true;
        }

        public static void RegGUID(string guid, string licenseKey)
        {
            // 登録
            string registryPath = GetRegistryPath(guid);
            // Reuses an existing key opened for writing, otherwise creates it; an existing value
            // is overwritten.
            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (key is null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (key is null)
                {
                    throw new InvalidOperationException("レジストリキーの作成に失敗しました: HKEY_CURRENT_USER\\" + registryPath);
                }
            }

            string encryptedKey = CryptoHelper.Encrypt(licenseKey);  
            key?.SetValue(AppConstants.REG_LICKEYNAME, encryptedKey, Microsoft.Win32.RegistryValueKind.String);
        }

        public static void UnRegGUID(string guid)
        {
            // 登録解除
            string registryPath = GetRegistryPath(guid);
            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (key is null) return;
            // Removes only the value. DeleteValue throws if the value is missing, while a missing
            // subkey returns quietly above.
            key.DeleteValue(AppConstants.REG_LICKEYNAME);
        }

        private static string GetRegistryPath(string guid)
        {
            return @"Software\" + guid;
        }
    }
}
