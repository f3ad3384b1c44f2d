namespace solsavik_license
{
    partial class FrmReg
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            LblLKeyTitle = new Label();
            TxtLicenseKey = new TextBox();
            BtnReg = new Button();
            LnkToPurchase = new LinkLabel();
            SuspendLayout();
            // 
            // LblLKeyTitle
            // 
            LblLKeyTitle.AutoSize = true;
            LblLKeyTitle.Location = new Point(12, 53);
            LblLKeyTitle.Name = "LblLKeyTitle";
            LblLKeyTitle.Size = new Size(69, 15);
            LblLKeyTitle.TabIndex = 0;
            LblLKeyTitle.Text = "ライセンスキー";
            // 
            // TxtLicenseKey
            // 
            TxtLicenseKey.Location = new Point(87, 50);
            TxtLicenseKey.Name = "TxtLicenseKey";
            TxtLicenseKey.Size = new Size(257, 23);
            TxtLicenseKey.TabIndex = 1;
            TxtLicenseKey.TextChanged += TxtLicenseKey_TextChanged;
            // 
            // BtnReg
            // 
            BtnReg.Location = new Point(269, 79);
            BtnReg.Name = "BtnReg";
            BtnReg.Size = new Size(75, 42);
            BtnReg.TabIndex = 2;
            BtnReg.Text = "登録";
            BtnReg.UseVisualStyleBackColor = true;
            BtnReg.Click += BtnReg_Click;
            // 
            // LnkToPurchase
            // 
            LnkToPurchase.AutoSize = true;
            LnkToPurchase.Font = new Font("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            LnkToPurchase.Location = new Point(12, 18);
            LnkToPurchase.Name = "LnkToPurchase";
            LnkToPurchase.Size = new Size(106, 20);
            LnkToPurchase.TabIndex = 3;
            LnkToPurchase.TabStop = true;
            LnkToPurchase.Text = "購入サイトを開く";
            LnkToPurchase.LinkClicked += LnkToPurchase_LinkClicked;
            // 
            // FrmReg
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(356, 133);
            Controls.Add(LnkToPurchase);
            Controls.Add(BtnReg);
            Controls.Add(TxtLicenseKey);
            Controls.Add(LblLKeyTitle);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmReg";
            Text = "猫ライセンス登録";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private Label LblLKeyTitle;
        private TextBox TxtLicenseKey;
        private Button BtnReg;
        private LinkLabel LnkToPurchase;
    }
}
