/*
 * Shows the open buy and sell orders read from shared memory in two grids, lets the user close one
 * order fully or by half, or half-close a whole side, and keeps each row's profit current. Every
 * key is built from the prefix given to SetMMFInfo, so that call must come before the form is
 * shown. Shown loads both grids and starts a 100 ms timer. Each tick asks the trade form whether a
 * request is still being processed, reloads the grids whose side sent one once it is idle, and
 * recomputes pips and profit from the live ask and bid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Timer = System.Windows.Forms.Timer;

namespace elvanix
{
    public partial class OrderListForm : Form
    {
        /// <summary>
        /// Milliseconds between ticks; ProcTimer restarts the timer only after its work, so each
        /// gap counts from the end of a tick.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// Prepended to every shared-memory key read or written here.
        /// </summary>
        private string mmf_pre;
        /// <summary>
        /// When true, profit amounts are multiplied by the midpoint from CalcInterCPAvg.
        /// </summary>
        private bool m_intercp;
        /// <summary>
        /// Decimal places of the pips column.
        /// </summary>
        private int m_digits;
        /// <summary>
        /// Multiplies a price difference into pips.
        /// </summary>
        private double m_pips_coeff;
        /// <summary>
        /// A half-close is refused when a row's lots equal this value exactly.
        /// </summary>
        private double m_min_lots;
        /// <summary>
        /// Multiplies price difference times lots into a profit amount.
        /// </summary>
        private double m_lot_size;
        private int m_lots_digits;

        private readonly TradeForm m_tradeForm;
        private readonly Timer timer;

        /// <summary>
        /// Set once a close request is sent; grid clicks are ignored until ProcTimer sees the trade
        /// form idle.
        /// </summary>
        private bool m_requesting;
        /// <summary>
        /// Mark which grid must be reloaded when the pending request finishes.
        /// </summary>
        private bool m_buy_req;
        private bool m_sell_req;

        /// <summary>
        /// The first click on this inactive window both activates it and reaches a button or grid
        /// button cell under the cursor, so the user need not click twice. That click is then
        /// discarded, so the button's action does not run a second time.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                // Plain activation is set before the base handler runs; it is changed below when
                // the click is consumed here.
                m.Result = (IntPtr)MA_ACTIVATE;
                base.WndProc(ref m);
                // The cursor is converted to form coordinates to find the control under it.
                var pos = PointToClient(Cursor.Position);
                var child = GetChildAtPoint(pos);
                if (child is Button btn)
                {
                    btn.PerformClick();
                    m.Result = (IntPtr)MA_ACTIVATEANDEAT;
                }
                else if (child is DataGridView dgv)
                {
                    var dgv_pos = dgv.PointToClient(Cursor.Position);
                    var hitTest = dgv.HitTest(dgv_pos.X, dgv_pos.Y);
                    // Only a hit on a button cell is handled here; a header or text cell lets the
                    // click pass through normally.
                    if (hitTest.Type == DataGridViewHitTestType.Cell &&
                        dgv.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex] is DataGridViewButtonCell)
                    {
                        // Takes the same path as a real CellClick, including the pending-request
                        // check.
                        DgvOrders_CellClick(dgv, new DataGridViewCellEventArgs(hitTest.ColumnIndex, hitTest.RowIndex));
                        m.Result = (IntPtr)MA_ACTIVATEANDEAT;
                    }
                }
                // Returns so the base handler does not get the message a second time.
                return;
            }
            base.WndProc(ref m);
        }

        public OrderListForm(TradeForm mainForm)
        {
            InitializeComponent();
            mmf_pre = "";
            m_intercp = false;
            m_digits = 0;
            m_pips_coeff = 0;
            m_min_lots = 0;
            m_lot_size = 0;
            m_lots_digits = 0;
            m_tradeForm = mainForm;
            m_requesting = false;
            m_buy_req = false;
            m_sell_req = false;
            // Created stopped; OrderListForm_Shown starts it.
            timer = new Timer() { Interval = TIMER_INTERVAL };
            timer.Tick += ProcTimer;
        }

        public void SetMMFInfo(string prefix, bool intecp, int digits, double pips_coeff, double lot_size, int lots_digits, double min_lots)
        {
            mmf_pre = prefix;
            m_intercp = intecp;
            m_digits = digits;
            m_pips_coeff = pips_coeff;
            m_lot_size = lot_size;
            m_lots_digits = lots_digits;
            m_min_lots = min_lots;
        }

        private void OrderListForm_Shown(object sender, System.EventArgs e)
        {
            // Writes 0 to the shared RQ_ORDERING key before the first load.
            MT4SharedMemory.SetInt($"{mmf_pre}RQ_ORDERING", 0);
            DispOrders(DgvBuyOrders, true);
            DispOrders(DgvSellOrders, false);
            timer.Start();
        }

        private void DispOrders(DataGridView dgv, bool buy)
        {
            dgv.Rows.Clear();

            // Keys follow the prefix as IO_BUY_ or IO_SELL_ plus a four-digit index, e.g.
            // IO_BUY_0003_TICKETNO for index 3.
            var prefix = mmf_pre + $"IO_{(buy ? "BUY" : "SELL")}_";
            var cnt = MT4SharedMemory.GetInt($"{prefix}COUNT");
            for (int i = 0; i < cnt; i++)
            {
                var prefix2 = prefix + $"{i:D4}_";
                int ticketno = MT4SharedMemory.GetInt($"{prefix2}TICKETNO");
                // A negative ticket number ends the list early even if COUNT is larger.
                if (ticketno < 0) break;
                double opnprice = MT4SharedMemory.GetDouble($"{prefix2}OPENPRICE");
                double lots = MT4SharedMemory.GetDouble($"{prefix2}LOTS");
                double slrate = MT4SharedMemory.GetDouble($"{prefix2}STOPLOSS");
                double tprate = MT4SharedMemory.GetDouble($"{prefix2}TAKEPROFIT");

                // Only the first five cells are filled; pips and profit come from DispProfitSub
                // and the button cells show their column text.
                dgv.Rows.Add(new object[] { ticketno, opnprice, lots, slrate, tprate });
            }
        }

        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            timer.Stop();
            // Close, not Hide: a modal form is only hidden by it, and Mono re-enables the panel
            // only when its modal loop ends this way.
            Close();
            // Brings the trade form back after this form closes.
            m_tradeForm.Show();
        }

        private void DgvOrders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // The side comes from the grid's name: DgvBuyOrders contains "Buy", DgvSellOrders does
            // not, so renaming a grid changes its side.
            bool buy = dgv.Name.Contains("Buy");
            // Captured before handling, to tell whether this click is the one that started a
            // request.
            bool requesting = m_requesting;
            DgvCellCick(dgv, e, buy);
            // The flags are set only when this click sent a request.
            if (requesting || !m_requesting) return;
            if (buy)
            {
                m_buy_req = true;
            }
            else
            {
                m_sell_req = true;
            }
            m_requesting = true;
        }

        private void DgvCellCick(DataGridView dgv, DataGridViewCellEventArgs e, bool buy)
        {
            // Clicks while a request is pending are dropped without clearing the status line.
            if (m_requesting)
            {
                return;
            }
            LblStatus.Text = string.Empty;
            // A negative row index means the header was clicked.
            if (e.RowIndex < 0)
            {
                return;
            }
            int r = e.RowIndex;
            int clkbtnno = 0;
            // Column 7 is the half-close button and column 8 the full close, in the order the
            // grid's columns are added.
            if (e.ColumnIndex == dgv.Columns[7].Index)
            {
                clkbtnno = 1;
            }
            else if (e.ColumnIndex == dgv.Columns[8].Index)
            {
                clkbtnno = 2;
            }
            if (clkbtnno == 0)
            {
                return;
            }
            var value = dgv.Rows[r].Cells[0].Value; //チケット番号取得
            // A missing or non-integer ticket cell sends nothing.
            if (value != null && int.TryParse(value.ToString(), out int ticketno))
            {
                if (clkbtnno == 1)  //半分
                {
                    value = dgv.Rows[r].Cells[2].Value; //ロット取得
                    if (value != null && double.TryParse(value.ToString(), out double lots))
                    {
                        // Compared exactly with the parsed cell; e.g. with a minimum of 0.01, a
                        // row showing 0.01 gets the message and nothing is sent.
                        if (lots == m_min_lots)
                        {
                            LblStatus.Text = "最小ロットは半分決済ができません";
                            return;
                        }
                        // Flags are set only after the trade form is asked, so a refused or
                        // unparsable row leaves the form idle.
                        m_tradeForm.CloseTheOrderHalf(ticketno);
                        if (buy)
                        {
                            m_buy_req = true;
                        }
                        else
                        {
                            m_sell_req = true;
                        }
                        m_requesting = true;
                    }
                }
                else  //全額
                {
                    m_tradeForm.CloseTheOrder(ticketno);
                    if (buy)
                    {
                        m_buy_req = true;
                    }
                    else
                    {
                        m_sell_req = true;
                    }
                    m_requesting = true;
                }
            }
        }

        private void BtnHalfClosing_Click(object sender, System.EventArgs e)
        {
            LblStatus.Text = "";
            // Both side buttons share this handler; the button name decides the side, as with the
            // grids.
            var buy = ((Button)sender).Name.Contains("Buy");    //買い側かどうか
            m_tradeForm.CloseHalf(buy);
            m_requesting = true;
            if (buy)
            {
                m_buy_req = true;
            }
            else
            {
                m_sell_req = true;
            }
        }

        private void ProcTimer(object sender, System.EventArgs e)
        {
            // Stopped during the work so the next interval counts from its end.
            timer.Stop();
            // The trade form writes its status into LblStatus and reports whether a request is
            // still being processed.
            var processing = m_tradeForm.GeSMStatus(LblStatus);
            if (m_requesting)
            {
                if (!processing)
                {
                    // Each side with a request is reloaded.
                    if (m_buy_req)
                    {
                        DispOrders(DgvBuyOrders, true);
                        m_buy_req = false;
                    }
                    if (m_sell_req)
                    {
                        DispOrders(DgvSellOrders, false);
                        m_sell_req = false;
                    }
                    // processing is false here, so this clears the pending state and grid clicks
                    // work again.
                    m_requesting = processing;
                }
            }
            // Profit is recomputed on every tick, pending request or not.
            DispProfit();
            timer.Start();
        }

        //--- 損益表示
        private void DispProfit()
        {
            // Buy rows are valued at the bid and sell rows at the ask.
            var ask = MT4SharedMemory.GetDouble($"{mmf_pre}RT_ASK");
            var bid = MT4SharedMemory.GetDouble($"{mmf_pre}RT_BID");
            double icp_avg = 0;
            if (m_intercp)
            {
                icp_avg = CalcInterCPAvg();
            }
            DispProfitSub(DgvBuyOrders, bid, icp_avg, true);
            DispProfitSub(DgvSellOrders, ask, icp_avg, false);
        }

        private void DispProfitSub(DataGridView dgv, double price, double intercp_avg, bool buy)
        {
            // Builds a numeric format from m_digits, e.g. 1 gives "{0:N1}".
            var digits_fmt = $"{{0:N{m_digits.ToString()}}}";
            var profit_fmt = "{0:#,0}";
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                var value = dgv.Rows[i].Cells[1].Value; //オープン価格
                if (value != null && double.TryParse(value.ToString(), out double opnprice))
                {
                    value = dgv.Rows[i].Cells[2].Value; //ロット
                    if (value != null && double.TryParse(value.ToString(), out double lots))
                    {
                        double pf, pf2;
                        //PIPS差分
                        if (buy)
                        {
                            // e.g. a buy opened at 150.00 with bid 150.25 and coefficient 100
                            // gives 25 pips; with 0.1 lots and lot size 100000 the amount is 2500.
                            pf = (price - opnprice) * m_pips_coeff;
                            pf2 = (price - opnprice) * lots * m_lot_size;
                        }
                        else
                        {
                            // Reversed for sell, so a falling price is a gain.
                            pf = (opnprice - price) * m_pips_coeff;
                            pf2 = (opnprice - price) * lots * m_lot_size;
                        }
                        if (m_intercp)
                        {
                            // e.g. the 2500 above with a midpoint of 0.0065 becomes 16.25.
                            pf2 *= intercp_avg;
                        }
                        // A zero value shows as an empty cell rather than 0.
                        dgv.Rows[i].Cells[5].Value = (pf != 0) ? string.Format(digits_fmt, pf) : ""; //損益PIPS
                        // Negative values are painted red, others black.
                        dgv.Rows[i].Cells[5].Style.ForeColor = (pf < 0) ? Color.Red : Color.Black;
                        // Amounts are rounded to whole units with thousands separators, e.g.
                        // 12345.6 shows as "12,346".
                        dgv.Rows[i].Cells[6].Value = (pf2 != 0) ? string.Format(profit_fmt, pf2) : ""; //損益
                        dgv.Rows[i].Cells[6].Style.ForeColor = (pf2 < 0) ? Color.Red : Color.Black;
                    }
                }
            }
        }

        //--- 相互CVレートの中間値
        private double CalcInterCPAvg()
        {
            var icp_ask = MT4SharedMemory.GetDouble($"{mmf_pre}RT_ICP_ASK");
            var icp_bid = MT4SharedMemory.GetDouble($"{mmf_pre}RT_ICP_BID");
            // e.g. ask 1.2 and bid 1.0 give 1.1.
            return (icp_ask + icp_bid) / 2.0;
        }
    }
}
