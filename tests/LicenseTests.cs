/*
 * These tests cover key formatting, the encryption round trip, key storage under
 * HKCU\Software\<guid>, the server client, and the forms that register and unregister a key.
 * Registry tests use a fresh random GUID and delete its subkey in finally, so no run leaves keys
 * behind or sees keys from another run. The last test is the exception: it writes under the
 * application's own GUID. The form tests trigger a click and then wait with ui.Until until
 * ui.Messages reaches the expected count before checking the text. Calls that reach the server get
 * a longer wait.
 */
using System.Net;
using elvanix;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using solsavik_license;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The licence library against the licence server stand-in (stubs/licserver), which refuses
    /// everything. Made-up keys are stored only to show that they are refused, and removed again.
    /// </summary>
    public class LicenseTests
    {
        /// <summary>
        /// Storing a key under this GUID makes the panel find a key at start, as the last test
        /// relies on.
        /// </summary>
        const string AppGuid = "{32E938FF-0E44-4121-A1CB-E3AE8805D4A7}";
        const string Key = "ABCD-1234-EFGH-5678";

        /// <summary>
        /// The search covers nested child controls. A name that matches no control throws on [0],
        /// and a control of another type fails the cast. ProfileSettingsTests reuses this helper
        /// through using static.
        /// </summary>
        internal static T C<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void KeysAreFormattedAndMasked()
        {
            // Spaces, hyphens and underscores are dropped, and sixteen remaining characters are
            // regrouped into four blocks of four.
            Assert.Equal(Key, LicenseKeyFormat.FormatLicenseKey("ABCD1234EFGH5678"));
            Assert.Equal(Key, LicenseKeyFormat.FormatLicenseKey("AB CD-12_34EFGH5678"));
            // An input that does not reduce to exactly sixteen characters is returned as given, as
            // with "ABC-12" (five characters) and the seventeen-character key below.
            Assert.Equal("ABC-12", LicenseKeyFormat.FormatLicenseKey("ABC-12"));
            Assert.Equal("ABCD-1234-EFGH-56789", LicenseKeyFormat.FormatLicenseKey("ABCD-1234-EFGH-56789"));
            // While typing, the text is uppercased, characters other than letters and digits are
            // dropped, and a hyphen goes after each full block of four. "abcd" gets no trailing
            // hyphen.
            Assert.Equal("ABCD-12", LicenseKeyFormat.FormatEnteringLicenseKey("ab!cd12"));
            Assert.Equal("ABCD", LicenseKeyFormat.FormatEnteringLicenseKey("abcd"));
            Assert.Equal("ABCD-1234-EFGH-****", LicenseKeyFormat.MaskLicenseKeyTail(Key));
        }

        [Fact]
        public void CryptoRoundTrip()
        {
            string cipher = CryptoHelper.Encrypt(Key);
            Assert.NotEqual(Key, cipher);
            Assert.Equal(Key, CryptoHelper.Decrypt(cipher));
        }

        [Fact]
        public void RegistryKeepsTheKeyEncryptedUntilUnregistered()
        {
            string guid = "{" + Guid.NewGuid() + "}";
            try
            {
                Assert.False(RegistryUtility.IsRegisteredGUID(guid, out _));
                // For an unknown GUID, both checks return false and the out flag stays false.
                Assert.False(RegistryUtility.IsRegisteredLicenseKey(guid, Key, out bool none));
                Assert.False(none);

                RegistryUtility.RegGUID(guid, Key);
                // The value enclickey must not hold the plain key, while IsRegisteredGUID below
                // still returns it decrypted.
                using (var raw = Registry.CurrentUser.OpenSubKey(@"Software\" + guid)!)
                    Assert.NotEqual(Key, raw.GetValue("enclickey"));
                Assert.True(RegistryUtility.IsRegisteredGUID(guid, out string stored));
                Assert.Equal(Key, stored);
                // The result tells whether any key is stored. The out flag is true only when the
                // stored key differs from the given one: false for the same key, true for the WXYZ
                // key.
                Assert.True(RegistryUtility.IsRegisteredLicenseKey(guid, Key, out bool same));
                Assert.False(same);
                Assert.True(RegistryUtility.IsRegisteredLicenseKey(guid, "WXYZ-1234-EFGH-5678", out bool another));
                Assert.True(another);

                RegistryUtility.UnRegGUID(guid);
                Assert.False(RegistryUtility.IsRegisteredGUID(guid, out _));
            }
            finally
            {
                // Passing false means no exception when the subkey is already gone, as it is after
                // UnRegGUID succeeds.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + guid, false);
            }
        }

        [Fact]
        public async Task EveryServerCallIsRefused()
        {
            // The four calls are made one after another. Each one must come back as a 403 whose
            // Message is a JSON body with a non-zero status and an error text.
            var responses = new[]
            {
                await LicenseClient.GetGUIDAsync(Key, 1),
                await LicenseClient.RegisterLicenseAsync(Key, 1),
                await LicenseClient.UnRegisterLicenseAsync(Key, 1),
                await LicenseClient.LicenseCheckAsync(Key),
            };
            foreach (ApiResponse response in responses)
            {
                Assert.False(response.IsSuccess, response.Message);
                Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
                JObject json = JObject.Parse(response.Message);
                Assert.NotEqual(0, (int)json["status"]!);
                Assert.False(string.IsNullOrEmpty((string?)json["error"]));
            }
        }

        [Fact]
        public void RegistrationFormChecksTheKeyAndReportsTheRefusal() => Ui.Run(ui =>
        {
            var form = new FrmReg(1);
            form.Show();
            var box = C<TextBox>(form, "TxtLicenseKey");
            var reg = C<Button>(form, "BtnReg");

            // The box reformats as it changes: "$" is dropped, letters are uppercased and hyphens
            // are inserted.
            box.Text = "abcd-12$34e";
            Assert.Equal("ABCD-1234-E", box.Text);

            // An empty key and a twelve-character key are refused by the form itself with their
            // own messages, before any server call.
            box.Text = "";
            reg.PerformClick();
            ui.Until(() => ui.Messages.Count == 1);
            Assert.Equal("ライセンスコードを入力してください", ui.Messages[0]);

            box.Text = "ABCD1234EFGH";
            reg.PerformClick();
            ui.Until(() => ui.Messages.Count == 2);
            Assert.Equal("ライセンスコードの形式が正しくありません", ui.Messages[1]);

            box.Text = "abcd1234efgh5678";
            reg.PerformClick();
            // Only a well-formed key reaches the server, hence the longer wait. The refusal
            // message carries the status code.
            ui.Until(() => ui.Messages.Count == 3, 20000);
            Assert.StartsWith("ライセンス登録が失敗しました。", ui.Messages[2]);
            Assert.Contains("ステータスコード: 403", ui.Messages[2]);
            // A refused registration stores no key, so the registered key reads as empty.
            Assert.Equal(string.Empty, TradeForm.GetRegisteredLicenseKey());
        });

        [Fact]
        public void PurchaseLinkHandsTheUrlToTheSystem() => Ui.Run(ui =>
        {
            // xdg-open, which Mono hands URLs to, passes them on to $BROWSER.
            string opened = Path.Combine(ui.Dir, "opened");
            string browser = Path.Combine(ui.Dir, "browser");
            // The fake browser writes its first argument to the file opened. chmod is needed
            // because WriteAllText creates the script without execute permission.
            File.WriteAllText(browser, $"#!/bin/sh\necho \"$1\" > '{opened}'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser)!.WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            try
            {
                var form = new FrmReg(1);
                form.Show();
                // Invokes the link's click handler by name, with the form as sender and null event
                // arguments.
                Ui.Call(form, "LnkToPurchase_LinkClicked", form, null);
                ui.Until(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
                // The 1 passed to FrmReg appears as the software value in the opened URL.
                Assert.Equal("https://lic-server.example/lic/purchase/?software=1", File.ReadAllText(opened).Trim());
            }
            finally
            {
                // Environment variables are process-wide, so BROWSER is cleared so that it does
                // not reach other tests.
                Environment.SetEnvironmentVariable("BROWSER", null);
            }
        });

        [Fact]
        public void UnregistrationFormMasksTheKeyAndReportsTheRefusal() => Ui.Run(ui =>
        {
            // With an empty key, the form shows the unregistered label and disables the button.
            var empty = new FrmUnreg(1, "");
            empty.Show();
            Assert.Equal("未登録", C<Label>(empty, "LblLicenseKey").Text);
            Assert.False(C<Button>(empty, "BtnUnreg").Enabled);

            string guid = "{" + Guid.NewGuid() + "}";
            RegistryUtility.RegGUID(guid, Key);
            try
            {
                var form = new FrmUnreg(1, Key);
                form.Show();
                Assert.Equal("ABCD-1234-EFGH-****", C<Label>(form, "LblLicenseKey").Text);
                C<Button>(form, "BtnUnreg").PerformClick();
                ui.Until(() => ui.Messages.Count == 1, 20000);
                Assert.StartsWith("ライセンス登録解除が失敗しました。", ui.Messages[0]);
                Assert.Contains("ステータスコード: 403", ui.Messages[0]);
                // A refused unregistration leaves the button usable, and the key stays in the
                // registry unchanged.
                Assert.True(C<Button>(form, "BtnUnreg").Enabled);
                Assert.True(RegistryUtility.IsRegisteredGUID(guid, out string stored));
                Assert.Equal(Key, stored);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + guid, false);
            }
        });

        [Fact]
        public void SettingsDialogShowsTheHeldKeyAndOpensTheMatchingForm() => Ui.Run(ui =>
        {
            DBInit.Init();
            var panel = ui.Panel();
            // Sets the panel's key field directly, so the settings dialog has a key to show
            // without any server check.
            panel.m_licenseKey = Key;
            ui.Modal(() => C<Button>(panel, "BtnProfileSettings").PerformClick(), () =>
            {
                var f = panel.profileSettingsForm!;
                Assert.Equal("ABCD-1234-EFGH-****", C<Label>(f, "LblLicenseKey").Text);
                Assert.Equal("ライセンス登録解除", C<LinkLabel>(f, "LnkRegLicense").Text);
                // With a key held, the link opens FrmUnreg. Once it closes, the dialog reads the
                // key again.
                ui.Modal(() => Ui.Call(f, "LnkRegLicense_LinkClicked", f, null), () =>
                {
                    var unreg = Application.OpenForms.OfType<FrmUnreg>().Single();
                    Assert.Equal("ABCD-1234-EFGH-****", C<Label>(unreg, "LblLicenseKey").Text);
                    unreg.Close();
                });
                // The key is read again from the registry, which holds none.
                Assert.Equal("未登録", C<Label>(f, "LblLicenseKey").Text);
                // With no key left, the same link opens FrmReg instead.
                ui.Modal(() => Ui.Call(f, "LnkRegLicense_LinkClicked", f, null), () =>
                    Application.OpenForms.OfType<FrmReg>().Single().Close());
                C<Button>(f, "BtnCancel").PerformClick();
            });
        });

        [Fact]
        public void PanelStartRefusesAStoredKeyAndNeverConnects() => Ui.Run(ui =>
        {
            // This stores a key under the application GUID before the panel is created, so the
            // panel checks it at start.
            RegistryUtility.RegGUID(AppGuid, Key);
            try
            {
                var panel = ui.Panel();
                ui.Until(() => ui.Messages.Count == 1, 20000);
                Assert.StartsWith("ライセンスに問題があります", ui.Messages[0]);
                Assert.Contains("ステータスコード: 403", ui.Messages[0]);
                // After the refusal, the panel clears its held key. settings.db is still created,
                // in the current directory, so a failed check does not stop start-up.
                ui.Until(() => panel.m_licenseKey == string.Empty);
                ui.Until(() => File.Exists("settings.db"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + AppGuid, false);
            }
        });
    }
}
