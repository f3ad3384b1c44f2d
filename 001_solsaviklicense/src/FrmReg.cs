/*
 * Dialog that registers a license key for one software id. On click, the key is normalized and
 * checked locally, and the server is asked for the GUID tied to that key. The registry entry under
 * that GUID is then checked to refuse a key that is already stored. Only after that is the key
 * registered with the server, and on success the returned GUID and the encrypted key go to the
 * registry. TextChanged reformats input while typing, and the link opens the purchase page for the
 * same software id.
 */
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace solsavik_license
{
    public partial class FrmReg : Form
    {
        /// <summary>
        /// Sixteen key characters plus three hyphens, as in ABCD-EFGH-IJKL-MNOP.
        /// </summary>
        private const int LICESEKEY_LENGTH = 19;

        private readonly int m_software_id;

        public FrmReg(int software_id)
        {
            InitializeComponent();
            m_software_id = software_id;
        }

        private async void BtnReg_Click(object sender, EventArgs e)
        {
            // FormatLicenseKey returns its input unchanged unless exactly 16 letters and digits
            // remain, so a malformed key reaches the checks below uppercased but otherwise as
            // typed.
            var licenseKey = LicenseKeyFormat.FormatLicenseKey(TxtLicenseKey.Text.ToUpper());
            TxtLicenseKey.Text = licenseKey;
            // Lets the reformatted text paint before the awaits below.
            Application.DoEvents();

            if (licenseKey == "")
            {
                MessageBox.Show("ライセンスコードを入力してください");
                return;
            }
            else if (licenseKey.Length != LICESEKEY_LENGTH || !Regex.IsMatch(licenseKey, "^(.{4})-(.{4})-(.{4})-(.{4})$"))
            {
                MessageBox.Show("ライセンスコードの形式が正しくありません");
                return;
            }

            HttpStatusCode status_code = HttpStatusCode.BadRequest;
            // step and status_code exist only for the catch message; they tell which server call
            // failed and what its last known status was.
            int step = 1;
            try
            {
                ApiResponse apiResponse = await LicenseClient.GetGUIDAsync(licenseKey, m_software_id);

                status_code = apiResponse.StatusCode;
                // Throws when Message is not JSON, such as the local error text LicenseClient
                // returns on a network failure, and that lands in the catch.
                JObject jsonResponse = JObject.Parse(apiResponse.Message);

                if (apiResponse.IsSuccess && jsonResponse.ContainsKey("GUID"))
                {
                    // 既に登録済み
                    if (RegistryUtility.IsRegisteredLicenseKey(jsonResponse["GUID"]?.ToString() ?? "",
                        licenseKey, out bool anothor))
                    {
                        // True when this GUID already stores a different key; false when it stores
                        // this same key.
                        if (anothor)
                        {
                            MessageBox.Show("別のライセンスコードが既に登録済みです。\nこのライセンスコードを登録するのであれば、\n先にライセンス登録解除をしてから再度ご登録ください。");
                            return;
                        }
                        else
                        {
                            MessageBox.Show("既にこのライセンスコードは登録済みです。");
                            return;
                        }
                    }
                }

                step = 2;
                // Reset so that a failure in the second call does not report the first call's
                // status.
                status_code = HttpStatusCode.BadRequest;
                apiResponse = await LicenseClient.RegisterLicenseAsync(licenseKey, m_software_id);

                status_code = apiResponse.StatusCode;
                jsonResponse = JObject.Parse(apiResponse.Message);

                if (apiResponse.IsSuccess && jsonResponse.ContainsKey("GUID"))
                {
                    // 成功メッセージを表示
                    string guid = jsonResponse["GUID"]?.ToString() ?? "";
                    string message = (string?)jsonResponse["message"] ?? "ライセンスが正常に登録されました";
                    // Written only after server success; RegGUID throws if the registry key cannot
                    // be created, and the catch reports that.
                    RegistryUtility.RegGUID(guid, licenseKey);
                    MessageBox.Show(message);
                    Close();
                }
                else
                {
                    // ステータスコードに基づくエラーメッセージの表示
                    int errorCode = (int)apiResponse.StatusCode;
                    string errorMessage = jsonResponse["error"]?.ToString() ?? "";
                    MessageBox.Show($"ライセンス登録が失敗しました。\n\n" +
                                    $"ステータスコード: {errorCode}\n" +
                                    $"メッセージ: {errorMessage}");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ライセンス管理サーバーがメンテナンス中のようです。\n" +
                        $"しばらく時間をおいてから再度登録を試みてください。\n\n" +
                        $"STEP:{step}\n" +
                        $"エラーコード:{ex.Message}\n" +
                        $"ステータスコード:{status_code}");
            }
        }

        private void TxtLicenseKey_TextChanged(object sender, EventArgs e)
        {
            int pos = TxtLicenseKey.Text.Length - TxtLicenseKey.SelectionStart;
            var licenseKey = LicenseKeyFormat.FormatEnteringLicenseKey(TxtLicenseKey.Text);
            TxtLicenseKey.Text = licenseKey;
            // Keeps the caret at the same distance from the end. For example, typing ABCDE with
            // the caret at 2 gives pos 3, then text ABCD-E of length 6, so the caret goes to 3.
            // The nested TextChanged reformats an already formatted string, which leaves it
            // unchanged.
            TxtLicenseKey.SelectionStart = licenseKey.Length - pos;
        }

        private void LnkToPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = AppConstants.PURCHASE_URL + $"{m_software_id}";

            // デフォルトブラウザでURLを開く（Mono の Linux 版は URL を直接開けないため xdg-open に渡す）
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
            // On Unix the URL is passed as an argument to xdg-open; elsewhere the shell opens the
            // URL directly.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = unix ? "xdg-open" : url,
                Arguments = unix ? url : "",
                UseShellExecute = true // デフォルトブラウザを使用
            });
        }
    }
}
