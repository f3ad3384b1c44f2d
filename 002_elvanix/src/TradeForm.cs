/*
 * Runs an always-on-top trading panel that exchanges every order, close and quote with an expert
 * advisor through named values in MT4SharedMemory, each key built from a prefix made of the chosen
 * profile and symbol. On load it checks the stored license key, reads profiles, symbols and the
 * last-used inputs from the database, and starts a 100 ms timer. Each tick reconnects when the
 * prefix is lost, reads the request flag, and refreshes rates, positions, P/L and any
 * auto-computed stop, target and lots. A request is written as its fields followed by setting
 * RQ_ORDERING to 1. Trade buttons stay disabled while the flag reads 1, and a value of 2 is shown
 * as a result with an error code and failed tickets.
 */
using solsavik_license;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace elvanix
{
	public partial class TradeForm : Form
	{
		#region 定数

		/// <summary>
		/// Order kinds whose ordinal (0 to 5) is written as OD_TYPE by Trade, so the order of the
		/// members is part of the shared-memory protocol.
		/// </summary>
		enum TRADE_OPE
		{
			OP_BUY,			// Buy 
			OP_SELL,		// Sell 
			OP_BUYLIMIT,	// Buy limit 
			OP_SELLLIMIT,	// Sell limit
			OP_BUYSTOP,		// Buy stop
			OP_SELLSTOP		// Sell stop
		};

		/// <summary>
		/// Close kinds whose ordinal is written as CL_TYPE; CloseTheOrder, CloseTheOrderHalf and
		/// CloseHalf write the literals 3, 4, 5 and 6, which must keep matching these positions.
		/// </summary>
		enum CLS_TYPE
		{
			CL_BUY,			// Long全決済
			CL_SELL,		// Short全決済 
			CL_ALL,			// 両建部分決済
			CL_INDI,		// Independent全決済 
			CL_INDIHALF,	// Independent半決済 
			CL_BUYHALF,		// Long半決済
			CL_SELLHALF		// Short半決済
		};

		/// <summary>
		/// Timer period in milliseconds for ProcTimer, so the panel polls shared memory about ten
		/// times a second.
		/// </summary>
		private const int INTERVAL = 100;

		#endregion


		#region ライセンスページへのリンク

		/// <summary>
		/// Returns the key stored under the registry GUID, or an empty string when none is
		/// registered; an empty key later stops SetSymbolInfo from connecting.
		/// </summary>
		internal static string GetRegisteredLicenseKey()
		{
			if (RegistryUtility.IsRegisteredGUID("{32E938FF-0E44-4121-A1CB-E3AE8805D4A7}", out string guid) == false)
				return string.Empty;
			return guid;
		}

		#endregion


		#region 変数

		/// <summary>
		/// Drives ProcTimer; created at the end of TradeForm_Load and stopped and disposed in
		/// TradeForm_FormClosing.
		/// </summary>
		private System.Windows.Forms.Timer m_timer;
		internal ProfileSettingsForm? profileSettingsForm;
		private ProfileInfo? m_profileInfo;
		private Profile? m_profile;
		private Symbol? m_symbol;
		private LastFormValue? m_last_form_value;
		/// <summary>
		/// Key prefix for every shared-memory name, "&lt;profile prefix&gt;_&lt;symbol name&gt;_".
		/// It is null whenever no live connection exists, and ProcTimer uses null to trigger a new
		/// SetSymbolInfo handshake.
		/// </summary>
		private string? mmf_pre = null;
		/// <summary>
		/// Set only by SetSymbolInfo, true when CP_CAN_TRADES reads 1; while false, ProcTimer
		/// retries the handshake every tick.
		/// </summary>
		private bool can_trade;
		/// <summary>
		/// Reentrancy guard for ProcTimer, so a tick that runs long (for example while a message
		/// box pumps messages) is not overlapped by the next one.
		/// </summary>
		private bool timer_processing;
		/// <summary>
		/// Symbol parameters read in SetSymbolInfo and reset to null by InitSymbol; several
		/// handlers return early while any of them is null.
		/// </summary>
		private int? m_digits = null;
		private double? m_min_lots = null;
		private double? m_lot_size = null;
		private int? m_lots_digits = null;
		private double? m_pips_coeff = null;
		/// <summary>
		/// True when CP_INTERCP reads 1; lots and P/L are then scaled by the mid rate from
		/// CalcInterCPAvg.
		/// </summary>
		private bool m_intercp;
		internal OrderListForm? orderListForm;
		/// <summary>
		/// Filled in TradeForm_Load from the registry and cleared by CheckLicense when the server
		/// rejects it.
		/// </summary>
		internal string m_licenseKey = null!;
		#endregion


		#region 右クリックを使えるようにする

		private const int WM_MOUSEACTIVATE = 0x0021;//MouseActivateメッセージ
		private const int MA_ACTIVATE = 1;//アクティブにして、マウスメッセージが破棄されない

		//ウインドウプロシージャWndProcのオーバーライド
		protected override void WndProc(ref Message m)
		{			
			// WM_MOUSEACTIVATE arrives when the window is clicked while inactive. Answering
			// MA_ACTIVATE activates the form without discarding the click, and a Button directly
			// under the cursor is clicked right away, so one click works on the panel even while
			// another window has focus.
			if (m.Msg == TradeForm.WM_MOUSEACTIVATE)
			{
				m.Result = (IntPtr)TradeForm.MA_ACTIVATE;
				base.WndProc(ref m);
				//クリックした位置のコントロールを取得する
				Point pt = this.PointToClient(Control.MousePosition);
				// GetChildAtPoint searches only direct children of the form; controls inside
				// GbxTrade or GbxLSOpt are not found here.
				Control? con = this.GetChildAtPoint(pt);
				if (con is Button bt)
				{
					//Buttonやったらクリックする
					bt.PerformClick();
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		#endregion


		#region メソッド

		public TradeForm()
		{
			InitializeComponent();
        }
        //注文順序クローズの場合
        public void CloseTheOrder(int ticketNo)
        {
            // Requests a close of one ticket: type CLOSE, close kind CL_INDI (3) and the ticket
            // number, with the flag set last so the peer never sees a half-written request.
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_TYPE", 1);     //1:CLOSE 
            MT4SharedMemory.SetInt(this.mmf_pre + "CL_TYPE", 3);     //CL_INDI:3 
            MT4SharedMemory.SetInt(this.mmf_pre + "CL_TICKETNO", ticketNo);
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 1);         //要求フラグ
        }
        //指定した注文を半決済(small)
        public void CloseTheOrderHalf(int ticketNo)
        {
            // Same as CloseTheOrder, but with close kind CL_INDIHALF (4) for a half close of the
            // given ticket.
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_TYPE", 1);     //1:CLOSE
            MT4SharedMemory.SetInt(this.mmf_pre + "CL_TYPE", 4); //CL_INDIHALF:4 
            MT4SharedMemory.SetInt(this.mmf_pre + "CL_TICKETNO", ticketNo);
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 1);         //要求フラグ
        }
        //半決済
        public void CloseHalf(bool buy)
        {            
            // Half-closes one side without a ticket: true sends CL_BUYHALF (5), false sends
            // CL_SELLHALF (6).
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_TYPE", 1);        //1:CLOSE
            MT4SharedMemory.SetInt(this.mmf_pre + "CL_TYPE", buy ? 5 : 6);      //半決済
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 1);     //要求フラグ
        }

        /// <summary>
        /// Reads the request flag and shows its state in lbl: 0 clears it, 1 shows a pending
        /// message and returns true, and 2 shows the result. The return value is true only while a
        /// request is pending, and ProcTimer keeps the buttons disabled in that case.
        /// </summary>
        public bool GeSMStatus(Label lbl)
        {
            int resConfOrder = 0;

            try
            {
                resConfOrder = MT4SharedMemory.GetInt(this.mmf_pre + "RQ_ORDERING");
            }
            catch
            {
                // When the flag can't be read it is reset to 0, and because resConfOrder is still
                // 0 the label is cleared and false is returned.
                MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 0);
            }

            if (resConfOrder == 0)
                lbl.Text = "";
            if (resConfOrder == 1)
            {
                lbl.Text = "MT4に要求中";
                return true;
            }
            if (resConfOrder == 2)
            {
                string buf = "";
                try
                {
                    int errorCode = MT4SharedMemory.GetInt(this.mmf_pre + "RQ_ERRORCD");
                    if (errorCode != 0)
                    {
                        int errorTicketNoCount = MT4SharedMemory.GetInt(this.mmf_pre + "RQ_ERR_TICKETNO_COUNT");
                        buf = $"エラー:{errorCode}";
                        if (errorTicketNoCount > 0)
                        {
                            buf += " チケット番号=";
                            for (int i = 0; i < errorTicketNoCount; i++)
                            {
                                // Failed tickets are read from keys numbered with four digits, so
                                // index 3 reads "RQ_ERR_TICKETNO_0003". With tickets 101 and 205
                                // the text becomes "エラー:<code> チケット番号=101,205" once the trailing
                                // comma is trimmed.
                                int ticketNo = MT4SharedMemory.GetInt(this.mmf_pre + "RQ_ERR_TICKETNO_" + i.ToString("D4"));
                                buf += ticketNo.ToString() + ",";
                            }
                            buf = buf.TrimEnd(',');
                        }
                    }
                }
                catch
                {
                    // Any read failure while building the result replaces the partial text with a
                    // single error message.
                    buf = "MT4側の処理に異常があります";
                }
                lbl.Text = buf;
                return false;
            }
            return false;
        }

        #endregion


        #region イベント

        /// <summary>
        /// Order matters: the license is checked before anything can connect, the DB is initialised
        /// before profiles and last values are read, and SetCmbProfile can already fire the profile
        /// and symbol selection handlers. The timer starts last, so ProcTimer never runs before the
        /// fields it needs exist.
        /// </summary>
        private async void TradeForm_Load(object sender, EventArgs e)
		{
			// for License 
			m_licenseKey = GetRegisteredLicenseKey();

			// ライセンスキーの確認
			await CheckLicense();   

            // for SQLite
			DBInit.Init();

			m_profileInfo = new ProfileInfo();
			m_profileInfo.ReadFromDB();

			SetCmbProfile();

			m_last_form_value = new LastFormValue();
			m_last_form_value.ReadFromDB();

			SetLastValueToForm();

			ControlTradeOption();

			this.profileSettingsForm = new ProfileSettingsForm(this, m_profileInfo);
			this.orderListForm = new OrderListForm(this);
            this.timer_processing = false;

            m_timer = new System.Windows.Forms.Timer();
            m_timer.Tick += new System.EventHandler(ProcTimer);
            m_timer.Interval = TradeForm.INTERVAL;
            m_timer.Start();
        }

        /// <summary>
        /// Stops polling first, then writes EA_CONNECTED 0 for the current prefix and stores the
        /// current inputs for the next start.
        /// </summary>
        private void TradeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
            }

            this.CancelSelectionSymbol();
            SaveFormControlsValue();
        }

        #region プロファイル

        private void BtnProfileSettings_Click(object sender, EventArgs e)
		{
			if (this.profileSettingsForm != null)
			{
				// The panel hides while the settings dialog is modal and comes back afterwards.
				// The profile list is rebuilt only when the dialog returns OK.
				Hide();
				if (this.profileSettingsForm.ShowDialog(this) == DialogResult.OK)
				{
					SetCmbProfile();
				}
				Show();
			}
		}

		private void CmbProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting a profile drops the current profile and symbol connection before anything
			// else, so a profile name that matches no entry leaves the panel disconnected.
			m_profile = null;

			// The previous symbol's plug-in is told the panel has left before InitSymbol nulls mmf_pre.
			this.CancelSelectionSymbol();
			this.InitSymbol();

			if (m_profileInfo != null)
			{
				if (CmbProfile.SelectedIndex != -1)
				{
					object? prof_item = CmbProfile.Items[CmbProfile.SelectedIndex];

					// The match is by display name; if several profiles share the name, the last
					// one wins.
					foreach (Profile profile in m_profileInfo.Profiles)
					{
						if (prof_item != null && profile.Name == prof_item.ToString())
						{
							m_profile = profile;
						}
					}
					if (m_profile != null)
					{
						// Refills the symbols of this profile. Setting SelectedIndex for a symbol
						// flagged Selected raises CmbSymbol_SelectedIndexChanged at once, which
						// connects to that symbol.
						CmbSymbol.Items.Clear();
						foreach (Symbol symbol in m_profileInfo.Symbols)
						{
							if (symbol.Profile == m_profile.Id)
							{
								CmbSymbol.Items.Add(symbol.Name);
								if (symbol.Selected > 0)
								{
									CmbSymbol.SelectedIndex = CmbSymbol.Items.Count - 1;
								}
							}
						}
					}
				}
			}
		}

		#endregion


		#region 通貨ペア

		private void CmbSymbol_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any symbol change first disconnects the previous prefix and clears the labels and
			// symbol parameters, so a failed lookup below leaves nothing stale.
			this.CancelSelectionSymbol();
			this.InitSymbol();

			if (m_profileInfo != null && m_profile != null)
			{
				if (CmbSymbol.SelectedIndex != -1)
				{
					object? sym_item = CmbSymbol.Items[CmbSymbol.SelectedIndex];

					foreach (Symbol symbol in m_profileInfo.Symbols)
					{
						if (symbol.Profile == m_profile.Id)
						{
							if (sym_item != null && symbol.Name == sym_item.ToString())
							{
								m_symbol = symbol;
							}
						}
					}
					if (m_symbol != null)
					{
						// Records the choice as selected in the profile info and then attempts the
						// shared-memory handshake right away instead of waiting for the timer.
						m_profileInfo.SelectSymbol(m_symbol);
						SetSymbolInfo();
					}
				}
			}
		}

		#endregion


		#region オーダー

		private void RbnMarket_CheckedChanged(object sender, EventArgs e)
		{
			ControlTradeOption();
		}

		private void RbnLimit_CheckedChanged(object sender, EventArgs e)
		{
			ControlTradeOption();
		}

		private void RbnStop_CheckedChanged(object sender, EventArgs e)
		{
			ControlTradeOption();
		}

		private void RbnRate_CheckedChanged(object sender, EventArgs e)
		{
			ControlTradeOption();
		}

		private void RbnDiffPips_CheckedChanged(object sender, EventArgs e)
		{
			ControlTradeOption();
		}

		/// <summary>
		/// The integer-digit limit follows the integer part of the spread plus 2. A spread of "1.2"
		/// converts to 1 and gives 3 digits; "12.5" converts to 12 (Convert rounds half to even)
		/// and gives 4; an empty spread gives 5. One decimal place is allowed.
		/// </summary>
		private void PipsText_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox txtBox = (TextBox)sender;
			int idg = 5;
			if (LblSpread.Text != string.Empty)
			{
				idg = System.Convert.ToInt32(double.Parse(LblSpread.Text)).ToString().Length + 2;
			}
			ControlNumTextBox(txtBox, e, idg, 1);
		}

		private void TxtLots_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Lots accept up to 3 integer digits and 2 decimals.
			ControlNumTextBox(this.TxtLots, e, 3, 2);
		}

		private void TxtRisk_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Risk percent accepts up to 2 integer digits and 1 decimal, for example 99.9.
			ControlNumTextBox(this.TxtRisk, e, 2, 1);
		}

		private void TxtATRRatio_KeyPress(object sender, KeyPressEventArgs e)
		{
			ControlNumTextBox((TextBox)sender, e, 2, 1);
		}

		private void TxtPrice_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Until a symbol is connected the price digits are unknown, so no filtering is applied
			// and every key passes.
			if (m_digits == null)
				return;
			ControlNumTextBox(TxtPrice, e, 5, (int)m_digits);
		}

        private void BtnRisk_Click(object sender, EventArgs e)
        {
            CalcLots();
        }

        private void BtnSell_Click(object sender, EventArgs e)
		{
			TRADE_OPE ope = TRADE_OPE.OP_SELL;
			if (RbnLimit.Checked)
			{
				ope = TRADE_OPE.OP_SELLLIMIT;
			}
			else if (RbnStop.Checked)
			{
				ope = TRADE_OPE.OP_SELLSTOP;
			}

			// A lots box that is empty or holds only "." would not parse in Trade, so the click is
			// ignored.
			if (TxtLots.Text == string.Empty || TxtLots.Text == ".")
				return;

			// Only limit and stop orders need a price or pips offset, so market orders skip that
			// check.
			if (ope != TRADE_OPE.OP_SELL)
			{
				if (!CheckLimitOrStop())
					return;
			}

			Trade(ope);
		}

		private void BtnBuy_Click(object sender, EventArgs e)
		{
			TRADE_OPE ope = TRADE_OPE.OP_BUY;
			if (RbnLimit.Checked)
			{
				ope = TRADE_OPE.OP_BUYLIMIT;
			}
			else if (RbnStop.Checked)
			{
				ope = TRADE_OPE.OP_BUYSTOP;
			}

			if (TxtLots.Text == string.Empty || TxtLots.Text == ".")
				return;

			if (ope != TRADE_OPE.OP_BUY)
			{
				if (!CheckLimitOrStop())
					return;
			}

			Trade(ope);
		}

		#endregion


		#region ポジション

		private void BtnShortClose_Click(object sender, EventArgs e)
		{
			ClosePosition(CLS_TYPE.CL_SELL);
		}

		private void BtnLongClose_Click(object sender, EventArgs e)
		{
			ClosePosition(CLS_TYPE.CL_BUY);
		}

		private void BtnAllClose_Click(object sender, EventArgs e)
		{
			ClosePosition(CLS_TYPE.CL_ALL);
		}

		private void BtnInvClose_Click(object sender, EventArgs e)
		{
			// The order list needs every connected-symbol parameter, so the button does nothing
			// until SetSymbolInfo has filled them all. This form is hidden before the list opens
			// modally and is not shown again here.
			if (mmf_pre != null && m_digits != null && m_pips_coeff != null && m_lot_size != null && m_lots_digits != null && m_min_lots != null
				&& orderListForm != null)
			{
				this.orderListForm.SetMMFInfo(mmf_pre, m_intercp, (int)m_digits, (double)m_pips_coeff, (double)m_lot_size, (int)m_lots_digits, (double)m_min_lots);
				Hide();
				orderListForm.ShowDialog(this);
			}
		}

		#endregion

		/// <summary>
		/// Yields briefly before selecting, so the mouse click that gave the box focus has already
		/// placed its caret and doesn't undo the selection.
		/// </summary>
		private async void TxtField_Enter(object sender, EventArgs e)
		{
			await System.Threading.Tasks.Task.Delay(10);
			((TextBox)sender).SelectAll();
		}


		private void ProcTimer(object sender, System.EventArgs e)
		{
			// Skips the tick while the previous one is still running; the finally block always
			// releases the guard.
			if (this.timer_processing)
				return;
			this.timer_processing = true;

			try
			{
				// May clear mmf_pre when EA_STARTED reads 0, which makes the check below run a
				// fresh handshake on this same tick.
				this.IsRunningMT4();
				if (mmf_pre == null || can_trade == false)
				{
					this.SetSymbolInfo();
				}

				// Without a connection and the symbol parameters, quotes can't be shown and orders
				// can't be built, so the buttons are kept disabled.
				if (mmf_pre == null || m_pips_coeff == null || m_lot_size == null)
				{
					this.ToDisabledButtons();
					return;
				}

				var endProcess = GeSMStatus(LblStatus);
				if (endProcess)
				{
					this.ToDisabledButtons();
					return;
				}

				// Any exception in this tick is swallowed so the timer keeps running, and the next
				// tick tries again.
				this.DispValuesFromSM();
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				this.timer_processing = false;
			}
		}

		#endregion


		#region プリミティブ 

		private void SetCmbProfile()
		{
			if (m_profileInfo != null)
			{
				CmbProfile.Items.Clear();
				foreach (Profile profile in m_profileInfo.Profiles)
				{
					CmbProfile.Items.Add(profile.Name);
					// Setting SelectedIndex raises CmbProfile_SelectedIndexChanged immediately. If
					// several profiles are flagged Selected, each one fires it and the last one
					// stays selected.
					if (profile.Selected > 0)
					{
						CmbProfile.SelectedIndex = CmbProfile.Items.Count - 1;
					}
				}
			}
		}

		private void SetLastValueToForm()
		{
			// Values that are null in the stored record leave the designer defaults as they are.
			// AutoLots can only turn the box on, and a TradeType or LSOptType value outside the
			// listed cases leaves the default radio checked.
			if (m_last_form_value != null)
			{
				if (m_last_form_value.Sl != null)
				{
					TxtSL.Text = ((double)m_last_form_value.Sl).ToString("F1");
				}
				if (m_last_form_value.Lots != null)
				{
					TxtLots.Text = ((double)m_last_form_value.Lots).ToString("F2");
				}
				if (m_last_form_value.Tp != null)
				{
					TxtTP.Text = ((double)m_last_form_value.Tp).ToString("F1");
				}
        if (m_last_form_value.Risk != null)
				{
					TxtRisk.Text = ((double)m_last_form_value.Risk).ToString("F1");
				}
				if (m_last_form_value.AutoLots != null)
				{
					if (m_last_form_value.AutoLots > 0)
					{
						CbxAutoLots.Checked = true;
					}
				}
				if (m_last_form_value.TradeType != null)
				{
					switch (m_last_form_value.TradeType)
					{
						case 0:
							RbnMarket.Checked = true;
							break;
						case 1:
							RbnLimit.Checked = true;
							break;
						case 2:
							RbnStop.Checked = true;
							break;
					}
				}
				if (m_last_form_value.LSOptType != null)
				{
					switch (m_last_form_value.LSOptType)
					{
						case 0:
							RbnRate.Checked = true;
							break;
						case 1:
							RbnDiffPips.Checked = true;
							break;
					}
				}
				if (m_last_form_value.DiffPips != null)
				{
					TxtDiffPips.Text = ((double)m_last_form_value.DiffPips).ToString("F1");
				}
				if (m_last_form_value.OverWrite != null)
				{
					// Only a stored value of 1 checks the box; any other value unchecks it.
					CbxOverWrite.Checked = m_last_form_value.OverWrite == 1 ? true : false;
				}
				if (m_last_form_value.SLATR != null)
				{
				    CbxSLATR.Checked = m_last_form_value.SLATR == 1 ? true : false;
				}
				if (m_last_form_value.SLATRRatio != null)
				{
					TxtSLATRRatio.Text = ((double)m_last_form_value.SLATRRatio).ToString("F1");
				}
				if (m_last_form_value.TPATR != null)
				{
				    CbxTPATR.Checked = m_last_form_value.TPATR == 1 ? true : false;
				}
				if (m_last_form_value.TPATRRatio != null)
				{
					TxtTPATRRatio.Text = ((double)m_last_form_value.TPATRRatio).ToString("F1");
				}
			}
		}
		
		private void SaveFormControlsValue()
		{
			if (m_last_form_value != null)
			{
				double? sl = null;
				double? lots = null;
				double? tp = null;
				double? risk = null;
				long? auto_lots = null;
				long? trade_type = null;
				long? ls_opt_type = null;
				double? diff_pips = null;
				long? overwrite = null;
				long? slatr = null;
        double? slatr_ratio = null;
        long? tpatr = null;
        double? tpatr_ratio = null;


				// A box holding only ".", which the key filter lets through, is stored as empty.
				if (double.TryParse(TxtSL.Text, out double sl_value))
				{
					sl = sl_value;
				}
				if (double.TryParse(TxtLots.Text, out double lots_value))
				{
					lots = lots_value;
				}
				if (double.TryParse(TxtTP.Text, out double tp_value))
				{
					tp = tp_value;
				}
				if (double.TryParse(TxtRisk.Text, out double risk_value))
				{
					risk = risk_value;
				}
				// Check boxes and radio groups are stored as small integers: 1 or 0 for checks,
				// 0/1/2 for market/limit/stop (anything but market or limit counts as stop), and
				// 0/1 for rate or pips offset.
				auto_lots = CbxAutoLots.Checked ? 1 : 0;

				if (RbnMarket.Checked)
				{
					trade_type = 0;
				}
				else if (RbnLimit.Checked)
				{
					trade_type = 1;
				}
				else
				{
					trade_type = 2;
				}
				if (RbnRate.Checked)
				{
					ls_opt_type = 0;
				}
				else
				{
					ls_opt_type = 1;
				}
				if (double.TryParse(TxtDiffPips.Text, out double diff_pips_value))
				{
					diff_pips = diff_pips_value;
				}
				overwrite = CbxOverWrite.Checked ? 1 : 0;
				slatr = CbxSLATR.Checked ? 1 : 0;
				if (double.TryParse(TxtSLATRRatio.Text, out double slatr_ratio_value))
				{
					slatr_ratio = slatr_ratio_value;
				}
				tpatr = CbxTPATR.Checked ? 1 : 0;
				if (double.TryParse(TxtTPATRRatio.Text, out double tpatr_ratio_value))
				{
					tpatr_ratio = tpatr_ratio_value;
				}

				m_last_form_value.WriteToDB(sl, lots, tp, risk, auto_lots, trade_type, ls_opt_type, diff_pips, overwrite, slatr, slatr_ratio, tpatr, tpatr_ratio);
			}
		}

        /// <summary>
        /// Clears every live display and every symbol parameter, and marks the connection as gone
        /// by nulling mmf_pre and can_trade. The EA_CONNECTED notice is sent separately by
        /// CancelSelectionSymbol, which callers run first while the prefix is still set.
        /// </summary>
        private void InitSymbol()
		{
			m_symbol = null;

			LblBid.Text = string.Empty;
			LblAsk.Text = string.Empty;
			LblSpread.Text = string.Empty;
			LblShortLots.Text = string.Empty;
			LblLongLots.Text = string.Empty;
			LblShortRate.Text = string.Empty;
			LblLongRate.Text = string.Empty;
			LblShortPLPips.Text = string.Empty;
			LblLongPLPips.Text = string.Empty;
			LblShortPL.Text = string.Empty;
			LblLongPL.Text = string.Empty;
			LblTotalPL.Text= string.Empty;

			this.mmf_pre = null;
			this.can_trade = false;
			this.m_digits = null;
			this.m_min_lots = null;
			this.m_lot_size = null;
			this.m_lots_digits = null;
			this.m_pips_coeff = null;
		}

        private bool SetSymbolInfo()
        {
            // With no valid license key the panel never connects.
            if (this.m_licenseKey == string.Empty)
                return false;

            if (this.m_profile == null || this.m_symbol == null)
                return false;

            // For a profile prefix "A" and symbol "USDJPY" every key starts with "A_USDJPY_".
            this.mmf_pre = this.m_profile.Prefix + "_" + this.m_symbol.Name + "_";

            bool mt4_running = false;

            try
            {
                // A missing key throws and is treated the same as 0: the EA is reported as not
                // running and the prefix is dropped.
                if (MT4SharedMemory.GetInt(this.mmf_pre + "EA_STARTED") == 1)
                {
                    mt4_running = true;

                }
            }
            catch {}

            if (!mt4_running)
            {
                this.mmf_pre = null;
                this.LblStatus.Text = "MT4のEAが起動していません";
                return false;
            }

            // Tells the EA that this panel is attached to the symbol; CancelSelectionSymbol writes
            // 0 to the same key.
            MT4SharedMemory.SetInt(this.mmf_pre + "EA_CONNECTED", 1);

            mt4_running = false;
            try
            {
                if (MT4SharedMemory.GetInt(this.mmf_pre + "CP_CAN_TRADES") == 1)
                {
                    mt4_running = true;

                }
                // Assigned whenever the read succeeds, whatever the value; the check below sets it
                // back to false unless CP_CAN_TRADES was 1.
                this.can_trade = true;
            }
            catch { }

            if (!mt4_running)
            {
                this.can_trade = false;
                this.LblStatus.Text = "通貨ペアは現在取引が停止中です";
                return false;
            }


            this.LblStatus.Text = "";
            try
            {
                this.m_digits = MT4SharedMemory.GetInt(this.mmf_pre + "CP_DIGITS");
                this.m_min_lots = MT4SharedMemory.GetDouble(this.mmf_pre + "CP_MIN_LOTS");

                // Decimal places for lots come from the minimum lot: 0.01 gives 1/0.01 = 100 and
                // Log10 = 2 places, 0.1 gives 1, and 1.0 gives 0.
                this.m_lots_digits = (int)Math.Log10(1.0d / (double)((double)this.m_min_lots));

                this.m_lot_size = MT4SharedMemory.GetDouble(this.mmf_pre + "CP_LOT_SIZE");

                // Multiplier from a price difference to pips: 5 digits gives 10^4, so 0.0001
                // becomes 1 pip; 3 digits gives 100, so 0.01 becomes 1 pip.
                this.m_pips_coeff = Math.Pow((double)10, (double)(this.m_digits ?? 1) - (double)1);

                var icp = MT4SharedMemory.GetInt(this.mmf_pre + "CP_INTERCP");
                this.m_intercp = icp == 1 ? true : false;
            }
            catch
            {
                this.LblStatus.Text = "MT4のEAが最新でありません";
                return false;
            }


            // Clears any request flag left from an earlier session so the panel starts idle
            // instead of showing a pending state.
            MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 0);

            return true;
        }


        /// <summary>
        /// Tells the EA behind the current prefix that the panel is leaving. Callers run this
        /// before InitSymbol nulls mmf_pre.
        /// </summary>
        private void CancelSelectionSymbol()
        {
            MT4SharedMemory.SetInt(this.mmf_pre + "EA_CONNECTED", 0);
        }
        /// <summary>
        /// Key filter for numeric boxes, with idg as the maximum integer digits and adp as the
        /// maximum decimals. Only digits, "." and backspace get through, and backspace, an empty
        /// box or a key that replaces selected text is always allowed. The limits are checked
        /// against the whole text, not the caret position.
        /// </summary>
        private static void ControlNumTextBox(TextBox txtBox, KeyPressEventArgs e, int idg, int adp)
		{
			if (e.KeyChar != 8 && e.KeyChar != '.')
			{
				if ('0' > e.KeyChar || e.KeyChar > '9')
				{
					e.Handled = true;
					return;
				}
			}
			if (e.KeyChar == 8)
			{
				return;
			}

			string buf = txtBox.Text;
			if (buf.Length == 0)
			{
				return;
			}

			int kaigyo = buf.IndexOf('.');
			// A second decimal point is rejected.
			if (0 <= kaigyo && e.KeyChar == '.')
			{
				e.Handled = true;
				return;
			}

			if (txtBox.SelectedText != string.Empty)
			{
				return;
			}

			// Without a point, a digit is refused once the text already has idg characters; a
			// point is still allowed. With idg 3 and text "123", the key "4" is refused but "." is
			// accepted.
			if ((kaigyo == -1 && buf.Length >= idg && e.KeyChar != '.') || (kaigyo != -1 && kaigyo > idg))
			{
				e.Handled = true;
				return;
			}

			if (kaigyo >= 0)
			{
				// Counts characters after the point, including the one about to be typed: with adp
				// 2, "1.2" has 3-1=2 and accepts another digit, while "1.23" has 3 and refuses it.
				if (buf.Length - kaigyo > adp)
				{
					e.Handled = true;
					return;
				}
			}
		}

		private void ControlTradeOption()
		{
			// Market orders need no price, so both price options are disabled. The price box and
			// click-price overwrite apply only to the rate option, and the pips box only to the
			// offset option.
			this.RbnRate.Enabled = !RbnMarket.Checked;
			this.RbnDiffPips.Enabled = !RbnMarket.Checked;
			this.TxtPrice.Enabled = RbnRate.Checked && RbnRate.Enabled;
			this.CbxOverWrite.Enabled = RbnRate.Checked && RbnRate.Enabled;
			this.TxtDiffPips.Enabled = RbnDiffPips.Checked && RbnDiffPips.Enabled;
		}

        private void CalcLots()
        {
            // Needs risk, stop and symbol parameters; if any is missing the lots box is left
            // unchanged.
            if (TxtRisk.Text == string.Empty || this.TxtSL.Text == string.Empty || this.m_digits == null || m_pips_coeff == null || this.m_lot_size == null)
                return;

            double balance = MT4SharedMemory.GetDouble(this.mmf_pre + "AC_ACCOUNT_EQUITY");       //AccountEquity 
            // Money lost per lot at the stop. For example, with equity 1,000,000, risk 2, stop 20
            // pips, lot size 100,000 and a coefficient of 100: sl = 20*100000/100 = 20,000 and
            // lots = 1,000,000*0.02/20,000 = 1.0, shown as "1.00" with 2 lot digits.
            double sl = double.Parse(this.TxtSL.Text) * (double)this.m_lot_size / (double)this.m_pips_coeff;        //損切ロット計算用有効証拠金
            double risk = double.Parse(this.TxtRisk.Text) / 100;                                   //リスク%
            double calLots = balance * risk / sl;                                                                   //計算ロット 
            if (this.m_intercp)
            {
                var icpAvg = this.CalcInterCPAvg();
                calLots /= icpAvg;                                  //通貨毎のレート差がある場合
            }
            // Rounds to the lot step digits derived from the minimum lot.
            string format = "{0:F" + this.m_lots_digits +"}";
            this.TxtLots.Text = string.Format(format, calLots);          //ロットに反映
        }

		private void ToDisabledButtons()
		{
			// Each property is set only when it changes, because this runs every tick. BtnInvClose
			// isn't touched, so the order list stays reachable.
			if (this.BtnSell.Enabled)
				this.BtnSell.Enabled = false;
			if (this.BtnBuy.Enabled)
				this.BtnBuy.Enabled = false;
			if (this.BtnShortClose.Enabled)
				this.BtnShortClose.Enabled = false;
			if (this.BtnAllClose.Enabled)
				this.BtnAllClose.Enabled = false;
			if (this.BtnLongClose.Enabled)
				this.BtnLongClose.Enabled = false;
		}


		private void ToEnabledButtons()
		{
			if (!this.BtnSell.Enabled)
				this.BtnSell.Enabled = true;
			if (!this.BtnBuy.Enabled)
				this.BtnBuy.Enabled = true;
			if (!this.BtnShortClose.Enabled)
				this.BtnShortClose.Enabled = true;
			if (!this.BtnAllClose.Enabled)
				this.BtnAllClose.Enabled = true;
			if (!this.BtnLongClose.Enabled)
				this.BtnLongClose.Enabled = true;
		}

		private bool CheckLimitOrStop()
		{
			// A box that is empty or holds only "." gives no price.
			if (RbnRate.Checked)
			{
				// Only the active price option is checked; TryParse rejects both an empty box and
				// one holding only ".".
				if (!double.TryParse(TxtPrice.Text, out _))
					return false;
			}
			else
			{
				if (RbnDiffPips.Checked)
				{
					if (!double.TryParse(TxtDiffPips.Text, out _))
						return false;
				}
			}

			return true;
		}

		private void Trade(TRADE_OPE ope)
		{
			// Lots were checked by the click handler. For limit and stop orders CheckLimitOrStop
			// has already checked whichever of price or pips is active.
			double lots = double.Parse(TxtLots.Text);
			// An empty box, or one holding only ".", sends no stop or target.
			double sl = double.TryParse(TxtSL.Text, out double sl_pips) ? sl_pips : 0d;
			double tp = double.TryParse(TxtTP.Text, out double tp_pips) ? tp_pips : 0d;
			// Both checks are needed: a market order disables the rate and offset options without
			// unchecking them, and the Enabled test makes it send 0 instead of reading a stale
			// box.
			double rate = RbnRate.Checked && RbnRate.Enabled ? double.Parse(TxtPrice.Text) : 0d;
			double diff_pips = RbnDiffPips.Checked && RbnDiffPips.Enabled ? double.Parse(TxtDiffPips.Text) : 0d;

			// The whole request is written through the prefixed keys; RQ_TYPE 0 means a new order.
			// The request flag is raised last, once every field is in place.
			MT4SharedMemory.SetInt(this.mmf_pre + "RQ_TYPE", 0);			//0:NEW 
			MT4SharedMemory.SetInt(this.mmf_pre + "OD_TYPE", (int)ope);
			MT4SharedMemory.SetDouble(this.mmf_pre + "OD_LOTS", lots);
			MT4SharedMemory.SetDouble(this.mmf_pre + "OD_PRICE", rate);
			MT4SharedMemory.SetDouble(this.mmf_pre + "OD_STOPLOSS", sl);
			MT4SharedMemory.SetDouble(this.mmf_pre + "OD_TAKEPROFIT", tp);
			MT4SharedMemory.SetDouble(this.mmf_pre + "OD_DIFFPIPS", diff_pips);
			MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 1);
		}

		private void ClosePosition(CLS_TYPE cls_type)
		{
			// Whole-side or partial close requests follow the same sequence: type, close kind,
			// then the flag last.
			MT4SharedMemory.SetInt(this.mmf_pre + "RQ_TYPE", 1);	// 1:CLOSE 
			MT4SharedMemory.SetInt(this.mmf_pre + "CL_TYPE", (int)cls_type);
			MT4SharedMemory.SetInt(this.mmf_pre + "RQ_ORDERING", 1);
		}

		private double CalcInterCPAvg()
		{
			double icpAsk = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_ICP_ASK");		// get Ask 
			double icpBid = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_ICP_BID");		// get Bid 
			// Mid rate of the cross pair, for example ask 1.102 and bid 1.100 give 1.101.
			return (icpAsk + icpBid) / 2.0d;
		}

		private void DispValuesFromSM()
		{
			if (this.m_pips_coeff == null || this.m_lot_size == null)
				return;

			try
			{
				this.LblStatus.Text = "";

				// Buttons are re-enabled whenever this refresh runs, using BtnSell as the marker
				// for the whole set; the stop-versus-spread check below can disable them again on
				// the same tick.
				if (!this.BtnSell.Enabled)
					this.ToEnabledButtons();

				#region レート

				double marketAsk = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_ASK");  // get ASK 
				double marketBid = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_BID");  // get BID 
				// Spread in pips, for example ask 150.125 and bid 150.115 with a coefficient of
				// 100 give 1.0.
				double sp = (marketAsk - marketBid) * (double)this.m_pips_coeff;

				string rateFmt = "{0:N" + this.m_digits.ToString() + "}";
				string pipsFmt = "{0:F1}";
				this.LblBid.Text = string.Format(rateFmt, marketBid);
				this.LblAsk.Text = string.Format(rateFmt, marketAsk);
				this.LblSpread.Text = string.Format(pipsFmt, sp);

				//Overwriteにチェックがある場合
				if (CbxOverWrite.Checked)
				{
					try
					{
						// When the chart reports a click (RT_SETPRICE not 0), the clicked price
						// replaces the price box on every tick.
						int clickPrice = MT4SharedMemory.GetInt(this.mmf_pre + "RT_SETPRICE");		// ReadRateInfo 
						if (clickPrice != 0)
						{
							double setPrice = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_CLICKPRICE");	// ReadRateInfo 
							this.TxtPrice.Text = setPrice.ToString();
						}
					}
					catch { }
				}

				#endregion

				#region ATRによるストップ位置の計算及びロット計算

				//損切のATRを利用する場合
				if (CbxSLATR.Checked)
				{
					if (TxtSLATRRatio.Text == string.Empty)
						this.LblStatus.Text = "損切用倍率を設定して下さい";
					else
					{
						double atr = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_ATR");  // get ATR 
						double ratio = double.Parse(TxtSLATRRatio.Text);
						// Ratio times RT_ATR, rounded to one decimal: 12.34 * 1.5 = 18.51, written
						// as 18.5. The stop box is overwritten each tick while the option is
						// checked.
						double atr_sl = Math.Round(atr * ratio, 1);

						this.TxtSL.Text = atr_sl.ToString();
					}
				}

				//利確のATRを利用する場合
				if (CbxTPATR.Checked)
				{
					if (TxtTPATRRatio.Text == string.Empty)
						this.LblStatus.Text = "利確用倍率を設定して下さい";
					else
					{
						double atr = MT4SharedMemory.GetDouble(this.mmf_pre + "RT_ATR");  // get ATR 
						double ratio = double.Parse(TxtTPATRRatio.Text);
						double atr_tp = Math.Round(atr * ratio, 1);

						this.TxtTP.Text = atr_tp.ToString();
					}
				}

				#endregion
				
				double shortLots = MT4SharedMemory.GetDouble(this.mmf_pre + "PS_SHORT_LOTS");  // get Lots 
				double longLots = MT4SharedMemory.GetDouble(this.mmf_pre + "PS_LONG_LOTS");  // get Lots 

				double shortRate = MT4SharedMemory.GetDouble(this.mmf_pre + "PS_SHORT_RATE"); // get Rate 
				double longRate = MT4SharedMemory.GetDouble(this.mmf_pre + "PS_LONG_RATE"); // get Rate 

				// A rate of 0 means no position on that side, so its pips are forced to 0. For
				// example, a short at 150.300 with ask 150.125 gives (0.175)*100 = 17.5 pips.
				double shortPLPips = shortRate != 0 ? (shortRate - marketAsk) * (double)this.m_pips_coeff : 0;
				double longPLPips = longRate != 0 ? (marketBid - longRate) * (double)this.m_pips_coeff : 0;

				// P/L in quote units: 1 lot * 0.175 * 100,000 = 17,500. An empty side has 0 lots
				// and yields 0.
				double shortPL = shortLots * (shortRate - marketAsk) * (double)this.m_lot_size;
				double longPL = longLots * (marketBid - longRate) * (double)this.m_lot_size;
				double totalPL = shortPL + longPL;

				if (this.m_intercp)
				{
					double icpAvg = CalcInterCPAvg();
					shortPL *= icpAvg;
					longPL *= icpAvg;
					totalPL *= icpAvg;
				}

				string lotsFmt = "{0:F" + this.m_lots_digits.ToString() + "}";
				string plFmt = "{0:#,0}";

				this.LblShortLots.Text = shortLots != 0 ? string.Format(lotsFmt, shortLots) : "";
				this.LblLongLots.Text = longLots != 0 ? string.Format(lotsFmt, longLots) : "";

				this.LblShortRate.Text = shortRate != 0 ? string.Format(rateFmt, shortRate) : "";
				this.LblLongRate.Text = longRate != 0 ? string.Format(rateFmt, longRate) : "";

				this.LblShortPLPips.Text = shortPLPips != 0 ? string.Format(pipsFmt, shortPLPips) : "";
				this.LblLongPLPips.Text = longPLPips != 0 ? string.Format(pipsFmt, longPLPips) : "";

				this.LblShortPL.Text = shortPL != 0 ? string.Format(plFmt, shortPL) : "";
				this.LblLongPL.Text = longPL != 0 ? string.Format(plFmt, longPL) : "";
				// The total is shown only when both sides are open; with one side its value would
				// equal that side's own label.
				this.LblTotalPL.Text = totalPL != 0 && shortLots != 0 && longLots != 0 ? string.Format(plFmt, totalPL) : "";

				this.LblShortPLPips.ForeColor = shortPLPips < 0 ? Color.Red : Color.Black;
				this.LblLongPLPips.ForeColor = longPLPips < 0 ? Color.Red : Color.Black;
				this.LblShortPL.ForeColor = shortPL < 0 ? Color.Red : Color.Black;
				this.LblLongPL.ForeColor = longPL < 0 ? Color.Red : Color.Black;
				this.LblTotalPL.ForeColor = totalPL < 0 ? Color.Red : Color.Black;

				// A stop smaller than the current spread blocks trading and shows a warning;
				// otherwise auto-lots is allowed again.
				if (this.TxtSL.Text != string.Empty)
				{
					if (double.Parse(this.TxtSL.Text) < sp)
					{
						this.ToDisabledButtons();
						this.LblStatus.Text = "損切PIPSがSPより小さい値です";
					}
					else
					{
						this.CbxAutoLots.Enabled = true;
					}
				}

				// With auto-lots on, the lots box is recalculated on every tick, overwriting
				// manual input.
				if (this.CbxAutoLots.Enabled && this.CbxAutoLots.Checked)
				{
					this.CalcLots();
				}
			}
			catch { }
		}

		private bool IsRunningMT4()
		{
			// Does nothing until a full handshake has succeeded.
			if (this.mmf_pre == null || this.can_trade == false)
				return false;

			int isEAStarted = MT4SharedMemory.GetInt(this.mmf_pre + "EA_STARTED");		// check EA_STARTED
			// Dropping the prefix here makes the next SetSymbolInfo call redo the handshake once
			// the EA restarts.
			if (isEAStarted == 0)
				this.mmf_pre = null;

			return isEAStarted != 0;
		}


		/// <summary>
		/// Checks the key with the license server only when one is stored. The key is kept when the
		/// call succeeds with JSON status 0, and also when the call or the parsing throws. Any
		/// other reply shows the HTTP status and server message, then empties the key, which keeps
		/// SetSymbolInfo from connecting.
		/// </summary>
		async Task CheckLicense()
		{
			//ライセンスキーが設定されている時だけチェックする
			if (m_licenseKey != null && m_licenseKey != string.Empty)
			{
				try
				{
					ApiResponse result = await LicenseClient.LicenseCheckAsync(this.m_licenseKey);

					JObject json = JObject.Parse(result.Message);

					//ライセンスの有効性を確認して、無効ならライセンスキーを空にして終了。
					if (result.IsSuccess && (int?)json["status"] == 0)
						return;
					else
					{
						int status = (int)result.StatusCode;
						string message = (string?)json["message"] ?? "";

						MessageBox.Show("ライセンスに問題があります" + "\n\n"
							+ $"ステータスコード: {status}" + "\n"
							+ "メッセージ: " + message);
					}
				}
				catch
				{
					return;
				}
			}

			// Reached after a rejected check, and also when no key was stored, so the key ends up
			// empty in both cases.
			this.m_licenseKey = string.Empty;
		}

        #endregion
    }
}
