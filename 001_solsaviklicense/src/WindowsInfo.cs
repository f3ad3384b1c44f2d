/*
 * Reads machine identifiers through WMI: the system product UUID, the OS serial number and the
 * BIOS name. Each method returns the named property of the first row of its query. It falls back
 * to the text N/A when the query fails, returns no rows, or the property is null.
 */
using System.Management;

namespace solsavik_license
{
    internal class WindowsInfo
    {
        /// <summary>
        /// WindowsのUUIDを取得するクエリ
        /// </summary>
        public static string GetWindowsUUID()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct"))
                {
                    // Returns on the first row; any later rows are ignored.
                    foreach (var item in searcher.Get().Cast<ManagementObject>())
                    {
                        return item["UUID"]?.ToString() ?? "N/A";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, so callers see N/A rather than an
                // exception.
                Console.WriteLine("UUID取得エラー: " + ex.Message);
            }
            return "N/A";
        }

        /// <summary>
        /// WindowsのProductIDを取得するクエリを送信
        /// </summary>
        public static string GetWindowsProductID()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (var item in searcher.Get().Cast<ManagementObject>())
                    {
                        // SerialNumber of Win32_OperatingSystem is the product ID that Windows
                        // shows.
                        return item["SerialNumber"]?.ToString() ?? "N/A";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ProductID取得エラー: " + ex.Message);
            }
            return "N/A";
        }

        /// <summary>
        /// WindowsのBIOSを取得するクエリを送信
        /// </summary>
        public static string GetWindowsBIOSName()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS"))
                {
                    foreach (var item in searcher.Get().Cast<ManagementObject>())
                    {
                        // Only registration sends this value; the license check uses the UUID and
                        // product ID alone.
                        return item["Name"]?.ToString() ?? "N/A";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("BIOS名取得エラー: " + ex.Message);
            }

            return "N/A";
        }
    }
}
