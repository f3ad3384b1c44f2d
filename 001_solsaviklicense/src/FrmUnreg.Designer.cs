namespace solsavik_license
{
    partial class FrmUnreg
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
            LblLicenseKey = new Label();
            BtnUnreg = new Button();
            SuspendLayout();
            // 
            // LblLKeyTitle
            // 
            LblLKeyTitle.AutoSize = true;
            LblLKeyTitle.Location = new Point(12, 53);
            LblLKeyTitle.Name = "LblLKeyTitle";
            LblLKeyTitle.Size = new Size(81, 15);
            LblLKeyTitle.TabIndex = 1;
            LblLKeyTitle.Text = "ライセンスキー：";
            // 
            // LblLicenseKey
            // 
            LblLicenseKey.AutoSize = true;
            LblLicenseKey.Font = new Font("Yu Gothic UI", 10F);
            LblLicenseKey.Location = new Point(99, 50);
            LblLicenseKey.Name = "LblLicenseKey";
            LblLicenseKey.Size = new Size(205, 19);
            LblLicenseKey.TabIndex = 2;
            LblLicenseKey.Text = "　　　　　　　　　　　　　　";
            LblLicenseKey.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // BtnUnreg
            // 
            BtnUnreg.Location = new Point(269, 79);
            BtnUnreg.Name = "BtnUnreg";
            BtnUnreg.Size = new Size(75, 42);
            BtnUnreg.TabIndex = 3;
            BtnUnreg.Text = "登録解除";
            BtnUnreg.UseVisualStyleBackColor = true;
            BtnUnreg.Click += BtnUnreg_Click;
            // 
            // FrmUnreg
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(356, 133);
            Controls.Add(BtnUnreg);
            Controls.Add(LblLicenseKey);
            Controls.Add(LblLKeyTitle);
            Name = "FrmUnreg";
            Text = "猫ライセンス登録解除";
            Load += FrmUnreg_Load;
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        private Label LblLKeyTitle;
        private Label LblLicenseKey;
        private Button BtnUnreg;
    }
}
