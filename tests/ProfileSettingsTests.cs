/*
 * These tests drive the profile settings dialog the way a user would. Open clicks the panel's
 * settings button, and the script runs while the modal dialog is up. The helpers click buttons,
 * fill text boxes and pick list items by their visible text. Seed commits data before the panel is
 * built. Saved reads what was actually committed through a new ProfileInfo. The tests check that
 * OK writes the session's changes and refreshes the panel, and that Cancel leaves both the file
 * and the panel's own ProfileInfo as they were.
 */
using elvanix;
using Xunit;
using static Tests.LicenseTests;

namespace Tests
{
    /// <summary>The profile settings dialog, opened from the panel's button and driven through its own buttons.</summary>
    public class ProfileSettingsTests
    {
        /// <summary>
        /// All profiles and their symbols go in with one commit, before the panel exists, so the
        /// panel and its dialog start with them loaded.
        /// </summary>
        static void Seed(params (string name, string prefix, string[] symbols)[] profiles)
        {
            DBInit.Init();
            var info = new ProfileInfo();
            info.StartTransaction();
            foreach (var p in profiles)
            {
                long id = info.ProfileAdd(p.name, p.prefix);
                foreach (string s in p.symbols) info.SymbolAdd(id, s);
            }
            info.EndTransaction(true);
        }

        /// <summary>
        /// panel.profileSettingsForm is read inside the dialog's script, while the dialog is still
        /// open.
        /// </summary>
        static void Open(Ui ui, TradeForm panel, Action<ProfileSettingsForm> script) =>
            ui.Modal(() => C<Button>(panel, "BtnProfileSettings").PerformClick(), () => script(panel.profileSettingsForm!));

        static void Click(Form form, string button) => C<Button>(form, button).PerformClick();

        static void Type(Form form, string box, string text) => C<TextBox>(form, box).Text = text;

        static void Pick(Form form, string list, string item)
        {
            var box = C<ListBox>(form, list);
            // IndexOf gives -1 for text that is not listed, and SelectedIndex -1 clears the
            // selection instead of throwing. A mistyped item therefore shows up only in a later
            // assertion.
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        static string[] Items(Form form, string list) => C<ListBox>(form, list).Items.Cast<object>().Select(o => o.ToString()!).ToArray();

        /// <summary>
        /// Each profile becomes "Name/Prefix:symbols" with the symbols comma-joined in list order,
        /// for example "A/PA:EURUSD,USDJPY".
        /// </summary>
        static string[] Saved()
        {
            var info = new ProfileInfo();
            info.ReadFromDB();
            return info.Profiles.Select(p => $"{p.Name}/{p.Prefix}:" + string.Join(",", info.GetSymbols(p).Select(s => s.Name))).ToArray();
        }

        [Fact]
        public void DialogCreatesRenamesAndDeletesThenCommitsOrRollsBack() => Ui.Run(ui =>
        {
            DBInit.Init();
            var panel = ui.Panel();
            Open(ui, panel, f =>
            {
                Assert.Equal("未登録", C<Label>(f, "LblLicenseKey").Text);
                Assert.Equal("ライセンス登録", C<LinkLabel>(f, "LnkRegLicense").Text);

                // OK stays disabled while a profile edit is open. A name without a prefix is
                // refused with a message, and the edit stays open, so the prefix can still be
                // filled in.
                Click(f, "BtnProfileCreate");
                Assert.False(C<Button>(f, "BtnOk").Enabled);
                Type(f, "TxtProfileName", "A");
                Click(f, "BtnProfileOk");
                ui.Until(() => ui.Messages.Count == 1);
                Assert.Equal("プロファイル名、Prefixに値がないか、他と重複しています。", ui.Messages[0]);
                Type(f, "TxtProfilePrefix", "PA");
                Click(f, "BtnProfileOk");
                Assert.Equal(new[] { "A" }, Items(f, "LstProfile"));

                // The third name repeats EURUSD in the same profile. The dialog refuses it with a
                // message and keeps the edit open, which is why BtnSymbolCancel follows.
                foreach (string name in new[] { "EURUSD", "USDJPY", "EURUSD" })
                {
                    Click(f, "BtnSymbolCreate");
                    Type(f, "TxtSymbolName", name);
                    Click(f, "BtnSymbolOk");
                }
                ui.Until(() => ui.Messages.Count == 2);
                Assert.Equal("通貨ペア名に値がないか、他と重複しています。", ui.Messages[1]);
                Click(f, "BtnSymbolCancel");

                Pick(f, "LstSymbol", "USDJPY");
                // Delete only arms the action, and BtnSymbolOk carries it out. The profile delete
                // below works the same way.
                Click(f, "BtnSymbolDelete");
                Click(f, "BtnSymbolOk");
                Click(f, "BtnProfileCreate");
                Type(f, "TxtProfileName", "B");
                Type(f, "TxtProfilePrefix", "PB");
                Click(f, "BtnProfileOk");
                Click(f, "BtnProfileDelete");
                Click(f, "BtnProfileOk");
                // Profile B was created and deleted in the same session, so only A remains, and OK
                // is enabled again once no edit is pending.
                Assert.Equal(new[] { "A" }, Items(f, "LstProfile"));
                Assert.True(C<Button>(f, "BtnOk").Enabled);
                Click(f, "BtnOk");
            });
            Assert.Equal(new[] { "A/PA:EURUSD" }, Saved());
            // After OK, the panel's profile combo box is rebuilt from the committed data.
            Assert.Equal(new object[] { "A" }, C<ComboBox>(panel, "CmbProfile").Items.Cast<object>());

            Open(ui, panel, f =>
            {
                Pick(f, "LstProfile", "A");
                Click(f, "BtnProfileEdit");
                Type(f, "TxtProfileName", "A2");
                Click(f, "BtnProfileOk");
                Click(f, "BtnSymbolCreate");
                Type(f, "TxtSymbolName", "GBPUSD");
                Click(f, "BtnSymbolOk");
                // Cancel discards both the rename and the new symbol.
                Click(f, "BtnCancel");
            });
            Assert.Equal(new[] { "A/PA:EURUSD" }, Saved());
            // Ui.Get reads the panel's private ProfileInfo. Its lists must also be back to the
            // committed state, not just the file.
            var lists = Ui.Get<ProfileInfo>(panel, "m_profileInfo");
            Assert.Equal(new[] { "A/PA" }, lists.Profiles.Select(p => p.Name + "/" + p.Prefix));
            Assert.Equal(new[] { "EURUSD" }, lists.Symbols.Select(s => s.Name));
        });

        [Fact]
        public void SymbolOfTheSelectedProfileIsEditedWhenNamesRepeat() => Ui.Run(ui =>
        {
            // Both profiles hold the same symbol names. Picking by text in LstSymbol after
            // choosing B must reach B's entries, so only B's symbols change.
            Seed(("A", "PA", new[] { "EURUSD", "USDJPY" }), ("B", "PB", new[] { "EURUSD", "USDJPY" }));
            var panel = ui.Panel();
            Open(ui, panel, f =>
            {
                Pick(f, "LstProfile", "B");
                Pick(f, "LstSymbol", "EURUSD");
                Click(f, "BtnSymbolEdit");
                Type(f, "TxtSymbolName", "GBPUSD");
                Click(f, "BtnSymbolOk");
                Pick(f, "LstSymbol", "USDJPY");
                Click(f, "BtnSymbolDelete");
                Click(f, "BtnSymbolOk");
                Click(f, "BtnOk");
            });
            Assert.Equal(new[] { "A/PA:EURUSD,USDJPY", "B/PB:GBPUSD" }, Saved());
        });

        [Fact]
        public void RenamedEntriesStaySelectedAndEditable() => Ui.Run(ui =>
        {
            Seed(("A", "PA", new[] { "GBPUSD" }));
            var panel = ui.Panel();
            Open(ui, panel, f =>
            {
                Pick(f, "LstProfile", "A");
                Click(f, "BtnProfileEdit");
                Type(f, "TxtProfileName", "A2");
                Click(f, "BtnProfileOk");
                // After a rename, the profile stays selected and its symbol list is still shown.
                Assert.Equal("A2", C<ListBox>(f, "LstProfile").SelectedItem);
                Assert.Equal(new[] { "GBPUSD" }, Items(f, "LstSymbol"));

                Click(f, "BtnSymbolCreate");
                Type(f, "TxtSymbolName", "EURUSD");
                Click(f, "BtnSymbolOk");
                // A new symbol is added at the end of the list.
                Assert.Equal(new[] { "GBPUSD", "EURUSD" }, Items(f, "LstSymbol"));

                // Nothing is picked before this edit, so it applies to the symbol just added,
                // which is left selected.
                Click(f, "BtnSymbolEdit");
                Type(f, "TxtSymbolName", "EURJPY");
                Click(f, "BtnSymbolOk");
                // The renamed symbol stays selected, so a second edit applies to it again and
                // EURJPY becomes AUDJPY.
                Assert.Equal("EURJPY", C<ListBox>(f, "LstSymbol").SelectedItem);
                Click(f, "BtnSymbolEdit");
                Type(f, "TxtSymbolName", "AUDJPY");
                Click(f, "BtnSymbolOk");
                Assert.True(C<Button>(f, "BtnOk").Enabled);
                Click(f, "BtnOk");
            });
            Assert.Equal(new[] { "A2/PA:GBPUSD,AUDJPY" }, Saved());
        });
    }
}
