namespace elvanix
{
	partial class ProfileSettingsForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			LstProfile = new System.Windows.Forms.ListBox();
			BtnProfileEdit = new System.Windows.Forms.Button();
			BtnProfileDelete = new System.Windows.Forms.Button();
			BtnProfileCreate = new System.Windows.Forms.Button();
			TxtProfileName = new System.Windows.Forms.TextBox();
			LblProfileName = new System.Windows.Forms.Label();
			LstSymbol = new System.Windows.Forms.ListBox();
			BtnSymbolCreate = new System.Windows.Forms.Button();
			BtnSymbolEdit = new System.Windows.Forms.Button();
			BtnSymbolDelete = new System.Windows.Forms.Button();
			LblMT4Prefix = new System.Windows.Forms.Label();
			TxtProfilePrefix = new System.Windows.Forms.TextBox();
			BtnProfileOk = new System.Windows.Forms.Button();
			BtnProfileCancel = new System.Windows.Forms.Button();
			LblProfile = new System.Windows.Forms.Label();
			LblSymbol = new System.Windows.Forms.Label();
			LblSymbolName = new System.Windows.Forms.Label();
			TxtSymbolName = new System.Windows.Forms.TextBox();
			BtnSymbolCancel = new System.Windows.Forms.Button();
			BtnSymbolOk = new System.Windows.Forms.Button();
			BtnCancel = new System.Windows.Forms.Button();
			BtnOk = new System.Windows.Forms.Button();
			LnkRegLicense = new System.Windows.Forms.LinkLabel();
			LblLKTitle = new System.Windows.Forms.Label();
			LblLicenseKey = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// LstProfile
			// 
			LstProfile.FormattingEnabled = true;
			LstProfile.ItemHeight = 15;
			LstProfile.Location = new System.Drawing.Point(26, 57);
			LstProfile.Margin = new System.Windows.Forms.Padding(2);
			LstProfile.Name = "LstProfile";
			LstProfile.Size = new System.Drawing.Size(127, 94);
			LstProfile.TabIndex = 0;
			LstProfile.SelectedIndexChanged += LstProfile_SelectedIndexChanged;
			// 
			// BtnProfileEdit
			// 
			BtnProfileEdit.Enabled = false;
			BtnProfileEdit.Location = new System.Drawing.Point(156, 81);
			BtnProfileEdit.Margin = new System.Windows.Forms.Padding(2);
			BtnProfileEdit.Name = "BtnProfileEdit";
			BtnProfileEdit.Size = new System.Drawing.Size(78, 20);
			BtnProfileEdit.TabIndex = 2;
			BtnProfileEdit.Text = "編集";
			BtnProfileEdit.UseVisualStyleBackColor = true;
			BtnProfileEdit.Click += BtnProfileEdit_Click;
			// 
			// BtnProfileDelete
			// 
			BtnProfileDelete.Enabled = false;
			BtnProfileDelete.Location = new System.Drawing.Point(156, 105);
			BtnProfileDelete.Margin = new System.Windows.Forms.Padding(2);
			BtnProfileDelete.Name = "BtnProfileDelete";
			BtnProfileDelete.Size = new System.Drawing.Size(78, 20);
			BtnProfileDelete.TabIndex = 3;
			BtnProfileDelete.Text = "削除";
			BtnProfileDelete.UseVisualStyleBackColor = true;
			BtnProfileDelete.Click += BtnProfileDelete_Click;
			// 
			// BtnProfileCreate
			// 
			BtnProfileCreate.Location = new System.Drawing.Point(156, 57);
			BtnProfileCreate.Margin = new System.Windows.Forms.Padding(2);
			BtnProfileCreate.Name = "BtnProfileCreate";
			BtnProfileCreate.Size = new System.Drawing.Size(78, 20);
			BtnProfileCreate.TabIndex = 1;
			BtnProfileCreate.Text = "新規";
			BtnProfileCreate.UseVisualStyleBackColor = true;
			BtnProfileCreate.Click += BtnProfileCreate_Click;
			// 
			// TxtProfileName
			// 
			TxtProfileName.Enabled = false;
			TxtProfileName.Location = new System.Drawing.Point(105, 165);
			TxtProfileName.Margin = new System.Windows.Forms.Padding(2);
			TxtProfileName.Name = "TxtProfileName";
			TxtProfileName.Size = new System.Drawing.Size(113, 23);
			TxtProfileName.TabIndex = 4;
			// 
			// LblProfileName
			// 
			LblProfileName.AutoSize = true;
			LblProfileName.Location = new System.Drawing.Point(26, 165);
			LblProfileName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LblProfileName.Name = "LblProfileName";
			LblProfileName.Size = new System.Drawing.Size(71, 15);
			LblProfileName.TabIndex = 99;
			LblProfileName.Text = "プロファイル名";
			// 
			// LstSymbol
			// 
			LstSymbol.FormattingEnabled = true;
			LstSymbol.ItemHeight = 15;
			LstSymbol.Location = new System.Drawing.Point(292, 57);
			LstSymbol.Margin = new System.Windows.Forms.Padding(2);
			LstSymbol.Name = "LstSymbol";
			LstSymbol.Size = new System.Drawing.Size(127, 94);
			LstSymbol.TabIndex = 8;
			LstSymbol.SelectedIndexChanged += LstSymbol_SelectedIndexChanged;
			// 
			// BtnSymbolCreate
			// 
			BtnSymbolCreate.Enabled = false;
			BtnSymbolCreate.Location = new System.Drawing.Point(422, 57);
			BtnSymbolCreate.Margin = new System.Windows.Forms.Padding(2);
			BtnSymbolCreate.Name = "BtnSymbolCreate";
			BtnSymbolCreate.Size = new System.Drawing.Size(78, 20);
			BtnSymbolCreate.TabIndex = 9;
			BtnSymbolCreate.Text = "新規";
			BtnSymbolCreate.UseVisualStyleBackColor = true;
			BtnSymbolCreate.Click += BtnSymbolCreate_Click;
			// 
			// BtnSymbolEdit
			// 
			BtnSymbolEdit.Enabled = false;
			BtnSymbolEdit.Location = new System.Drawing.Point(422, 81);
			BtnSymbolEdit.Margin = new System.Windows.Forms.Padding(2);
			BtnSymbolEdit.Name = "BtnSymbolEdit";
			BtnSymbolEdit.Size = new System.Drawing.Size(78, 20);
			BtnSymbolEdit.TabIndex = 10;
			BtnSymbolEdit.Text = "編集";
			BtnSymbolEdit.UseVisualStyleBackColor = true;
			BtnSymbolEdit.Click += BtnSymbolEdit_Click;
			// 
			// BtnSymbolDelete
			// 
			BtnSymbolDelete.Enabled = false;
			BtnSymbolDelete.Location = new System.Drawing.Point(422, 105);
			BtnSymbolDelete.Margin = new System.Windows.Forms.Padding(2);
			BtnSymbolDelete.Name = "BtnSymbolDelete";
			BtnSymbolDelete.Size = new System.Drawing.Size(78, 20);
			BtnSymbolDelete.TabIndex = 11;
			BtnSymbolDelete.Text = "削除";
			BtnSymbolDelete.UseVisualStyleBackColor = true;
			BtnSymbolDelete.Click += BtnSymbolDelete_Click;
			// 
			// LblMT4Prefix
			// 
			LblMT4Prefix.AutoSize = true;
			LblMT4Prefix.Location = new System.Drawing.Point(26, 189);
			LblMT4Prefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LblMT4Prefix.Name = "LblMT4Prefix";
			LblMT4Prefix.Size = new System.Drawing.Size(62, 15);
			LblMT4Prefix.TabIndex = 99;
			LblMT4Prefix.Text = "MT4 Prefix";
			// 
			// TxtProfilePrefix
			// 
			TxtProfilePrefix.Enabled = false;
			TxtProfilePrefix.Location = new System.Drawing.Point(105, 187);
			TxtProfilePrefix.Margin = new System.Windows.Forms.Padding(2);
			TxtProfilePrefix.Name = "TxtProfilePrefix";
			TxtProfilePrefix.Size = new System.Drawing.Size(113, 23);
			TxtProfilePrefix.TabIndex = 5;
			// 
			// BtnProfileOk
			// 
			BtnProfileOk.Enabled = false;
			BtnProfileOk.Location = new System.Drawing.Point(139, 210);
			BtnProfileOk.Margin = new System.Windows.Forms.Padding(2);
			BtnProfileOk.Name = "BtnProfileOk";
			BtnProfileOk.Size = new System.Drawing.Size(78, 20);
			BtnProfileOk.TabIndex = 6;
			BtnProfileOk.Text = "OK";
			BtnProfileOk.UseVisualStyleBackColor = true;
			BtnProfileOk.Click += BtnProfileOk_Click;
			// 
			// BtnProfileCancel
			// 
			BtnProfileCancel.Enabled = false;
			BtnProfileCancel.Location = new System.Drawing.Point(56, 210);
			BtnProfileCancel.Margin = new System.Windows.Forms.Padding(2);
			BtnProfileCancel.Name = "BtnProfileCancel";
			BtnProfileCancel.Size = new System.Drawing.Size(78, 20);
			BtnProfileCancel.TabIndex = 7;
			BtnProfileCancel.Text = "Cancel";
			BtnProfileCancel.UseVisualStyleBackColor = true;
			BtnProfileCancel.Click += BtnProfileCancel_Click;
			// 
			// LblProfile
			// 
			LblProfile.AutoSize = true;
			LblProfile.Location = new System.Drawing.Point(26, 40);
			LblProfile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LblProfile.Name = "LblProfile";
			LblProfile.Size = new System.Drawing.Size(59, 15);
			LblProfile.TabIndex = 99;
			LblProfile.Text = "プロファイル";
			// 
			// LblSymbol
			// 
			LblSymbol.AutoSize = true;
			LblSymbol.Location = new System.Drawing.Point(292, 40);
			LblSymbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LblSymbol.Name = "LblSymbol";
			LblSymbol.Size = new System.Drawing.Size(50, 15);
			LblSymbol.TabIndex = 99;
			LblSymbol.Text = "通貨ペア";
			// 
			// LblSymbolName
			// 
			LblSymbolName.AutoSize = true;
			LblSymbolName.Location = new System.Drawing.Point(292, 165);
			LblSymbolName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			LblSymbolName.Name = "LblSymbolName";
			LblSymbolName.Size = new System.Drawing.Size(62, 15);
			LblSymbolName.TabIndex = 99;
			LblSymbolName.Text = "通貨ペア名";
			// 
			// TxtSymbolName
			// 
			TxtSymbolName.Enabled = false;
			TxtSymbolName.Location = new System.Drawing.Point(363, 165);
			TxtSymbolName.Margin = new System.Windows.Forms.Padding(2);
			TxtSymbolName.Name = "TxtSymbolName";
			TxtSymbolName.Size = new System.Drawing.Size(113, 23);
			TxtSymbolName.TabIndex = 12;
			// 
			// BtnSymbolCancel
			// 
			BtnSymbolCancel.Enabled = false;
			BtnSymbolCancel.Location = new System.Drawing.Point(314, 210);
			BtnSymbolCancel.Margin = new System.Windows.Forms.Padding(2);
			BtnSymbolCancel.Name = "BtnSymbolCancel";
			BtnSymbolCancel.Size = new System.Drawing.Size(78, 20);
			BtnSymbolCancel.TabIndex = 14;
			BtnSymbolCancel.Text = "Cancel";
			BtnSymbolCancel.UseVisualStyleBackColor = true;
			BtnSymbolCancel.Click += BtnSymbolCancel_Click;
			// 
			// BtnSymbolOk
			// 
			BtnSymbolOk.Enabled = false;
			BtnSymbolOk.Location = new System.Drawing.Point(396, 210);
			BtnSymbolOk.Margin = new System.Windows.Forms.Padding(2);
			BtnSymbolOk.Name = "BtnSymbolOk";
			BtnSymbolOk.Size = new System.Drawing.Size(78, 20);
			BtnSymbolOk.TabIndex = 13;
			BtnSymbolOk.Text = "OK";
			BtnSymbolOk.UseVisualStyleBackColor = true;
			BtnSymbolOk.Click += BtnSymbolOk_Click;
			// 
			// BtnCancel
			// 
			BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			BtnCancel.Location = new System.Drawing.Point(340, 240);
			BtnCancel.Margin = new System.Windows.Forms.Padding(2);
			BtnCancel.Name = "BtnCancel";
			BtnCancel.Size = new System.Drawing.Size(78, 20);
			BtnCancel.TabIndex = 16;
			BtnCancel.Text = "Cancel";
			BtnCancel.UseVisualStyleBackColor = true;
			BtnCancel.Click += BtnCancel_Click;
			// 
			// BtnOk
			// 
			BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			BtnOk.Location = new System.Drawing.Point(422, 240);
			BtnOk.Margin = new System.Windows.Forms.Padding(2);
			BtnOk.Name = "BtnOk";
			BtnOk.Size = new System.Drawing.Size(78, 20);
			BtnOk.TabIndex = 15;
			BtnOk.Text = "OK";
			BtnOk.UseVisualStyleBackColor = true;
			BtnOk.Click += BtnOk_Click;
			// 
			// LnkRegLicense
			// 
			LnkRegLicense.AutoSize = true;
			LnkRegLicense.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			LnkRegLicense.Location = new System.Drawing.Point(382, 9);
			LnkRegLicense.Name = "LnkRegLicense";
			LnkRegLicense.Size = new System.Drawing.Size(94, 20);
			LnkRegLicense.TabIndex = 100;
			LnkRegLicense.TabStop = true;
			LnkRegLicense.Text = "ライセンス登録";
			LnkRegLicense.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			LnkRegLicense.LinkClicked += LnkRegLicense_LinkClicked;
			// 
			// LblLKTitle
			// 
			LblLKTitle.AutoSize = true;
			LblLKTitle.Location = new System.Drawing.Point(26, 13);
			LblLKTitle.Name = "LblLKTitle";
			LblLKTitle.Size = new System.Drawing.Size(79, 15);
			LblLKTitle.TabIndex = 101;
			LblLKTitle.Text = "ライセンスコード:";
			// 
			// LblLicenseKey
			// 
			LblLicenseKey.AutoSize = true;
			LblLicenseKey.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			LblLicenseKey.Location = new System.Drawing.Point(111, 11);
			LblLicenseKey.Name = "LblLicenseKey";
			LblLicenseKey.Size = new System.Drawing.Size(47, 17);
			LblLicenseKey.TabIndex = 102;
			LblLicenseKey.Text = "未登録";
			LblLicenseKey.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ProfileSettingsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(511, 271);
			ControlBox = false;
			Controls.Add(LblLicenseKey);
			Controls.Add(LblLKTitle);
			Controls.Add(LnkRegLicense);
			Controls.Add(BtnCancel);
			Controls.Add(BtnOk);
			Controls.Add(BtnSymbolCancel);
			Controls.Add(BtnSymbolOk);
			Controls.Add(TxtSymbolName);
			Controls.Add(LblSymbolName);
			Controls.Add(LblSymbol);
			Controls.Add(LblProfile);
			Controls.Add(BtnProfileCancel);
			Controls.Add(BtnProfileOk);
			Controls.Add(TxtProfilePrefix);
			Controls.Add(LblMT4Prefix);
			Controls.Add(BtnSymbolDelete);
			Controls.Add(BtnSymbolEdit);
			Controls.Add(BtnSymbolCreate);
			Controls.Add(LstSymbol);
			Controls.Add(LblProfileName);
			Controls.Add(TxtProfileName);
			Controls.Add(BtnProfileCreate);
			Controls.Add(BtnProfileDelete);
			Controls.Add(BtnProfileEdit);
			Controls.Add(LstProfile);
			Margin = new System.Windows.Forms.Padding(2);
			Name = "ProfileSettingsForm";
			Text = "プロファイル編集";
			Load += ProfileSettingsForm_Load;
			Shown += ProfileSettingsForm_Shown;
			ResumeLayout(false);
			PerformLayout();
		}

		private System.Windows.Forms.ListBox LstProfile;
		private System.Windows.Forms.Button BtnProfileEdit;
		private System.Windows.Forms.Button BtnProfileDelete;
		private System.Windows.Forms.Button BtnProfileCreate;
		private System.Windows.Forms.TextBox TxtProfileName;
		private System.Windows.Forms.Label LblProfileName;
		private System.Windows.Forms.ListBox LstSymbol;
		private System.Windows.Forms.Button BtnSymbolCreate;
		private System.Windows.Forms.Button BtnSymbolEdit;
		private System.Windows.Forms.Button BtnSymbolDelete;
		private System.Windows.Forms.Label LblMT4Prefix;
		private System.Windows.Forms.TextBox TxtProfilePrefix;
		private System.Windows.Forms.Button BtnProfileOk;
		private System.Windows.Forms.Button BtnProfileCancel;
		private System.Windows.Forms.Label LblProfile;
		private System.Windows.Forms.Label LblSymbol;
		private System.Windows.Forms.Label LblSymbolName;
		private System.Windows.Forms.TextBox TxtSymbolName;
		private System.Windows.Forms.Button BtnSymbolCancel;
		private System.Windows.Forms.Button BtnSymbolOk;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnOk;
		private System.Windows.Forms.LinkLabel LnkRegLicense;
		private System.Windows.Forms.Label LblLKTitle;
		private System.Windows.Forms.Label LblLicenseKey;

		#endregion
	}
}
