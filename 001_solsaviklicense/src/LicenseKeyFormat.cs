/*
 * Normalizes license key text to groups of four uppercase letters or digits joined by hyphens, and
 * masks a key's last four characters for display.
 */
using System;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;

namespace solsavik_license
{
    public static partial class LicenseKeyFormat
    {
        public static string FormatLicenseKey(string licenseKey)
        {
            string simple = MyRegexToSimple().Replace(licenseKey, "");   // 大文字と英数以外を全て削除
            if (simple.Length != 16) return licenseKey;                  // 16文字以外は変換せずに返す
            // ABCDEFGHIJKLMNOP becomes ABCD-EFGH-IJKL-MNOP; the lookahead stops a hyphen from
            // being added after the last group.
            return MyRegexAdjust().Replace(simple, "$1-");               // ４文字毎にハイフンを追加
        }

        public static string FormatEnteringLicenseKey(string enteringLK)
        {
            string simple = MyRegexToSimple().Replace(enteringLK.ToUpper(), "");   // 大文字と英数以外を全て削除
            // Formats partial input too: ABCDEFGHI becomes ABCD-EFGH-I, and ABCDEFGH becomes
            // ABCD-EFGH with no trailing hyphen.
            return  MyRegexAdjust().Replace(simple, "$1-");                        // ４文字毎にハイフンを追加
        }

        public static string MaskLicenseKeyTail(string licenseKey)
        {
            // ABCD-EFGH-IJKL-MNOP becomes ABCD-EFGH-IJKL-****; a key shorter than four characters
            // throws.
            return licenseKey[0..^4] + "****";
        }

        public static Regex MyRegexToSimple() => new Regex("[^A-Z0-9]");
        public static Regex MyRegexAdjust() => new Regex("(.{4})(?!$)");
    }
}
