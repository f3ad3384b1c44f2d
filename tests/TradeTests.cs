/*
 * Drives the trading panel end to end on Ui's shared thread: WithPanel seeds a profile database,
 * starts an Ea under a unique prefix and opens a panel, and each test then clicks controls and
 * waits on the EA's values or the panel's labels. Order requests are synchronised through the
 * RQ_ORDERING value, which Request waits to reach 2 before a test inspects the EA's orders. Prices
 * start at bid 1.10000 and ask 1.10012, and most expected pips and profits below can be traced
 * from those two numbers.
 */
using elvanix;
using MT4EAStub;
using Xunit;
using static Tests.LicenseTests;

namespace Tests
{
    /// <summary>
    /// The panel and its order list against the MT4 EA stand-in in this process, behind the
    /// licence gate: each test sets the panel's key itself once the panel has loaded.
    /// </summary>
    public class TradeTests
    {
        /// <summary>
        /// Incremented atomically on each WithPanel call so that no two panels in one run share a
        /// prefix.
        /// </summary>
        static int s_count;

        /// <summary>Runs the body with a panel connected (or not) to an EA of its own prefix.</summary>
        static void WithPanel(Action<Ui, TradeForm, Ea> body, bool startEa = true, bool canTrade = true,
            double? interCp = null, string key = "behind the gate (test)") => Ui.Run(ui =>
        {
            // The counter keeps prefixes apart within a run and the tick count keeps them apart
            // between runs, e.g. "T3X123456", so one test's profile never reaches another test's
            // EA.
            string prefix = "T" + Interlocked.Increment(ref s_count) + "X" + Environment.TickCount;
            // Runs inside Ui.Run's body, after the working directory has been switched to a fresh
            // temporary folder, so each test starts from its own settings.
            DBInit.Init();
            var info = new ProfileInfo();
            info.StartTransaction();
            // Profile P carries this test's prefix and EURUSD; profile Q gets a prefix no EA is
            // started under, which the first test uses to force a disconnect.
            info.SymbolAdd(info.ProfileAdd("P", prefix), "EURUSD");
            info.ProfileAdd("Q", "Q" + prefix);
            info.EndTransaction(true);

            // Disposed when the body returns, after the panel's test work; the EA is started only
            // when the test asks for it, so a panel can also face a missing EA.
            using var ea = new Ea(prefix, "EURUSD", canTrade, interCp, step: 0);
            if (startEa) ea.Start();
            var panel = ui.Panel();
            // Set after the panel exists; an empty key keeps the panel from connecting, as the
            // first test checks.
            panel.m_licenseKey = key;
            // Index 0 is profile P and its only symbol, which together select this test's EA.
            C<ComboBox>(panel, "CmbProfile").SelectedIndex = 0;
            C<ComboBox>(panel, "CmbSymbol").SelectedIndex = 0;
            body(ui, panel, ea);
        });

        /// <summary>
        /// Searches child controls recursively and throws if no control has the name.
        /// </summary>
        static string Text(Control form, string name) => form.Controls.Find(name, true)[0].Text;

        /// <summary>
        /// Both parts are needed: a bid shows once prices arrive, and the sell button enables only
        /// once trading is allowed.
        /// </summary>
        static void Connected(Ui ui, TradeForm panel) => ui.Until(() => Text(panel, "LblBid") != "" && C<Button>(panel, "BtnSell").Enabled);

        /// <summary>Clicks and waits until the EA has answered the request.</summary>
        static void Request(Ui ui, Ea ea, Action click)
        {
            click();
            // The EA sets the flag to 2 when it has answered; the extra pumping lets the panel
            // take in the result before the test reads it.
            ui.Until(() => ea.GetInt("RQ_ORDERING") == 2);
            ui.Pump(250);
        }

        static void Set(Form form, string box, string text) => C<TextBox>(form, box).Text = text;

        [Fact]
        public void ConnectsOnlyToARunningTradableEaBehindALicenceKey()
        {
            WithPanel((ui, panel, ea) =>
            {
                Connected(ui, panel);
                // Spread is 1.10012 − 1.10000 = 0.00012, which is 1.2 pips at five digits.
                Assert.Equal(("1.10000", "1.10012", "1.2"), (Text(panel, "LblBid"), Text(panel, "LblAsk"), Text(panel, "LblSpread")));
                Assert.Equal(1, ea.GetInt("EA_CONNECTED"));
                // Switching to profile Q, whose prefix no EA serves, must release this EA.
                C<ComboBox>(panel, "CmbProfile").SelectedIndex = 1;
                Assert.Equal(0, ea.GetInt("EA_CONNECTED"));
            });
            WithPanel((ui, panel, ea) => ui.Until(() => Text(panel, "LblStatus") == "MT4のEAが起動していません"), startEa: false);
            WithPanel((ui, panel, ea) => ui.Until(() => Text(panel, "LblStatus") == "通貨ペアは現在取引が停止中です"), canTrade: false);
            WithPanel((ui, panel, ea) =>
            {
                ui.Pump(500);
                Assert.Equal("", Text(panel, "LblBid"));
                Assert.Equal(0, ea.GetInt("EA_CONNECTED"));
            }, key: "");
        }

        [Fact]
        public void AShorterStringReplacesALongerOneWhole()
        {
            string key = "S" + Environment.TickCount + "_TEXT";
            MT4SharedMemory.SetString(key, "EURUSD");
            MT4SharedMemory.SetString(key, "JPY");
            Assert.Equal("JPY", MT4SharedMemory.GetString(key));
        }

        [Fact]
        public void OrdersAtMarketLimitAndStopReachTheEa() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            Set(panel, "TxtLots", "0.10");
            Set(panel, "TxtSL", "20");
            Set(panel, "TxtTP", "30");
            // The EA acts as soon as it sees the request flag, so the fields must be written by then.
            double lotsAtFlag = -1;
            // Spins on a worker thread while the UI thread clicks, capturing OD_LOTS the instant
            // the flag leaves 0.
            var watch = new Thread(() => { while (ea.GetInt("RQ_ORDERING") == 0) { } lotsAtFlag = ea.GetDouble("OD_LOTS"); });
            watch.Start();
            Request(ui, ea, () => C<Button>(panel, "BtnSell").PerformClick());
            watch.Join();
            Assert.Equal(0.10, lotsAtFlag);
            var sell = Assert.Single(ea.Orders);
            // Sell opens at the bid 1.10000, stop 20 pips above at 1.10200, take-profit 30 pips
            // below at 1.09700.
            Assert.Equal((false, 0.10, 1.10000, 1.10200, 1.09700), (sell.Buy, sell.Lots, sell.OpenPrice, sell.StopLoss, sell.TakeProfit));

            C<RadioButton>(panel, "RbnLimit").Checked = true;
            C<RadioButton>(panel, "RbnRate").Checked = true;
            Set(panel, "TxtPrice", "1.09500");
            // Limit buy at the typed rate 1.09500 gets its stop 20 pips below, 1.09300.
            Request(ui, ea, () => C<Button>(panel, "BtnBuy").PerformClick());
            C<RadioButton>(panel, "RbnStop").Checked = true;
            C<RadioButton>(panel, "RbnDiffPips").Checked = true;
            Set(panel, "TxtDiffPips", "15");
            // Stop sell 15 pips from the bid: 1.10000 − 0.00150 = 1.09850, with its stop 20 pips
            // above at 1.10050.
            Request(ui, ea, () => C<Button>(panel, "BtnSell").PerformClick());
            Assert.Equal(new[] { (true, 1.09500, 1.09300), (false, 1.09850, 1.10050) },
                ea.Pending.Select(o => (o.Buy, o.OpenPrice, o.StopLoss)));

            // An empty or lone "." distance sends nothing, so these clicks bypass Request, the
            // flag stays at 2 from the last answer and no pending order is added.
            foreach (string pips in new[] { "", "." })
            {
                Set(panel, "TxtDiffPips", pips);
                C<Button>(panel, "BtnBuy").PerformClick();
            }
            Assert.Equal(2, ea.GetInt("RQ_ORDERING"));
            Assert.Equal(2, ea.Pending.Count);

            // A stop-loss box holding only "." sends no stop.
            C<RadioButton>(panel, "RbnMarket").Checked = true;
            Set(panel, "TxtSL", ".");
            Request(ui, ea, () => C<Button>(panel, "BtnBuy").PerformClick());
            Assert.Equal(0, ea.Orders.Last().StopLoss);
        });

        [Fact]
        public void PositionsShowLotsRatesAndProfitAndCloseBySide() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            Set(panel, "TxtLots", "0.10");
            Request(ui, ea, () => C<Button>(panel, "BtnSell").PerformClick());
            // One 0.10 short at 1.10000 against ask 1.10012 is −1.2 pips, and −0.00012 × 0.10 ×
            // 100000 = −1.2 shows as "-1"; the total stays empty while only one side is open.
            ui.Until(() => Text(panel, "LblShortLots") == "0.10");
            Assert.Equal(("1.10000", "-1.2", "-1", ""), (Text(panel, "LblShortRate"), Text(panel, "LblShortPLPips"), Text(panel, "LblShortPL"), Text(panel, "LblTotalPL")));
            Assert.Equal(Color.Red, C<Label>(panel, "LblShortPL").ForeColor);

            Set(panel, "TxtLots", "0.20");
            Request(ui, ea, () => C<Button>(panel, "BtnBuy").PerformClick());
            Request(ui, ea, () => C<Button>(panel, "BtnBuy").PerformClick());
            ea.Bid = 1.10112;
            // Two 0.20 buys at 1.10012 make 0.40 long; bid 1.10112 gives +10.0 pips and 0.001 ×
            // 0.40 × 100000 = 40.
            ui.Until(() => Text(panel, "LblLongLots") == "0.40" && Text(panel, "LblBid") == "1.10112");
            // The short's −12.4 pips implies the ask moved with the bid to 1.10124, giving −12.4 ×
            // 0.10 × 10 ≈ −12, and the total 40 − 12.4 = 27.6 shows as "28".
            Assert.Equal(("1.10012", "10.0", "40", "-12.4", "-12", "28"),
                (Text(panel, "LblLongRate"), Text(panel, "LblLongPLPips"), Text(panel, "LblLongPL"),
                 Text(panel, "LblShortPLPips"), Text(panel, "LblShortPL"), Text(panel, "LblTotalPL")));
            Assert.Equal(Color.Black, C<Label>(panel, "LblLongPL").ForeColor);

            // Each side's close button removes only that side's orders; the all-close button
            // removes the rest.
            Request(ui, ea, () => C<Button>(panel, "BtnShortClose").PerformClick());
            Assert.All(ea.Orders, o => Assert.True(o.Buy));
            ui.Until(() => Text(panel, "LblShortLots") == "" && Text(panel, "LblTotalPL") == "");
            Set(panel, "TxtLots", "0.10");
            Request(ui, ea, () => C<Button>(panel, "BtnSell").PerformClick());
            Request(ui, ea, () => C<Button>(panel, "BtnLongClose").PerformClick());
            Assert.All(ea.Orders, o => Assert.False(o.Buy));
            Request(ui, ea, () => C<Button>(panel, "BtnAllClose").PerformClick());
            Assert.Empty(ea.Orders);
            ui.Until(() => Text(panel, "LblShortLots") == "" && Text(panel, "LblLongLots") == "");
        });

        [Fact]
        public void InterPairProfitIsConvertedAtTheMidRate() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            // With one lot the profit before conversion is simply pips × 10, here 10 × 10 = 100.
            Set(panel, "TxtLots", "1.00");
            Request(ui, ea, () => C<Button>(panel, "BtnBuy").PerformClick());
            ea.Bid = 1.10112;
            // 1 lot × 0.001 × 100000 = 100, × (150.02 + 150.00) / 2.
            ui.Until(() => Text(panel, "LblLongPL") == "15,001");
        }, interCp: 150.00);

        [Fact]
        public void OrderListClosesTicketsHalvesAndShowsErrors() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            // Buys of 0.40 and 0.01 then a 0.30 sell give the list two buy rows and one sell row.
            foreach (string lots in new[] { "0.40", "0.01", "0.30" })
            {
                Set(panel, "TxtLots", lots);
                Request(ui, ea, () => C<Button>(panel, lots == "0.30" ? "BtnSell" : "BtnBuy").PerformClick());
            }
            ea.Bid = 1.10112;
            ui.Until(() => Text(panel, "LblBid") == "1.10112");
            var list = panel.orderListForm!;
            // The button opens the order list modally, so the script runs from a timer inside its
            // loop.
            ui.Modal(() => C<Button>(panel, "BtnInvClose").PerformClick(), () =>
            {
                var buys = C<DataGridView>(list, "DgvBuyOrders");
                var sells = C<DataGridView>(list, "DgvSellOrders");
                ui.Until(() => buys.Rows.Count == 2 && sells.Rows.Count == 1 && (buys.Rows[0].Cells[6].Value?.ToString() ?? "") != "");
                // The list shows pips with the symbol's digits.
                Assert.Equal(("10.00000", "40"), (buys.Rows[0].Cells[5].Value, buys.Rows[0].Cells[6].Value));
                Assert.Equal(("-12.40000", "-37"), (sells.Rows[0].Cells[5].Value, sells.Rows[0].Cells[6].Value));
                Assert.Equal(Color.Red, sells.Rows[0].Cells[6].Style.ForeColor);

                // Column 7 halves a ticket; row 1 holds the 0.01 buy, which cannot be halved, so
                // only a status message results and no request is sent.
                Ui.Call(list, "DgvOrders_CellClick", buys, new DataGridViewCellEventArgs(7, 1));
                Assert.Equal("最小ロットは半分決済ができません", Text(list, "LblStatus"));
                Request(ui, ea, () => Ui.Call(list, "DgvOrders_CellClick", buys, new DataGridViewCellEventArgs(7, 0)));
                // Halving the 0.40 buy leaves 0.20 in its row; column 8 then closes the 0.01 buy
                // outright.
                ui.Until(() => buys.Rows.Count == 2 && (double)buys.Rows[0].Cells[2].Value == 0.20);
                Request(ui, ea, () => Ui.Call(list, "DgvOrders_CellClick", buys, new DataGridViewCellEventArgs(8, 1)));
                ui.Until(() => buys.Rows.Count == 1);
                // A first click on the inactive list presses the button under the cursor once, and
                // the click itself is discarded.
                var half = C<Button>(list, "BtnSellHalfClosing");
                Cursor.Position = half.PointToScreen(new Point(half.Width / 2, half.Height / 2));
                var activate = new object[] { Message.Create(list.Handle, 0x21, IntPtr.Zero, IntPtr.Zero) };
                // Passing the message through WndProc makes the sell half button act, halving the
                // 0.30 sell to 0.15.
                Request(ui, ea, () => Ui.Call(list, "WndProc", activate));
                Assert.Equal((IntPtr)2, ((Message)activate[0]).Result);
                ui.Until(() => (double)sells.Rows[0].Cells[2].Value == 0.15);

                // With requests from both sides pending, both grids are reloaded.
                buys.Rows[0].Cells[0].Value = 9999;
                Request(ui, ea, () =>
                {
                    Ui.Call(list, "DgvOrders_CellClick", buys, new DataGridViewCellEventArgs(8, 0));
                    C<Button>(list, "BtnSellHalfClosing").PerformClick();
                });
                ui.Until(() => (double)sells.Rows[0].Cells[2].Value == 0.08 && (int)buys.Rows[0].Cells[0].Value != 9999);

                // The EA refuses a ticket it does not hold, and the list reports its error code
                // with that ticket.
                buys.Rows[0].Cells[0].Value = 9999;
                Request(ui, ea, () => Ui.Call(list, "DgvOrders_CellClick", buys, new DataGridViewCellEventArgs(8, 0)));
                ui.Until(() => Text(list, "LblStatus") == "エラー:4108 チケット番号=9999");
                C<Button>(list, "BtnClose").PerformClick();
            });
            Assert.False(list.Visible);
            Assert.True(panel.Visible && panel.Enabled);
            // The 0.40 buy halved once remains at 0.20, and the 0.30 sell halved twice remains at
            // 0.08.
            Assert.Equal(new[] { (true, 0.20), (false, 0.08) }, ea.Orders.Select(o => (o.Buy, o.Lots)));
        });

        [Fact]
        public void AutoLotsAtrClickPriceAndStopInsideTheSpread() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            Set(panel, "TxtRisk", "1");
            Set(panel, "TxtSL", "20");
            C<CheckBox>(panel, "CbxAutoLots").Checked = true;
            ui.Until(() => Text(panel, "TxtLots") == "0.50");

            C<CheckBox>(panel, "CbxAutoLots").Checked = false;
            C<CheckBox>(panel, "CbxSLATR").Checked = true;
            Set(panel, "TxtSLATRRatio", "2");
            C<CheckBox>(panel, "CbxTPATR").Checked = true;
            Set(panel, "TxtTPATRRatio", "");
            // Ratio 2 giving 30.6 means an ATR of 15.3 pips, so ratio 3 must give 45.9 for
            // take-profit.
            ui.Until(() => Text(panel, "TxtSL") == "30.6" && Text(panel, "LblStatus") == "利確用倍率を設定して下さい");
            Set(panel, "TxtTPATRRatio", "3");
            ui.Until(() => Text(panel, "TxtTP") == "45.9");

            C<RadioButton>(panel, "RbnLimit").Checked = true;
            C<RadioButton>(panel, "RbnRate").Checked = true;
            C<CheckBox>(panel, "CbxOverWrite").Checked = true;
            // With the limit rate chosen and overwrite checked, a price clicked on the EA side is
            // copied into the price box.
            ea.Click(1.09876);
            ui.Until(() => Text(panel, "TxtPrice") == "1.09876");

            C<CheckBox>(panel, "CbxSLATR").Checked = false;
            Set(panel, "TxtSL", "1");
            // A 1-pip stop lies inside the 1.2-pip spread, so both order buttons are disabled.
            ui.Until(() => Text(panel, "LblStatus") == "損切PIPSがSPより小さい値です");
            Assert.False(C<Button>(panel, "BtnSell").Enabled);
            Assert.False(C<Button>(panel, "BtnBuy").Enabled);
        });

        [Fact]
        public void TextBoxesTakeOnlyNumbersOfTheirSize() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            // Calls the handler directly and reports whether it swallowed the key.
            bool Refused(string handler, string box, string text, char key)
            {
                var target = C<TextBox>(panel, box);
                target.Text = text;
                var e = new KeyPressEventArgs(key);
                Ui.Call(panel, handler, target, e);
                return e.Handled;
            }
            Assert.True(Refused("TxtPrice_KeyPress", "TxtPrice", "", 'a'));
            // Price takes five decimals: a fifth digit is allowed, a sixth refused.
            Assert.False(Refused("TxtPrice_KeyPress", "TxtPrice", "1.1234", '5'));
            Assert.True(Refused("TxtPrice_KeyPress", "TxtPrice", "1.12345", '6'));
            // Lots take two decimals, one dot and three integer digits, and backspace always
            // passes.
            Assert.False(Refused("TxtLots_KeyPress", "TxtLots", "1.2", '3'));
            Assert.True(Refused("TxtLots_KeyPress", "TxtLots", "1.23", '4'));
            Assert.True(Refused("TxtLots_KeyPress", "TxtLots", "1.2", '.'));
            Assert.True(Refused("TxtLots_KeyPress", "TxtLots", "123", '4'));
            Assert.False(Refused("TxtLots_KeyPress", "TxtLots", "123", '.'));
            Assert.False(Refused("TxtLots_KeyPress", "TxtLots", "1.23", '\b'));
            Assert.True(Refused("TxtRisk_KeyPress", "TxtRisk", "12", '3'));
            // Pips boxes allow the spread's integer digits plus two: 1.2 pips gives three.
            Assert.False(Refused("PipsText_KeyPress", "TxtSL", "12", '3'));
            Assert.True(Refused("PipsText_KeyPress", "TxtSL", "123", '4'));
            Assert.True(Refused("PipsText_KeyPress", "TxtSL", "12.3", '4'));
        });

        [Fact]
        public void ClosingTellsTheEaAndRestoresTheFormValuesAtTheNextStart() => WithPanel((ui, panel, ea) =>
        {
            Connected(ui, panel);
            Set(panel, "TxtSL", "25");
            Set(panel, "TxtLots", "0.30");
            Set(panel, "TxtRisk", "2");
            C<RadioButton>(panel, "RbnStop").Checked = true;
            C<RadioButton>(panel, "RbnDiffPips").Checked = true;
            Set(panel, "TxtDiffPips", "12.5");
            C<CheckBox>(panel, "CbxTPATR").Checked = true;
            Set(panel, "TxtTPATRRatio", "1.5");
            ui.Pump(200);
            panel.Close();
            // Closing the panel must drop the EA's connection flag back to 0.
            Assert.Equal(0, ea.GetInt("EA_CONNECTED"));

            var next = ui.Panel();
            // Take-profit was never typed: ratio 1.5 × ATR 15.3 = 22.95, stored as "23.0".
            Assert.Equal(("25.0", "0.30", "23.0", "2.0", "12.5", "1.5"), (Text(next, "TxtSL"), Text(next, "TxtLots"), Text(next, "TxtTP"),
                Text(next, "TxtRisk"), Text(next, "TxtDiffPips"), Text(next, "TxtTPATRRatio")));
            Assert.True(C<RadioButton>(next, "RbnStop").Checked && C<RadioButton>(next, "RbnDiffPips").Checked);
            Assert.True(C<CheckBox>(next, "CbxTPATR").Checked && !C<CheckBox>(next, "CbxSLATR").Checked);

            // A box holding only "." is stored as empty and the other values are still saved.
            Set(next, "TxtSL", ".");
            Set(next, "TxtLots", "0.50");
            next.Close();
            // A third panel reads what the second saved, since all three share this test's working
            // directory.
            var third = ui.Panel();
            Assert.Equal(("", "0.50"), (Text(third, "TxtSL"), Text(third, "TxtLots")));
        });
    }
}
