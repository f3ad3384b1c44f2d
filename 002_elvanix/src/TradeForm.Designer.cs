namespace elvanix
{
	partial class TradeForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeForm));
			this.CmbProfile = new System.Windows.Forms.ComboBox();
			this.LblProfile = new System.Windows.Forms.Label();
			this.BtnProfileSettings = new System.Windows.Forms.Button();
			this.LblAsk = new System.Windows.Forms.Label();
			this.LblBid = new System.Windows.Forms.Label();
			this.CmbSymbol = new System.Windows.Forms.ComboBox();
			this.LblSymbol = new System.Windows.Forms.Label();
			this.LblSL = new System.Windows.Forms.Label();
			this.LblLots = new System.Windows.Forms.Label();
			this.LblTP = new System.Windows.Forms.Label();
			this.TxtSL = new System.Windows.Forms.TextBox();
			this.TxtLots = new System.Windows.Forms.TextBox();
			this.TxtTP = new System.Windows.Forms.TextBox();
			this.BtnSell = new System.Windows.Forms.Button();
			this.BtnBuy = new System.Windows.Forms.Button();
			this.GbxTrade = new System.Windows.Forms.GroupBox();
			this.RbnStop = new System.Windows.Forms.RadioButton();
			this.RbnLimit = new System.Windows.Forms.RadioButton();
			this.RbnMarket = new System.Windows.Forms.RadioButton();
			this.GbxLSOpt = new System.Windows.Forms.GroupBox();
			this.CbxOverWrite = new System.Windows.Forms.CheckBox();
			this.TxtPrice = new System.Windows.Forms.TextBox();
			this.TxtDiffPips = new System.Windows.Forms.TextBox();
			this.RbnDiffPips = new System.Windows.Forms.RadioButton();
			this.RbnRate = new System.Windows.Forms.RadioButton();
			this.LblTotalLots = new System.Windows.Forms.Label();
			this.LblAvgRate = new System.Windows.Forms.Label();
			this.LblPL = new System.Windows.Forms.Label();
			this.LblShortLots = new System.Windows.Forms.Label();
			this.LblShortRate = new System.Windows.Forms.Label();
			this.LblShortPL = new System.Windows.Forms.Label();
			this.LblLongPL = new System.Windows.Forms.Label();
			this.LblLongRate = new System.Windows.Forms.Label();
			this.LblLongLots = new System.Windows.Forms.Label();
			this.BtnShortClose = new System.Windows.Forms.Button();
			this.BtnLongClose = new System.Windows.Forms.Button();
			this.BtnAllClose = new System.Windows.Forms.Button();
			this.LblSpread = new System.Windows.Forms.Label();
			this.LblRisk = new System.Windows.Forms.Label();
			this.TxtRisk = new System.Windows.Forms.TextBox();
			this.CbxAutoLots = new System.Windows.Forms.CheckBox();
			this.LblSP = new System.Windows.Forms.Label();
			this.LblStatus = new System.Windows.Forms.Label();
			this.LblLongPLPips = new System.Windows.Forms.Label();
			this.LblShortPLPips = new System.Windows.Forms.Label();
			this.LblPLPips = new System.Windows.Forms.Label();
			this.BtnInvClose = new System.Windows.Forms.Button();
			this.LblTotalPL = new System.Windows.Forms.Label();
			this.CbxSLATR = new System.Windows.Forms.CheckBox();
			this.TxtSLATRRatio = new System.Windows.Forms.TextBox();
			this.LblSLATRRatio = new System.Windows.Forms.Label();
			this.LblTPATRRatio = new System.Windows.Forms.Label();
			this.TxtTPATRRatio = new System.Windows.Forms.TextBox();
			this.CbxTPATR = new System.Windows.Forms.CheckBox();
			this.GbxTrade.SuspendLayout();
			this.GbxLSOpt.SuspendLayout();
			this.SuspendLayout();
			// 
			// CmbProfile
			// 
			this.CmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbProfile.FormattingEnabled = true;
			this.CmbProfile.Location = new System.Drawing.Point(86, 2);
			this.CmbProfile.Margin = new System.Windows.Forms.Padding(2);
			this.CmbProfile.Name = "CmbProfile";
			this.CmbProfile.Size = new System.Drawing.Size(141, 25);
			this.CmbProfile.TabIndex = 0;
			this.CmbProfile.SelectedIndexChanged += new System.EventHandler(this.CmbProfile_SelectedIndexChanged);
			// 
			// LblProfile
			// 
			this.LblProfile.AutoSize = true;
			this.LblProfile.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblProfile.Location = new System.Drawing.Point(8, 3);
			this.LblProfile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblProfile.Name = "LblProfile";
			this.LblProfile.Size = new System.Drawing.Size(74, 17);
			this.LblProfile.TabIndex = 99;
			this.LblProfile.Text = "プロファイル";
			// 
			// BtnProfileSettings
			// 
			this.BtnProfileSettings.BackColor = System.Drawing.SystemColors.Control;
			this.BtnProfileSettings.BackgroundImage = global::elvanix.Properties.Resources.settings;
			this.BtnProfileSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.BtnProfileSettings.FlatAppearance.BorderSize = 0;
			this.BtnProfileSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtnProfileSettings.Location = new System.Drawing.Point(229, 10);
			this.BtnProfileSettings.Name = "BtnProfileSettings";
			this.BtnProfileSettings.Size = new System.Drawing.Size(28, 32);
			this.BtnProfileSettings.TabIndex = 90;
			this.BtnProfileSettings.UseVisualStyleBackColor = false;
			this.BtnProfileSettings.Click += new System.EventHandler(this.BtnProfileSettings_Click);
			// 
			// LblAsk
			// 
			this.LblAsk.Font = new System.Drawing.Font("メイリオ", 9.75F);
			this.LblAsk.Location = new System.Drawing.Point(169, 248);
			this.LblAsk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblAsk.Name = "LblAsk";
			this.LblAsk.Size = new System.Drawing.Size(91, 22);
			this.LblAsk.TabIndex = 99;
			this.LblAsk.Text = "0.0";
			this.LblAsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblBid
			// 
			this.LblBid.Font = new System.Drawing.Font("メイリオ", 9.75F);
			this.LblBid.Location = new System.Drawing.Point(5, 248);
			this.LblBid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblBid.Name = "LblBid";
			this.LblBid.Size = new System.Drawing.Size(91, 22);
			this.LblBid.TabIndex = 99;
			this.LblBid.Text = "0.0";
			this.LblBid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CmbSymbol
			// 
			this.CmbSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSymbol.FormattingEnabled = true;
			this.CmbSymbol.Location = new System.Drawing.Point(86, 28);
			this.CmbSymbol.Margin = new System.Windows.Forms.Padding(2);
			this.CmbSymbol.Name = "CmbSymbol";
			this.CmbSymbol.Size = new System.Drawing.Size(141, 25);
			this.CmbSymbol.TabIndex = 1;
			this.CmbSymbol.SelectedIndexChanged += new System.EventHandler(this.CmbSymbol_SelectedIndexChanged);
			// 
			// LblSymbol
			// 
			this.LblSymbol.AutoSize = true;
			this.LblSymbol.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblSymbol.Location = new System.Drawing.Point(8, 29);
			this.LblSymbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblSymbol.Name = "LblSymbol";
			this.LblSymbol.Size = new System.Drawing.Size(52, 17);
			this.LblSymbol.TabIndex = 99;
			this.LblSymbol.Text = "通貨ペア";
			// 
			// LblSL
			// 
			this.LblSL.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblSL.Location = new System.Drawing.Point(8, 57);
			this.LblSL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblSL.Name = "LblSL";
			this.LblSL.Size = new System.Drawing.Size(69, 17);
			this.LblSL.TabIndex = 99;
			this.LblSL.Text = "損切PIPS";
			this.LblSL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblLots
			// 
			this.LblLots.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblLots.Location = new System.Drawing.Point(108, 57);
			this.LblLots.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblLots.Name = "LblLots";
			this.LblLots.Size = new System.Drawing.Size(57, 17);
			this.LblLots.TabIndex = 99;
			this.LblLots.Text = "ロット";
			this.LblLots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblTP
			// 
			this.LblTP.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblTP.Location = new System.Drawing.Point(197, 57);
			this.LblTP.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblTP.Name = "LblTP";
			this.LblTP.Size = new System.Drawing.Size(62, 17);
			this.LblTP.TabIndex = 99;
			this.LblTP.Text = "利確PIPS";
			this.LblTP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TxtSL
			// 
			this.TxtSL.Location = new System.Drawing.Point(13, 77);
			this.TxtSL.Margin = new System.Windows.Forms.Padding(2);
			this.TxtSL.Name = "TxtSL";
			this.TxtSL.Size = new System.Drawing.Size(57, 24);
			this.TxtSL.TabIndex = 2;
			this.TxtSL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtSL.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtSL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PipsText_KeyPress);
			// 
			// TxtLots
			// 
			this.TxtLots.Location = new System.Drawing.Point(108, 77);
			this.TxtLots.Margin = new System.Windows.Forms.Padding(2);
			this.TxtLots.Name = "TxtLots";
			this.TxtLots.Size = new System.Drawing.Size(57, 24);
			this.TxtLots.TabIndex = 3;
			this.TxtLots.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtLots.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtLots.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtLots_KeyPress);
			// 
			// TxtTP
			// 
			this.TxtTP.Location = new System.Drawing.Point(200, 77);
			this.TxtTP.Margin = new System.Windows.Forms.Padding(2);
			this.TxtTP.Name = "TxtTP";
			this.TxtTP.Size = new System.Drawing.Size(57, 24);
			this.TxtTP.TabIndex = 4;
			this.TxtTP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtTP.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtTP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PipsText_KeyPress);
			// 
			// BtnSell
			// 
			this.BtnSell.BackColor = System.Drawing.Color.Red;
			this.BtnSell.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BtnSell.ForeColor = System.Drawing.Color.White;
			this.BtnSell.Location = new System.Drawing.Point(5, 272);
			this.BtnSell.Margin = new System.Windows.Forms.Padding(2);
			this.BtnSell.Name = "BtnSell";
			this.BtnSell.Size = new System.Drawing.Size(91, 52);
			this.BtnSell.TabIndex = 13;
			this.BtnSell.Text = "SELL";
			this.BtnSell.UseVisualStyleBackColor = false;
			this.BtnSell.Click += new System.EventHandler(this.BtnSell_Click);
			// 
			// BtnBuy
			// 
			this.BtnBuy.BackColor = System.Drawing.Color.Blue;
			this.BtnBuy.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BtnBuy.ForeColor = System.Drawing.Color.White;
			this.BtnBuy.Location = new System.Drawing.Point(169, 272);
			this.BtnBuy.Margin = new System.Windows.Forms.Padding(2);
			this.BtnBuy.Name = "BtnBuy";
			this.BtnBuy.Size = new System.Drawing.Size(91, 52);
			this.BtnBuy.TabIndex = 14;
			this.BtnBuy.Text = "BUY";
			this.BtnBuy.UseVisualStyleBackColor = false;
			this.BtnBuy.Click += new System.EventHandler(this.BtnBuy_Click);
			// 
			// GbxTrade
			// 
			this.GbxTrade.Controls.Add(this.RbnStop);
			this.GbxTrade.Controls.Add(this.RbnLimit);
			this.GbxTrade.Controls.Add(this.RbnMarket);
			this.GbxTrade.Location = new System.Drawing.Point(5, 144);
			this.GbxTrade.Margin = new System.Windows.Forms.Padding(2);
			this.GbxTrade.Name = "GbxTrade";
			this.GbxTrade.Padding = new System.Windows.Forms.Padding(2);
			this.GbxTrade.Size = new System.Drawing.Size(255, 36);
			this.GbxTrade.TabIndex = 11;
			this.GbxTrade.TabStop = false;
			// 
			// RbnStop
			// 
			this.RbnStop.AutoSize = true;
			this.RbnStop.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.RbnStop.Location = new System.Drawing.Point(179, 4);
			this.RbnStop.Margin = new System.Windows.Forms.Padding(2);
			this.RbnStop.Name = "RbnStop";
			this.RbnStop.Size = new System.Drawing.Size(59, 21);
			this.RbnStop.TabIndex = 2;
			this.RbnStop.Text = "逆指値";
			this.RbnStop.UseVisualStyleBackColor = true;
			this.RbnStop.CheckedChanged += new System.EventHandler(this.RbnStop_CheckedChanged);
			// 
			// RbnLimit
			// 
			this.RbnLimit.AutoSize = true;
			this.RbnLimit.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.RbnLimit.Location = new System.Drawing.Point(94, 4);
			this.RbnLimit.Margin = new System.Windows.Forms.Padding(2);
			this.RbnLimit.Name = "RbnLimit";
			this.RbnLimit.Size = new System.Drawing.Size(48, 21);
			this.RbnLimit.TabIndex = 1;
			this.RbnLimit.Text = "指値";
			this.RbnLimit.UseVisualStyleBackColor = true;
			this.RbnLimit.CheckedChanged += new System.EventHandler(this.RbnLimit_CheckedChanged);
			// 
			// RbnMarket
			// 
			this.RbnMarket.AutoSize = true;
			this.RbnMarket.Checked = true;
			this.RbnMarket.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.RbnMarket.Location = new System.Drawing.Point(7, 4);
			this.RbnMarket.Margin = new System.Windows.Forms.Padding(2);
			this.RbnMarket.Name = "RbnMarket";
			this.RbnMarket.Size = new System.Drawing.Size(48, 21);
			this.RbnMarket.TabIndex = 0;
			this.RbnMarket.TabStop = true;
			this.RbnMarket.Text = "成行";
			this.RbnMarket.UseVisualStyleBackColor = true;
			this.RbnMarket.CheckedChanged += new System.EventHandler(this.RbnMarket_CheckedChanged);
			// 
			// GbxLSOpt
			// 
			this.GbxLSOpt.Controls.Add(this.CbxOverWrite);
			this.GbxLSOpt.Controls.Add(this.TxtPrice);
			this.GbxLSOpt.Controls.Add(this.TxtDiffPips);
			this.GbxLSOpt.Controls.Add(this.RbnDiffPips);
			this.GbxLSOpt.Controls.Add(this.RbnRate);
			this.GbxLSOpt.Location = new System.Drawing.Point(5, 174);
			this.GbxLSOpt.Margin = new System.Windows.Forms.Padding(2);
			this.GbxLSOpt.Name = "GbxLSOpt";
			this.GbxLSOpt.Padding = new System.Windows.Forms.Padding(2);
			this.GbxLSOpt.Size = new System.Drawing.Size(255, 72);
			this.GbxLSOpt.TabIndex = 12;
			this.GbxLSOpt.TabStop = false;
			// 
			// CbxOverWrite
			// 
			this.CbxOverWrite.AutoSize = true;
			this.CbxOverWrite.Location = new System.Drawing.Point(78, 9);
			this.CbxOverWrite.Name = "CbxOverWrite";
			this.CbxOverWrite.Size = new System.Drawing.Size(82, 21);
			this.CbxOverWrite.TabIndex = 2;
			this.CbxOverWrite.Text = "クリック値";
			this.CbxOverWrite.UseVisualStyleBackColor = true;
			// 
			// TxtPrice
			// 
			this.TxtPrice.Location = new System.Drawing.Point(164, 7);
			this.TxtPrice.Margin = new System.Windows.Forms.Padding(2);
			this.TxtPrice.Name = "TxtPrice";
			this.TxtPrice.Size = new System.Drawing.Size(82, 24);
			this.TxtPrice.TabIndex = 3;
			this.TxtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtPrice.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtPrice_KeyPress);
			// 
			// TxtDiffPips
			// 
			this.TxtDiffPips.Location = new System.Drawing.Point(164, 35);
			this.TxtDiffPips.Margin = new System.Windows.Forms.Padding(2);
			this.TxtDiffPips.Name = "TxtDiffPips";
			this.TxtDiffPips.Size = new System.Drawing.Size(57, 24);
			this.TxtDiffPips.TabIndex = 4;
			this.TxtDiffPips.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtDiffPips.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtDiffPips.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PipsText_KeyPress);
			// 
			// RbnDiffPips
			// 
			this.RbnDiffPips.AutoSize = true;
			this.RbnDiffPips.Checked = true;
			this.RbnDiffPips.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.RbnDiffPips.Location = new System.Drawing.Point(7, 36);
			this.RbnDiffPips.Margin = new System.Windows.Forms.Padding(2);
			this.RbnDiffPips.Name = "RbnDiffPips";
			this.RbnDiffPips.Size = new System.Drawing.Size(128, 21);
			this.RbnDiffPips.TabIndex = 1;
			this.RbnDiffPips.TabStop = true;
			this.RbnDiffPips.Text = "現レートとの差PIPS";
			this.RbnDiffPips.UseVisualStyleBackColor = true;
			this.RbnDiffPips.CheckedChanged += new System.EventHandler(this.RbnDiffPips_CheckedChanged);
			// 
			// RbnRate
			// 
			this.RbnRate.AutoSize = true;
			this.RbnRate.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.RbnRate.Location = new System.Drawing.Point(7, 8);
			this.RbnRate.Margin = new System.Windows.Forms.Padding(2);
			this.RbnRate.Name = "RbnRate";
			this.RbnRate.Size = new System.Drawing.Size(59, 21);
			this.RbnRate.TabIndex = 0;
			this.RbnRate.Text = "レート";
			this.RbnRate.UseVisualStyleBackColor = true;
			this.RbnRate.CheckedChanged += new System.EventHandler(this.RbnRate_CheckedChanged);
			// 
			// LblTotalLots
			// 
			this.LblTotalLots.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblTotalLots.Location = new System.Drawing.Point(93, 326);
			this.LblTotalLots.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblTotalLots.Name = "LblTotalLots";
			this.LblTotalLots.Size = new System.Drawing.Size(82, 17);
			this.LblTotalLots.TabIndex = 99;
			this.LblTotalLots.Text = "合計ロット";
			this.LblTotalLots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblAvgRate
			// 
			this.LblAvgRate.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblAvgRate.Location = new System.Drawing.Point(93, 343);
			this.LblAvgRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblAvgRate.Name = "LblAvgRate";
			this.LblAvgRate.Size = new System.Drawing.Size(82, 17);
			this.LblAvgRate.TabIndex = 99;
			this.LblAvgRate.Text = "平均レート";
			this.LblAvgRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblPL
			// 
			this.LblPL.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblPL.Location = new System.Drawing.Point(93, 377);
			this.LblPL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblPL.Name = "LblPL";
			this.LblPL.Size = new System.Drawing.Size(82, 17);
			this.LblPL.TabIndex = 82;
			this.LblPL.Text = "損益額";
			this.LblPL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblShortLots
			// 
			this.LblShortLots.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblShortLots.Location = new System.Drawing.Point(5, 326);
			this.LblShortLots.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblShortLots.Name = "LblShortLots";
			this.LblShortLots.Size = new System.Drawing.Size(84, 17);
			this.LblShortLots.TabIndex = 99;
			this.LblShortLots.Text = "0.0";
			this.LblShortLots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblShortRate
			// 
			this.LblShortRate.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblShortRate.Location = new System.Drawing.Point(5, 343);
			this.LblShortRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblShortRate.Name = "LblShortRate";
			this.LblShortRate.Size = new System.Drawing.Size(84, 17);
			this.LblShortRate.TabIndex = 99;
			this.LblShortRate.Text = "0.0";
			this.LblShortRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblShortPL
			// 
			this.LblShortPL.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblShortPL.Location = new System.Drawing.Point(5, 377);
			this.LblShortPL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblShortPL.Name = "LblShortPL";
			this.LblShortPL.Size = new System.Drawing.Size(84, 17);
			this.LblShortPL.TabIndex = 99;
			this.LblShortPL.Text = "0.0";
			this.LblShortPL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblLongPL
			// 
			this.LblLongPL.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblLongPL.Location = new System.Drawing.Point(173, 377);
			this.LblLongPL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblLongPL.Name = "LblLongPL";
			this.LblLongPL.Size = new System.Drawing.Size(84, 17);
			this.LblLongPL.TabIndex = 99;
			this.LblLongPL.Text = "0.0";
			this.LblLongPL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblLongRate
			// 
			this.LblLongRate.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblLongRate.Location = new System.Drawing.Point(173, 343);
			this.LblLongRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblLongRate.Name = "LblLongRate";
			this.LblLongRate.Size = new System.Drawing.Size(84, 17);
			this.LblLongRate.TabIndex = 99;
			this.LblLongRate.Text = "0.0";
			this.LblLongRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblLongLots
			// 
			this.LblLongLots.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblLongLots.Location = new System.Drawing.Point(173, 326);
			this.LblLongLots.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblLongLots.Name = "LblLongLots";
			this.LblLongLots.Size = new System.Drawing.Size(84, 17);
			this.LblLongLots.TabIndex = 99;
			this.LblLongLots.Text = "0.0";
			this.LblLongLots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BtnShortClose
			// 
			this.BtnShortClose.BackColor = System.Drawing.Color.HotPink;
			this.BtnShortClose.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnShortClose.Location = new System.Drawing.Point(10, 399);
			this.BtnShortClose.Margin = new System.Windows.Forms.Padding(2);
			this.BtnShortClose.Name = "BtnShortClose";
			this.BtnShortClose.Size = new System.Drawing.Size(78, 47);
			this.BtnShortClose.TabIndex = 15;
			this.BtnShortClose.Text = "売決済";
			this.BtnShortClose.UseVisualStyleBackColor = false;
			this.BtnShortClose.Click += new System.EventHandler(this.BtnShortClose_Click);
			// 
			// BtnLongClose
			// 
			this.BtnLongClose.BackColor = System.Drawing.Color.SkyBlue;
			this.BtnLongClose.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnLongClose.Location = new System.Drawing.Point(176, 399);
			this.BtnLongClose.Margin = new System.Windows.Forms.Padding(2);
			this.BtnLongClose.Name = "BtnLongClose";
			this.BtnLongClose.Size = new System.Drawing.Size(78, 47);
			this.BtnLongClose.TabIndex = 16;
			this.BtnLongClose.Text = "買決済";
			this.BtnLongClose.UseVisualStyleBackColor = false;
			this.BtnLongClose.Click += new System.EventHandler(this.BtnLongClose_Click);
			// 
			// BtnAllClose
			// 
			this.BtnAllClose.BackColor = System.Drawing.Color.Silver;
			this.BtnAllClose.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnAllClose.Location = new System.Drawing.Point(88, 417);
			this.BtnAllClose.Margin = new System.Windows.Forms.Padding(2);
			this.BtnAllClose.Name = "BtnAllClose";
			this.BtnAllClose.Size = new System.Drawing.Size(58, 29);
			this.BtnAllClose.TabIndex = 17;
			this.BtnAllClose.Text = "全決済";
			this.BtnAllClose.UseVisualStyleBackColor = false;
			this.BtnAllClose.Click += new System.EventHandler(this.BtnAllClose_Click);
			// 
			// LblSpread
			// 
			this.LblSpread.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LblSpread.Location = new System.Drawing.Point(93, 286);
			this.LblSpread.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblSpread.Name = "LblSpread";
			this.LblSpread.Size = new System.Drawing.Size(79, 22);
			this.LblSpread.TabIndex = 99;
			this.LblSpread.Text = "0.0";
			this.LblSpread.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblRisk
			// 
			this.LblRisk.Location = new System.Drawing.Point(80, 126);
			this.LblRisk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblRisk.Name = "LblRisk";
			this.LblRisk.Size = new System.Drawing.Size(66, 22);
			this.LblRisk.TabIndex = 99;
			this.LblRisk.Text = "リスク(%)";
			this.LblRisk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TxtRisk
			// 
			this.TxtRisk.Location = new System.Drawing.Point(145, 126);
			this.TxtRisk.Margin = new System.Windows.Forms.Padding(2);
			this.TxtRisk.Name = "TxtRisk";
			this.TxtRisk.Size = new System.Drawing.Size(36, 24);
			this.TxtRisk.TabIndex = 8;
			this.TxtRisk.Text = "99.9";
			this.TxtRisk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtRisk.Enter += new System.EventHandler(this.TxtField_Enter);
			this.TxtRisk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtRisk_KeyPress);
			// 
			// CbxAutoLots
			// 
			this.CbxAutoLots.AutoSize = true;
			this.CbxAutoLots.Location = new System.Drawing.Point(98, 106);
			this.CbxAutoLots.Margin = new System.Windows.Forms.Padding(2);
			this.CbxAutoLots.Name = "CbxAutoLots";
			this.CbxAutoLots.Size = new System.Drawing.Size(82, 21);
			this.CbxAutoLots.TabIndex = 7;
			this.CbxAutoLots.Text = "自動ロット";
			this.CbxAutoLots.UseVisualStyleBackColor = true;
			// 
			// LblSP
			// 
			this.LblSP.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LblSP.Location = new System.Drawing.Point(93, 263);
			this.LblSP.Name = "LblSP";
			this.LblSP.Size = new System.Drawing.Size(79, 22);
			this.LblSP.TabIndex = 100;
			this.LblSP.Text = "SP";
			this.LblSP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblStatus
			// 
			this.LblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.LblStatus.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LblStatus.ForeColor = System.Drawing.Color.Fuchsia;
			this.LblStatus.Location = new System.Drawing.Point(2, 450);
			this.LblStatus.Name = "LblStatus";
			this.LblStatus.Size = new System.Drawing.Size(261, 26);
			this.LblStatus.TabIndex = 101;
			this.LblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblLongPLPips
			// 
			this.LblLongPLPips.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblLongPLPips.Location = new System.Drawing.Point(173, 360);
			this.LblLongPLPips.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblLongPLPips.Name = "LblLongPLPips";
			this.LblLongPLPips.Size = new System.Drawing.Size(84, 17);
			this.LblLongPLPips.TabIndex = 102;
			this.LblLongPLPips.Text = "0.0";
			this.LblLongPLPips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblShortPLPips
			// 
			this.LblShortPLPips.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblShortPLPips.Location = new System.Drawing.Point(5, 360);
			this.LblShortPLPips.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblShortPLPips.Name = "LblShortPLPips";
			this.LblShortPLPips.Size = new System.Drawing.Size(84, 17);
			this.LblShortPLPips.TabIndex = 103;
			this.LblShortPLPips.Text = "0.0";
			this.LblShortPLPips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblPLPips
			// 
			this.LblPLPips.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblPLPips.Location = new System.Drawing.Point(93, 360);
			this.LblPLPips.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblPLPips.Name = "LblPLPips";
			this.LblPLPips.Size = new System.Drawing.Size(82, 17);
			this.LblPLPips.TabIndex = 104;
			this.LblPLPips.Text = "損益PIPS";
			this.LblPLPips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BtnInvClose
			// 
			this.BtnInvClose.BackColor = System.Drawing.Color.Gold;
			this.BtnInvClose.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnInvClose.Location = new System.Drawing.Point(146, 417);
			this.BtnInvClose.Margin = new System.Windows.Forms.Padding(2);
			this.BtnInvClose.Name = "BtnInvClose";
			this.BtnInvClose.Size = new System.Drawing.Size(29, 29);
			this.BtnInvClose.TabIndex = 18;
			this.BtnInvClose.Text = "＊";
			this.BtnInvClose.UseVisualStyleBackColor = false;
			this.BtnInvClose.Click += new System.EventHandler(this.BtnInvClose_Click);
			// 
			// LblTotalPL
			// 
			this.LblTotalPL.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.LblTotalPL.Location = new System.Drawing.Point(93, 399);
			this.LblTotalPL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LblTotalPL.Name = "LblTotalPL";
			this.LblTotalPL.Size = new System.Drawing.Size(82, 17);
			this.LblTotalPL.TabIndex = 106;
			this.LblTotalPL.Text = "0.0";
			this.LblTotalPL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CbxSLATR
			// 
			this.CbxSLATR.AutoSize = true;
			this.CbxSLATR.Location = new System.Drawing.Point(12, 106);
			this.CbxSLATR.Name = "CbxSLATR";
			this.CbxSLATR.Size = new System.Drawing.Size(70, 21);
			this.CbxSLATR.TabIndex = 5;
			this.CbxSLATR.Text = "ATR利用";
			this.CbxSLATR.UseVisualStyleBackColor = true;
			// 
			// TxtSLATRRatio
			// 
			this.TxtSLATRRatio.Location = new System.Drawing.Point(40, 125);
			this.TxtSLATRRatio.Name = "TxtSLATRRatio";
			this.TxtSLATRRatio.Size = new System.Drawing.Size(34, 24);
			this.TxtSLATRRatio.TabIndex = 6;
			this.TxtSLATRRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtSLATRRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtATRRatio_KeyPress);
			// 
			// LblSLATRRatio
			// 
			this.LblSLATRRatio.AutoSize = true;
			this.LblSLATRRatio.Location = new System.Drawing.Point(7, 129);
			this.LblSLATRRatio.Name = "LblSLATRRatio";
			this.LblSLATRRatio.Size = new System.Drawing.Size(30, 17);
			this.LblSLATRRatio.TabIndex = 109;
			this.LblSLATRRatio.Text = "倍率";
			// 
			// LblTPATRRatio
			// 
			this.LblTPATRRatio.AutoSize = true;
			this.LblTPATRRatio.Location = new System.Drawing.Point(187, 129);
			this.LblTPATRRatio.Name = "LblTPATRRatio";
			this.LblTPATRRatio.Size = new System.Drawing.Size(30, 17);
			this.LblTPATRRatio.TabIndex = 112;
			this.LblTPATRRatio.Text = "倍率";
			// 
			// TxtTPATRRatio
			// 
			this.TxtTPATRRatio.Location = new System.Drawing.Point(220, 125);
			this.TxtTPATRRatio.Name = "TxtTPATRRatio";
			this.TxtTPATRRatio.Size = new System.Drawing.Size(34, 24);
			this.TxtTPATRRatio.TabIndex = 10;
			this.TxtTPATRRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TxtTPATRRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtATRRatio_KeyPress);
			// 
			// CbxTPATR
			// 
			this.CbxTPATR.AutoSize = true;
			this.CbxTPATR.Location = new System.Drawing.Point(191, 106);
			this.CbxTPATR.Name = "CbxTPATR";
			this.CbxTPATR.Size = new System.Drawing.Size(70, 21);
			this.CbxTPATR.TabIndex = 9;
			this.CbxTPATR.Text = "ATR利用";
			this.CbxTPATR.UseVisualStyleBackColor = true;
			// 
			// TradeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(266, 477);
			this.Controls.Add(this.TxtTPATRRatio);
			this.Controls.Add(this.TxtSLATRRatio);
			this.Controls.Add(this.TxtRisk);
			this.Controls.Add(this.LblTPATRRatio);
			this.Controls.Add(this.CbxTPATR);
			this.Controls.Add(this.BtnLongClose);
			this.Controls.Add(this.BtnInvClose);
			this.Controls.Add(this.BtnAllClose);
			this.Controls.Add(this.BtnShortClose);
			this.Controls.Add(this.BtnBuy);
			this.Controls.Add(this.BtnSell);
			this.Controls.Add(this.LblSLATRRatio);
			this.Controls.Add(this.CbxSLATR);
			this.Controls.Add(this.GbxTrade);
			this.Controls.Add(this.LblTotalPL);
			this.Controls.Add(this.LblLongPLPips);
			this.Controls.Add(this.LblShortPLPips);
			this.Controls.Add(this.LblPLPips);
			this.Controls.Add(this.LblStatus);
			this.Controls.Add(this.LblSP);
			this.Controls.Add(this.CbxAutoLots);
			this.Controls.Add(this.LblRisk);
			this.Controls.Add(this.LblSpread);
			this.Controls.Add(this.LblLongPL);
			this.Controls.Add(this.LblLongRate);
			this.Controls.Add(this.LblLongLots);
			this.Controls.Add(this.LblShortPL);
			this.Controls.Add(this.LblShortRate);
			this.Controls.Add(this.LblShortLots);
			this.Controls.Add(this.LblPL);
			this.Controls.Add(this.LblAvgRate);
			this.Controls.Add(this.LblTotalLots);
			this.Controls.Add(this.GbxLSOpt);
			this.Controls.Add(this.TxtTP);
			this.Controls.Add(this.TxtLots);
			this.Controls.Add(this.TxtSL);
			this.Controls.Add(this.LblTP);
			this.Controls.Add(this.LblLots);
			this.Controls.Add(this.LblSL);
			this.Controls.Add(this.LblSymbol);
			this.Controls.Add(this.CmbSymbol);
			this.Controls.Add(this.LblBid);
			this.Controls.Add(this.LblAsk);
			this.Controls.Add(this.BtnProfileSettings);
			this.Controls.Add(this.LblProfile);
			this.Controls.Add(this.CmbProfile);
			this.Font = new System.Drawing.Font("メイリオ", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.Name = "TradeForm";
			this.Text = "猫トレード";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TradeForm_FormClosing);
			this.Load += new System.EventHandler(this.TradeForm_Load);
			this.GbxTrade.ResumeLayout(false);
			this.GbxTrade.PerformLayout();
			this.GbxLSOpt.ResumeLayout(false);
			this.GbxLSOpt.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ComboBox CmbProfile;
		private System.Windows.Forms.Label LblProfile;
		private System.Windows.Forms.Button BtnProfileSettings;
		private System.Windows.Forms.Label LblAsk;
		private System.Windows.Forms.Label LblBid;
		private System.Windows.Forms.ComboBox CmbSymbol;
		private System.Windows.Forms.Label LblSymbol;
		private System.Windows.Forms.Label LblSL;
		private System.Windows.Forms.Label LblLots;
		private System.Windows.Forms.Label LblTP;
		private System.Windows.Forms.TextBox TxtSL;
		private System.Windows.Forms.TextBox TxtLots;
		private System.Windows.Forms.TextBox TxtTP;
		private System.Windows.Forms.Button BtnSell;
		private System.Windows.Forms.Button BtnBuy;
		private System.Windows.Forms.GroupBox GbxTrade;
		private System.Windows.Forms.RadioButton RbnStop;
		private System.Windows.Forms.RadioButton RbnLimit;
		private System.Windows.Forms.RadioButton RbnMarket;
		private System.Windows.Forms.GroupBox GbxLSOpt;
		private System.Windows.Forms.TextBox TxtDiffPips;
		private System.Windows.Forms.RadioButton RbnDiffPips;
		private System.Windows.Forms.RadioButton RbnRate;
		private System.Windows.Forms.TextBox TxtPrice;
		private System.Windows.Forms.Label LblTotalLots;
		private System.Windows.Forms.Label LblAvgRate;
		private System.Windows.Forms.Label LblPL;
		private System.Windows.Forms.Label LblShortLots;
		private System.Windows.Forms.Label LblShortRate;
		private System.Windows.Forms.Label LblShortPL;
		private System.Windows.Forms.Label LblLongPL;
		private System.Windows.Forms.Label LblLongRate;
		private System.Windows.Forms.Label LblLongLots;
		private System.Windows.Forms.Button BtnShortClose;
		private System.Windows.Forms.Button BtnLongClose;
		private System.Windows.Forms.Button BtnAllClose;
		private System.Windows.Forms.Label LblSpread;
		private System.Windows.Forms.Label LblRisk;
		private System.Windows.Forms.TextBox TxtRisk;
		private System.Windows.Forms.CheckBox CbxAutoLots;
		private System.Windows.Forms.Label LblSP;
		private System.Windows.Forms.Label LblStatus;
		private System.Windows.Forms.Label LblLongPLPips;
		private System.Windows.Forms.Label LblShortPLPips;
		private System.Windows.Forms.Label LblPLPips;
		private System.Windows.Forms.Button BtnInvClose;
		private System.Windows.Forms.Label LblTotalPL;
		private System.Windows.Forms.CheckBox CbxOverWrite;
		private System.Windows.Forms.CheckBox CbxSLATR;
		private System.Windows.Forms.TextBox TxtSLATRRatio;
		private System.Windows.Forms.Label LblSLATRRatio;
		private System.Windows.Forms.Label LblTPATRRatio;
		private System.Windows.Forms.TextBox TxtTPATRRatio;
		private System.Windows.Forms.CheckBox CbxTPATR;
	}
}
