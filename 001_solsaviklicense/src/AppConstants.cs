/*
 * Holds the registry value name, the AES key text and the license server endpoints used by the
 * registry, crypto, client and form code.
 */
namespace solsavik_license
{
    /// <summary>
    /// REG_LICKEYNAME names the value stored under HKCU\Software\&lt;GUID&gt;. CryptoHelper uses
    /// the UTF-8 bytes of AES_ENCKEY as the AES key, so it must encode to 16, 24 or 32 bytes or
    /// setting Aes.Key throws. PURCHASE_URL ends in a query parameter, and FrmReg appends the
    /// numeric software id to it.
    /// </summary>
    static class AppConstants
    {
        /// <summary>
        /// レジストリに登録する時のキー名
        /// </summary>
        public const string REG_LICKEYNAME = "enclickey";

        /// <summary>
        /// ライセンスキーのレジストリ保存用暗号化キー
        /// </summary>
        public const string AES_ENCKEY = "REPLACE_WITH_32_CHAR_SECRET_KEY!";


        ////////////////////////////////////
        // 外部API接続用のURL定義
        ////////////////////////////////////

        /// <summary>
        /// ライセンス登録用サーバーAPI接続先
        /// </summary>
        public const string REGLIC_API_URL = "https://lic-server.example/lic/register_license/";

        /// <summary>
        /// 端末GUID取得用サーバーAPI接続先
        /// </summary>
        public const string GETGUID_API_URL ="https://lic-server.example/lic/get_license_guid/";

        /// <summary>
        /// ライセンス購入ページURL
        /// </summary>
        public const string PURCHASE_URL = "https://lic-server.example/lic/purchase/?software=";

        /// <summary>
        /// ライセンス登録解除用サーバーAPI接続先
        /// </summary>
        public const string UNREGLIC_API_URL = "https://lic-server.example/lic/unregister_license/";
        
        /// <summary>
        /// ライセンス下のアプリでのライセンス認証用サーバーAPI接続先
        /// </summary>
        public const string LICCHECK_API_URL = "https://lic-server.example/lic/license_check/";


    }
}
