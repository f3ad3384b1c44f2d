/*
 * Posts JSON payloads to the license server endpoints and wraps each reply or request failure in
 * an ApiResponse. Registration and the license check first gather machine identifiers from
 * WindowsInfo; the GUID lookup and unregistration send only the key and the software id. Every
 * public method goes through SendPostRequestAsync, which returns a plain-text message with a
 * synthetic status instead of throwing when the request fails.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace solsavik_license
{
    public class LicenseClient
    {
        private static readonly HttpClient httpClient = new HttpClient();

        private static async Task<ApiResponse> SendPostRequestAsync(string url, object payload)
        {
            // Anonymous-object property names become the JSON field names, for example license_key
            // and software_id.
            var jsonPayload = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");

            try
            {
                var response = await httpClient.PostAsync(url, jsonPayload);
                var responseContent = await response.Content.ReadAsStringAsync();

                // 正規表現で \" → " に置き換え
                responseContent = Regex.Unescape(responseContent);

                // Non-success statuses still return their body, so callers can read its error
                // field.
                return new ApiResponse(response.StatusCode, response.IsSuccessStatusCode, responseContent);
            }
            catch (HttpRequestException httpEx)
            {
                // Message here is plain text, not JSON, so callers that parse it fall into their
                // own catch.
                return new ApiResponse(HttpStatusCode.ServiceUnavailable, false, "通信エラー: " + httpEx.Message);
            }
            catch (Exception ex)
            {
                return new ApiResponse(HttpStatusCode.InternalServerError, false, "予期しないエラー: " + ex.Message);
            }
        }

        public static async Task<ApiResponse> RegisterLicenseAsync(string licenseKey, int software_id)
        {
            var uuid = WindowsInfo.GetWindowsUUID();
            var productId = WindowsInfo.GetWindowsProductID();
            var biosName = WindowsInfo.GetWindowsBIOSName();

            // Empty values stop the call before any request is sent; the WindowsInfo fallback N/A
            // is not empty and is sent as is.
            if (string.IsNullOrEmpty(uuid) || string.IsNullOrEmpty(productId) || string.IsNullOrEmpty(biosName))
            {
                return new ApiResponse(HttpStatusCode.BadRequest, false, "Windows情報の取得に失敗しました。");
            }

            var payload = new
            {
                license_key = licenseKey,
                software_id = software_id,
                product_id = productId,
                uuid = uuid,
                bios_name = biosName
            };

            return await SendPostRequestAsync(AppConstants.REGLIC_API_URL, payload);
        }

        public static async Task<ApiResponse> GetGUIDAsync(string licenseKey, int software_id)
        {
            var payload = new
            {
                license_key = licenseKey,
                software_id = software_id
            };

            return await SendPostRequestAsync(AppConstants.GETGUID_API_URL, payload);
        }

        public static async Task<ApiResponse> UnRegisterLicenseAsync(string licenseKey, int software_id)
        {
            var payload = new
            {
                license_key = licenseKey,
                software_id = software_id
            };

            return await SendPostRequestAsync(AppConstants.UNREGLIC_API_URL, payload);

        }

        /// <summary>
        /// Unlike registration, this sends no software id and no BIOS name.
        /// </summary>
        public static async Task<ApiResponse> LicenseCheckAsync(string licenseKey)
        {
            var uuid = WindowsInfo.GetWindowsUUID();
            var productId = WindowsInfo.GetWindowsProductID();

            if (string.IsNullOrEmpty(uuid) || string.IsNullOrEmpty(productId))
            {
                return new ApiResponse(HttpStatusCode.BadRequest, false, "Windows情報の取得に失敗しました。");
            }

            var payload = new
            {
                license_key = licenseKey,
                product_id = productId,
                uuid = uuid
            };

            return await SendPostRequestAsync(AppConstants.LICCHECK_API_URL, payload);
        }
    }
}
