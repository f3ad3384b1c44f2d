/*
 * Dialog that unregisters the key given at construction. An empty key means nothing is registered,
 * so the label shows the unregistered text and the button stays disabled. On click, the server is
 * asked to unregister the key. On success, the value stored under the returned GUID is deleted and
 * the form closes.
 */
using Newtonsoft.Json.Linq;
using System.Net;

namespace solsavik_license
{
    public partial class FrmUnreg : Form
    {
        private readonly int m_software_id;
        private readonly string m_licenseKey;
        private bool m_notunreg;

        public FrmUnreg(int software_id, string licenseKey)
        {
            InitializeComponent();
            m_software_id = software_id;
            m_licenseKey = licenseKey;
            // True while a registered key is shown; cleared after a successful unregistration.
            m_notunreg = m_licenseKey != string.Empty;
        }

        private void FrmUnreg_Load(object sender, EventArgs e)
        {
            SetFormValues();
        }

        private async void BtnUnreg_Click(object sender, EventArgs e)
        {
            // Does nothing when no key is registered, which matches the disabled button.
            if (m_notunreg)
            {
                HttpStatusCode status_code = HttpStatusCode.BadRequest;
                try
                {
                    // 登録済みなのでUnRegLICサーバーに送信
                    ApiResponse apiResponse = await LicenseClient.UnRegisterLicenseAsync(m_licenseKey, m_software_id);

                    status_code = apiResponse.StatusCode;
                    // Throws on a non-JSON body, such as LicenseClient's local error text, and the
                    // catch below reports it.
                    JObject jsonResponse = JObject.Parse(apiResponse.Message);

                    if (apiResponse.IsSuccess && jsonResponse.ContainsKey("GUID"))
                    {
                        // 成功メッセージを表示
                        string guid = jsonResponse["GUID"]?.ToString() ?? "";
                        string message = (string?)jsonResponse["message"] ?? "ライセンスが正常に登録解除されました";
                        // Registry cleanup follows server success; DeleteValue throws if the value
                        // is missing, and the catch reports that.
                        RegistryUtility.UnRegGUID(guid);
                        MessageBox.Show(message);
                        Close();
                        m_notunreg = false;
                    }
                    else
                    {
                        // ステータスコードに基づくエラーメッセージの表示
                        int errorCode = (int)apiResponse.StatusCode;
                        string errorMessage = jsonResponse["error"]?.ToString() ?? "";
                        MessageBox.Show($"ライセンス登録解除が失敗しました。\n\n" +
                                        $"ステータスコード: {errorCode}\n" +
                                        $"メッセージ: {errorMessage}");
                    }
                    // Runs after both success and failure, so the label and button follow the
                    // current m_notunreg.
                    SetFormValues();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"ライセンス管理サーバーがメンテナンス中のようです。\n" +
                        $"しばらく時間をおいてから再度解除を試みてください。\n\n" +
                        $"エラーコード:{ex.Message}\n" +
                        $"ステータスコード:{status_code}");
                }
            }
        }

        /// <summary>
        /// MaskLicenseKeyTail needs at least four characters, and it is called only while
        /// m_notunreg is true.
        /// </summary>
        private void SetFormValues()
        {
            // レジストリ確認後のライセンスキーで表示
            LblLicenseKey.Text = m_notunreg ? LicenseKeyFormat.MaskLicenseKeyTail(m_licenseKey) : "未登録";
            BtnUnreg.Enabled = m_notunreg;
        }
    }
}
