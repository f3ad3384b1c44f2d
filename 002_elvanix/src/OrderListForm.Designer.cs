namespace elvanix
{
    partial class OrderListForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DgvBuyOrders = new System.Windows.Forms.DataGridView();
            this.TicketNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lots = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StopLossRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TakeProfitRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProfitPIPS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Profit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnHalfClosing = new System.Windows.Forms.DataGridViewButtonColumn();
            this.BtnClosing = new System.Windows.Forms.DataGridViewButtonColumn();
            this.LblBuyOrders = new System.Windows.Forms.Label();
            this.LblSellOrders = new System.Windows.Forms.Label();
            this.BtnBuyHalfClosing = new System.Windows.Forms.Button();
            this.DgvSellOrders = new System.Windows.Forms.DataGridView();
            this.BtnSellHalfClosing = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.LblStatus = new System.Windows.Forms.Label();
            this.TicketNoS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenRateS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LotsS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StopLossRateS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TakeProfitRateS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProfitPIPSS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProfitS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnHalfClosingS = new System.Windows.Forms.DataGridViewButtonColumn();
            this.BtnClosingS = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DgvBuyOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSellOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // DgvBuyOrders
            // 
            this.DgvBuyOrders.AllowUserToAddRows = false;
            this.DgvBuyOrders.AllowUserToDeleteRows = false;
            this.DgvBuyOrders.AllowUserToResizeColumns = false;
            this.DgvBuyOrders.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvBuyOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvBuyOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvBuyOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TicketNo,
            this.OpenRate,
            this.Lots,
            this.StopLossRate,
            this.TakeProfitRate,
            this.ProfitPIPS,
            this.Profit,
            this.BtnHalfClosing,
            this.BtnClosing});
            this.DgvBuyOrders.Location = new System.Drawing.Point(12, 27);
            this.DgvBuyOrders.Name = "DgvBuyOrders";
            this.DgvBuyOrders.Size = new System.Drawing.Size(782, 137);
            this.DgvBuyOrders.TabIndex = 0;
            this.DgvBuyOrders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOrders_CellClick);
            // 
            // TicketNo
            // 
            this.TicketNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.TicketNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.TicketNo.Frozen = true;
            this.TicketNo.HeaderText = "チケット番号";
            this.TicketNo.MinimumWidth = 9;
            this.TicketNo.Name = "TicketNo";
            // 
            // OpenRate
            // 
            this.OpenRate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OpenRate.DefaultCellStyle = dataGridViewCellStyle3;
            this.OpenRate.Frozen = true;
            this.OpenRate.HeaderText = "オープン価格";
            this.OpenRate.Name = "OpenRate";
            this.OpenRate.Width = 90;
            // 
            // Lots
            // 
            this.Lots.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Lots.DefaultCellStyle = dataGridViewCellStyle4;
            this.Lots.HeaderText = "ロット";
            this.Lots.Name = "Lots";
            this.Lots.Width = 70;
            // 
            // StopLossRate
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.StopLossRate.DefaultCellStyle = dataGridViewCellStyle5;
            this.StopLossRate.HeaderText = "決済逆指値";
            this.StopLossRate.Name = "StopLossRate";
            this.StopLossRate.Width = 90;
            // 
            // TakeProfitRate
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TakeProfitRate.DefaultCellStyle = dataGridViewCellStyle6;
            this.TakeProfitRate.HeaderText = "決済指値";
            this.TakeProfitRate.Name = "TakeProfitRate";
            this.TakeProfitRate.Width = 90;
            // 
            // ProfitPIPS
            // 
            this.ProfitPIPS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ProfitPIPS.DefaultCellStyle = dataGridViewCellStyle7;
            this.ProfitPIPS.HeaderText = "損益PIPS";
            this.ProfitPIPS.Name = "ProfitPIPS";
            this.ProfitPIPS.Width = 80;
            // 
            // Profit
            // 
            this.Profit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Profit.DefaultCellStyle = dataGridViewCellStyle8;
            this.Profit.HeaderText = "損益額";
            this.Profit.Name = "Profit";
            this.Profit.Width = 80;
            // 
            // BtnHalfClosing
            // 
            this.BtnHalfClosing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BtnHalfClosing.HeaderText = "";
            this.BtnHalfClosing.Name = "BtnHalfClosing";
            this.BtnHalfClosing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BtnHalfClosing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BtnHalfClosing.Text = "半分決済";
            this.BtnHalfClosing.UseColumnTextForButtonValue = true;
            this.BtnHalfClosing.Width = 80;
            // 
            // BtnClosing
            // 
            this.BtnClosing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BtnClosing.HeaderText = "";
            this.BtnClosing.Name = "BtnClosing";
            this.BtnClosing.Text = "決済";
            this.BtnClosing.UseColumnTextForButtonValue = true;
            this.BtnClosing.Width = 40;
            // 
            // LblBuyOrders
            // 
            this.LblBuyOrders.AutoSize = true;
            this.LblBuyOrders.Location = new System.Drawing.Point(12, 9);
            this.LblBuyOrders.Name = "LblBuyOrders";
            this.LblBuyOrders.Size = new System.Drawing.Size(53, 15);
            this.LblBuyOrders.TabIndex = 1;
            this.LblBuyOrders.Text = "買い注文";
            // 
            // LblSellOrders
            // 
            this.LblSellOrders.AutoSize = true;
            this.LblSellOrders.Location = new System.Drawing.Point(11, 191);
            this.LblSellOrders.Name = "LblSellOrders";
            this.LblSellOrders.Size = new System.Drawing.Size(51, 15);
            this.LblSellOrders.TabIndex = 2;
            this.LblSellOrders.Text = "売り注文";
            // 
            // BtnBuyHalfClosing
            // 
            this.BtnBuyHalfClosing.Location = new System.Drawing.Point(646, 170);
            this.BtnBuyHalfClosing.Name = "BtnBuyHalfClosing";
            this.BtnBuyHalfClosing.Size = new System.Drawing.Size(92, 23);
            this.BtnBuyHalfClosing.TabIndex = 3;
            this.BtnBuyHalfClosing.Text = "一括半分決済";
            this.BtnBuyHalfClosing.UseVisualStyleBackColor = true;
            this.BtnBuyHalfClosing.Click += new System.EventHandler(this.BtnHalfClosing_Click);
            // 
            // DgvSellOrders
            // 
            this.DgvSellOrders.AllowUserToAddRows = false;
            this.DgvSellOrders.AllowUserToDeleteRows = false;
            this.DgvSellOrders.AllowUserToResizeColumns = false;
            this.DgvSellOrders.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Yu Gothic UI", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvSellOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.DgvSellOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvSellOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TicketNoS,
            this.OpenRateS,
            this.LotsS,
            this.StopLossRateS,
            this.TakeProfitRateS,
            this.ProfitPIPSS,
            this.ProfitS,
            this.BtnHalfClosingS,
            this.BtnClosingS});
            this.DgvSellOrders.Location = new System.Drawing.Point(11, 209);
            this.DgvSellOrders.Name = "DgvSellOrders";
            this.DgvSellOrders.Size = new System.Drawing.Size(783, 137);
            this.DgvSellOrders.TabIndex = 4;
            this.DgvSellOrders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOrders_CellClick);
            // 
            // BtnSellHalfClosing
            // 
            this.BtnSellHalfClosing.Location = new System.Drawing.Point(646, 352);
            this.BtnSellHalfClosing.Name = "BtnSellHalfClosing";
            this.BtnSellHalfClosing.Size = new System.Drawing.Size(92, 23);
            this.BtnSellHalfClosing.TabIndex = 5;
            this.BtnSellHalfClosing.Text = "一括半分決済";
            this.BtnSellHalfClosing.UseVisualStyleBackColor = true;
            this.BtnSellHalfClosing.Click += new System.EventHandler(this.BtnHalfClosing_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(719, 381);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 28);
            this.BtnClose.TabIndex = 6;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // LblStatus
            // 
            this.LblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.LblStatus.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblStatus.ForeColor = System.Drawing.Color.Fuchsia;
            this.LblStatus.Location = new System.Drawing.Point(12, 381);
            this.LblStatus.Name = "LblStatus";
            this.LblStatus.Size = new System.Drawing.Size(701, 26);
            this.LblStatus.TabIndex = 102;
            this.LblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TicketNoS
            // 
            this.TicketNoS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.TicketNoS.DefaultCellStyle = dataGridViewCellStyle10;
            this.TicketNoS.Frozen = true;
            this.TicketNoS.HeaderText = "チケット番号";
            this.TicketNoS.MinimumWidth = 9;
            this.TicketNoS.Name = "TicketNoS";
            // 
            // OpenRateS
            // 
            this.OpenRateS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OpenRateS.DefaultCellStyle = dataGridViewCellStyle11;
            this.OpenRateS.Frozen = true;
            this.OpenRateS.HeaderText = "オープン価格";
            this.OpenRateS.Name = "OpenRateS";
            this.OpenRateS.Width = 90;
            // 
            // LotsS
            // 
            this.LotsS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LotsS.DefaultCellStyle = dataGridViewCellStyle12;
            this.LotsS.HeaderText = "ロット";
            this.LotsS.Name = "LotsS";
            this.LotsS.Width = 70;
            // 
            // StopLossRateS
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.StopLossRateS.DefaultCellStyle = dataGridViewCellStyle13;
            this.StopLossRateS.HeaderText = "決済逆指値";
            this.StopLossRateS.Name = "StopLossRateS";
            this.StopLossRateS.Width = 90;
            // 
            // TakeProfitRateS
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TakeProfitRateS.DefaultCellStyle = dataGridViewCellStyle14;
            this.TakeProfitRateS.HeaderText = "決済指値";
            this.TakeProfitRateS.Name = "TakeProfitRateS";
            this.TakeProfitRateS.Width = 90;
            // 
            // ProfitPIPSS
            // 
            this.ProfitPIPSS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ProfitPIPSS.DefaultCellStyle = dataGridViewCellStyle15;
            this.ProfitPIPSS.HeaderText = "損益PIPS";
            this.ProfitPIPSS.Name = "ProfitPIPSS";
            this.ProfitPIPSS.Width = 80;
            // 
            // ProfitS
            // 
            this.ProfitS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ProfitS.DefaultCellStyle = dataGridViewCellStyle16;
            this.ProfitS.HeaderText = "損益額";
            this.ProfitS.Name = "ProfitS";
            this.ProfitS.Width = 80;
            // 
            // BtnHalfClosingS
            // 
            this.BtnHalfClosingS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BtnHalfClosingS.HeaderText = "";
            this.BtnHalfClosingS.Name = "BtnHalfClosingS";
            this.BtnHalfClosingS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BtnHalfClosingS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BtnHalfClosingS.Text = "半分決済";
            this.BtnHalfClosingS.UseColumnTextForButtonValue = true;
            this.BtnHalfClosingS.Width = 80;
            // 
            // BtnClosingS
            // 
            this.BtnClosingS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BtnClosingS.HeaderText = "";
            this.BtnClosingS.Name = "BtnClosingS";
            this.BtnClosingS.Text = "決済";
            this.BtnClosingS.UseColumnTextForButtonValue = true;
            this.BtnClosingS.Width = 40;
            // 
            // OrderListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 416);
            this.ControlBox = false;
            this.Controls.Add(this.DgvBuyOrders);
            this.Controls.Add(this.LblStatus);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnSellHalfClosing);
            this.Controls.Add(this.DgvSellOrders);
            this.Controls.Add(this.BtnBuyHalfClosing);
            this.Controls.Add(this.LblSellOrders);
            this.Controls.Add(this.LblBuyOrders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OrderListForm";
            this.Text = "OrderListForm";
            this.Shown += new System.EventHandler(this.OrderListForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DgvBuyOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSellOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView DgvBuyOrders;
        private System.Windows.Forms.Label LblBuyOrders;
        private System.Windows.Forms.Label LblSellOrders;
        private System.Windows.Forms.Button BtnBuyHalfClosing;
        private System.Windows.Forms.DataGridView DgvSellOrders;
        private System.Windows.Forms.Button BtnSellHalfClosing;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn TicketNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpenRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lots;
        private System.Windows.Forms.DataGridViewTextBoxColumn StopLossRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TakeProfitRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProfitPIPS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Profit;
        private System.Windows.Forms.DataGridViewButtonColumn BtnHalfClosing;
        private System.Windows.Forms.DataGridViewButtonColumn BtnClosing;
        private System.Windows.Forms.Label LblStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn TicketNoS;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpenRateS;
        private System.Windows.Forms.DataGridViewTextBoxColumn LotsS;
        private System.Windows.Forms.DataGridViewTextBoxColumn StopLossRateS;
        private System.Windows.Forms.DataGridViewTextBoxColumn TakeProfitRateS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProfitPIPSS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProfitS;
        private System.Windows.Forms.DataGridViewButtonColumn BtnHalfClosingS;
        private System.Windows.Forms.DataGridViewButtonColumn BtnClosingS;
    }
}
