/*
 * Edits a ProfileInfo's profiles and their symbols through two side-by-side list panes, inside one
 * transaction that opens on Load and closes with the form's OK (commit) or Cancel (discard). Each
 * pane's create, edit and delete buttons only record a pending EDIT_MODE. The pane's OK handler
 * then applies it to ProfileInfo and patches the list box to match. The Set* helpers switch
 * enabled states so that only one pane is in an action at a time, and the form's OK/Cancel stay
 * locked until that action ends. A link hides the form to run license registration or
 * unregistration against the key held by TradeForm.
 */
using System.Windows.Forms;
using solsavik_license;

namespace elvanix
{
	internal partial class ProfileSettingsForm : Form
	{
		/// <summary>
		/// Pending action of the profile pane or the symbol pane, chosen by that pane's buttons and
		/// applied by its OK button; NONE means nothing is pending.
		/// </summary>
		private enum EDIT_MODE
		{
			NONE,
			CREATE,
			EDIT,
			DELETE
		}

		/// <summary>
		/// May be null; handlers then either skip the work or return early, and the list boxes stay
		/// empty.
		/// </summary>
		private readonly ProfileInfo m_profileInfo;
		/// <summary>
		/// Set by the profile create/edit/delete buttons, read by BtnProfileOk_Click and
		/// SetProfileControlsOnEditing, and reset to NONE after the pane's OK or Cancel.
		/// </summary>
		private EDIT_MODE m_profile_mode;
		private EDIT_MODE m_symbol_mode;
		/// <summary>
		/// Resolved by name whenever LstProfile gets a non-null selection; the symbol list and
		/// every symbol action work against this profile's Id.
		/// </summary>
		private Profile m_selected_profile;
		/// <summary>
		/// Resolved by name, within the selected profile, whenever LstSymbol gets a non-null
		/// selection; symbol edit and delete act on it.
		/// </summary>
		private Symbol m_selected_symbol;
		/// <summary>
		/// Supplies the license key shown in the header and receives the re-read key after the
		/// license dialogs close.
		/// </summary>
		private readonly TradeForm m_tradeForm;

		public ProfileSettingsForm(TradeForm tradeForm, ProfileInfo profileInfo)
		{
			InitializeComponent();

			m_tradeForm = tradeForm;
			m_profileInfo = profileInfo;
			m_selected_profile = null;
			m_selected_symbol = null;
		}

		/// <summary>
		/// Fills LstProfile in the order of ProfileInfo.Profiles, so each list item is a profile
		/// name that SelectProfile can map back to its object.
		/// </summary>
		private void ProfileSettingsForm_Load(System.Object sender, System.EventArgs e)
		{
			// プロファイルリストボックスの初期化（リストボックスの名称とデータの作成順序を入れ替えないこと）
			LstProfile.Items.Clear();
			if (m_profileInfo != null)
			{
				foreach (Profile profile in m_profileInfo.Profiles)
				{
					LstProfile.Items.Add(profile.Name);
				}
			}

			// 通貨ペアリストボックスの初期化
			LstSymbol.Items.Clear();

			// コントロールの初期化
			m_profile_mode = EDIT_MODE.NONE;
			m_symbol_mode = EDIT_MODE.NONE;

			SetProfileControlsOnInit();
			// No profile is selected yet, so the symbol pane is fully locked, reusing the same
			// state it has while a profile is being edited.
			SetSymbolControlsOnProfileEditing();

			SetFormOkCancelOnInit();

			// Opened after the lists are filled; BtnOk_Click commits it and BtnCancel_Click rolls
			// it back.
			m_profileInfo?.StartTransaction();  // トランザクション開始
		}

		private void ProfileSettingsForm_Shown(System.Object sender, System.EventArgs e)
		{
			// ライセンスキー情報の更新
			SetLicenseKeyLabels();
		}

		private void BtnOk_Click(System.Object sender, System.EventArgs e)
		{
			// Commits everything the pane OK buttons applied to ProfileInfo since Load, then hides
			// the form rather than disposing it.
			m_profileInfo?.EndTransaction(true);  // GUIでの入力を確定
			Visible = false;
			return;
		}

		private void BtnCancel_Click(System.Object sender, System.EventArgs e)
		{
			m_profileInfo?.EndTransaction(false);  // GUIでの入力を破棄
			Visible = false;
			return;
		}

		private void LstProfile_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// A cleared selection (for example after the selected item is removed) leaves the
			// panes as they are; the callers that cause it reset the controls themselves.
			if (LstProfile.SelectedIndex == -1 || LstProfile.SelectedItem == null)
			{
				return;
			}

			if (LstProfile.SelectedItem != null)
			{
				// Maps the shown name back to a Profile; the symbol list below is filtered by that
				// profile's Id.
				m_selected_profile = SelectProfile(LstProfile.SelectedItem.ToString());
			}

			LstSymbol.Items.Clear();
			if (m_profileInfo != null && m_selected_profile != null)
			{
				foreach (Symbol symbol in m_profileInfo.Symbols)
				{
					if (symbol.Profile == m_selected_profile.Id)
					{
						LstSymbol.Items.Add(symbol.Name);
					}
				}
			}

			// Profile edit and delete become available, the symbol pane offers only create until a
			// symbol is picked, and the form OK/Cancel open again.
			SetProfileControlsOnSelected();
			SetSymbolControlsOnInit();
			SetFormOkCancelOnInit();
		}

		private void BtnProfileCreate_Click(System.Object sender, System.EventArgs e)
		{
			// Only records the action; TxtProfileName and TxtProfilePrefix are already empty,
			// because every profile OK or Cancel clears them.
			m_profile_mode = EDIT_MODE.CREATE;

			SetProfileControlsOnEditing();
			SetSymbolControlsOnProfileEditing();
			SetFormOkCancelOnEditing();

			TxtProfileName.Focus();
		}

		private void BtnProfileEdit_Click(System.Object sender, System.EventArgs e)
		{
			m_profile_mode = EDIT_MODE.EDIT;
			TxtProfileName.Text = m_selected_profile?.Name;
			TxtProfilePrefix.Text = m_selected_profile?.Prefix;

			SetProfileControlsOnEditing();
			SetSymbolControlsOnProfileEditing();
			SetFormOkCancelOnEditing();

			TxtProfileName.Focus();
		}

		/// <summary>
		/// The name and prefix are only shown, read-only, for confirmation; nothing is removed
		/// until BtnProfileOk_Click.
		/// </summary>
		private void BtnProfileDelete_Click(System.Object sender, System.EventArgs e)
		{
			m_profile_mode = EDIT_MODE.DELETE;
			TxtProfileName.Text = m_selected_profile?.Name;
			TxtProfilePrefix.Text = m_selected_profile?.Prefix;

			SetProfileControlsOnEditing();
			SetSymbolControlsOnProfileEditing();
			SetFormOkCancelOnEditing();
		}

		/// <summary>
		/// Applies m_profile_mode to ProfileInfo, then patches LstProfile. Example: with items [A,
		/// B, C] and B selected, index is 1; EDIT replaces item 1 with the new text, and DELETE
		/// reselects index 1 and removes that item. Any failure returns with the mode and controls
		/// unchanged, so the user can correct the input or cancel.
		/// </summary>
		private void BtnProfileOk_Click(System.Object sender, System.EventArgs e)
		{
			if (m_profileInfo == null)
			{
				return;
			}

			// リストボックスの選択状態を保持しておく
			int index = m_selected_profile == null ? -1 : GetProfileIndexFromProfileName(m_selected_profile.Name);

			// ProfileAdd returns -1 on failure; ProfileEdit and ProfileDelete return false.
			switch (m_profile_mode)
			{
				case EDIT_MODE.CREATE:
					{
						// 新規作成を行う
						if (m_profileInfo.ProfileAdd(TxtProfileName.Text, TxtProfilePrefix.Text) == -1)
						{
							_ = MessageBox.Show("プロファイル名、Prefixに値がないか、他と重複しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						break;
					}

				case EDIT_MODE.EDIT:
					{
						// 選択中のプロファイルが有効か
						if (m_selected_profile == null)
						{
							return;
						}

						// 上書き保存を行う
						if (m_profileInfo.ProfileEdit(m_selected_profile, TxtProfileName.Text, TxtProfilePrefix.Text) == false)
						{
							_ = MessageBox.Show("プロファイル名、Prefixに値がないか、他と重複しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						// Renamed before the selection is restored below, so the SelectedIndexChanged
						// raised there finds the profile by its new name.
						LstProfile.Items[index] = TxtProfileName.Text;
						break;
					}

				case EDIT_MODE.DELETE:
					{
						// 選択中のプロファイルが有効か
						if (m_selected_profile == null)
						{
							return;
						}

						// 削除を行う
						if (m_profileInfo.ProfileDelete(m_selected_profile) == false)
						{
							_ = MessageBox.Show("不明なエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						break;
					}
			}

			// リストボックスの再構築
			LstProfile.SelectionMode = SelectionMode.One;
			// The editing state had set SelectionMode to None, so it is set back to One first.
			// Setting SelectedIndex raises LstProfile_SelectedIndexChanged, which re-resolves
			// m_selected_profile and refills the symbol list.
			if (index != -1)
			{
				LstProfile.SelectedIndex = index;
			}

			switch (m_profile_mode)
			{
				case EDIT_MODE.CREATE:
					{
						LstProfile.Items.Add(TxtProfileName.Text);
						// Selecting the appended item raises SelectedIndexChanged, so the new
						// profile becomes m_selected_profile and its symbols are listed.
						LstProfile.SelectedIndex = LstProfile.Items.Count - 1;     // 作成したプロファイルをハイライトさせる
						break;
					}

				case EDIT_MODE.DELETE:
					{
						if (LstProfile.SelectedItem != null)
						{
							// The selected item here is the one restored at index, i.e. the
							// profile just deleted from ProfileInfo.
							LstProfile.Items.Remove(LstProfile.SelectedItem);
						}
						break;
					}
			}

			// 編集テキストボックスをクリア
			TxtProfileName.Text = "";
			TxtProfilePrefix.Text = "";

			// コントロールの初期化
			if (m_profile_mode != EDIT_MODE.DELETE)
			{
				// After create or edit a profile is selected; after delete nothing is, so the else
				// branch returns to the initial state with the symbol pane locked.
				SetProfileControlsOnSelected();
				SetSymbolControlsOnInit();
			}
			else
			{
				// 削除モードの場合は通貨ペアのコントロールも初期化
				SetProfileControlsOnInit();
				SetSymbolControlsOnProfileEditing();
			}
			SetFormOkCancelOnInit();

			m_profile_mode = EDIT_MODE.NONE;
			return;
		}

		private void BtnProfileCancel_Click(System.Object sender, System.EventArgs e)
		{
			TxtProfileName.Text = "";
			TxtProfilePrefix.Text = "";

			// コントロールの初期化
			if (m_profile_mode == EDIT_MODE.CREATE)
			{
				// 新規作成のキャンセル処理
				SetProfileControlsOnInit();
				SetSymbolControlsOnProfileEditing();
				SetFormOkCancelOnInit();
			}
			else
			{
				// 新規作成以外のキャンセル処理
				SetProfileControlsOnSelected();
				SetSymbolControlsOnInit();
				SetFormOkCancelOnInit();
			}

			m_profile_mode = EDIT_MODE.NONE;
			return;
		}

		private void LstSymbol_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// A cleared selection leaves the symbol controls unchanged; the symbol OK and Cancel
			// handlers set the state themselves.
			if (LstSymbol.SelectedIndex == -1 || LstSymbol.SelectedItem == null)
			{
				return;   // 選択が解除されたらコントロールを操作しない
			}

			if (LstSymbol.SelectedItem != null)
			{
				m_selected_symbol = SelectSymbol(LstSymbol.SelectedItem.ToString());
			}

			SetSymbolControlsOnSelected();
			SetFormOkCancelOnInit();
		}

		private void BtnSymbolCreate_Click(System.Object sender, System.EventArgs e)
		{
			// The profile pane is locked while a symbol action is pending, so m_selected_profile
			// cannot change before BtnSymbolOk_Click uses its Id.
			m_symbol_mode = EDIT_MODE.CREATE;

			SetProfileControlsOnSymbolEditing();
			SetSymbolControlsOnEditing();
			SetFormOkCancelOnEditing();

			TxtSymbolName.Focus();
		}

		private void BtnSymbolEdit_Click(System.Object sender, System.EventArgs e)
		{
			m_symbol_mode = EDIT_MODE.EDIT;
			TxtSymbolName.Text = m_selected_symbol?.Name;

			SetProfileControlsOnSymbolEditing();
			SetSymbolControlsOnEditing();
			SetFormOkCancelOnEditing();

			TxtSymbolName.Focus();
		}

		private void BtnSymbolDelete_Click(System.Object sender, System.EventArgs e)
		{
			m_symbol_mode = EDIT_MODE.DELETE;
			// Shown only for confirmation; the text box stays disabled in delete mode.
			TxtSymbolName.Text = m_selected_symbol?.Name;

			SetProfileControlsOnSymbolEditing();
			SetSymbolControlsOnEditing();
			SetFormOkCancelOnEditing();
		}

		/// <summary>
		/// Same flow as BtnProfileOk_Click, but for the symbols of m_selected_profile. New symbols
		/// are added under that profile's Id, and the captured index is used to rename, reselect or
		/// remove the list item.
		/// </summary>
		private void BtnSymbolOk_Click(System.Object sender, System.EventArgs e)
		{
			if (m_profileInfo == null || m_selected_profile == null)
			{
				return;
			}

			// リストボックスの選択状態を保持しておく
			int index = m_selected_symbol == null ? -1 : GetSymbolIndexFromSymbolName(m_selected_symbol.Name);

			switch (m_symbol_mode)
			{
				case EDIT_MODE.CREATE:
					{
						// 新規作成を行う
						if (m_profileInfo.SymbolAdd(m_selected_profile.Id, TxtSymbolName.Text) == -1)
						{
							_ = MessageBox.Show("通貨ペア名に値がないか、他と重複しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						break;
					}

				case EDIT_MODE.EDIT:
					{
						// 選択中の通貨ペアが有効か
						if (m_selected_symbol == null)
						{
							return;
						}

						// 上書き保存を行う
						if (m_profileInfo.SymbolEdit(m_selected_symbol, TxtSymbolName.Text) == false)
						{
							_ = MessageBox.Show("通貨ペア名に値がないか、他と重複しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						// Renamed in place before the selection is restored below, so the
						// SelectedIndexChanged raised there resolves the symbol by its new name.
						LstSymbol.Items[index] = TxtSymbolName.Text;
						break;
					}

				case EDIT_MODE.DELETE:
					{
						// 選択中の通貨ペアが有効か
						if (m_selected_symbol == null)
						{
							return;
						}

						// 削除を行う
						if (m_profileInfo.SymbolDelete(m_selected_symbol) == false)
						{
							_ = MessageBox.Show("不明なエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						break;
					}
			}

			// 通貨ペアリストボックスの再構築
			LstSymbol.SelectionMode = SelectionMode.One;
			// SelectionMode was None during editing and is set back to One first; restoring the
			// index re-runs LstSymbol_SelectedIndexChanged.
			if (index != -1)
			{
				LstSymbol.SelectedIndex = index;
			}

			switch (m_symbol_mode)
			{
				case EDIT_MODE.CREATE:
					{
						LstSymbol.Items.Add(TxtSymbolName.Text);
						LstSymbol.SelectedIndex = LstSymbol.Items.Count - 1;     // 作成した通貨ペアをハイライトさせる
						break;
					}

				case EDIT_MODE.DELETE:
					{
						if (LstSymbol.SelectedItem != null)
						{
							LstSymbol.Items.Remove(LstSymbol.SelectedItem);
						}
						break;
					}
			}

			// 編集テキストボックスをクリア
			TxtSymbolName.Text = "";

			// コントロールの初期化
			SetProfileControlsOnSelected();
			// After a delete no symbol is selected, so only create is offered; otherwise the
			// restored or new selection enables edit and delete.
			if (m_symbol_mode != EDIT_MODE.DELETE)
			{
				SetSymbolControlsOnSelected();
			}
			else
			{
				SetSymbolControlsOnInit();
			}
			SetFormOkCancelOnInit();

			m_symbol_mode = EDIT_MODE.NONE;
			return;
		}

		private void BtnSymbolCancel_Click(System.Object sender, System.EventArgs e)
		{
			TxtSymbolName.Text = "";
			// コントロールの初期化
			SetProfileControlsOnSelected();
			// Cancelling create returns to the state with nothing selected; cancelling edit or
			// delete keeps the symbol that was selected.
			if (m_symbol_mode == EDIT_MODE.CREATE)
			{
				SetSymbolControlsOnInit();
			}
			else
			{
				SetSymbolControlsOnSelected();
			}
			SetFormOkCancelOnInit();

			m_symbol_mode = EDIT_MODE.NONE;
			return;
		}

		private void LnkRegLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The form is hidden while the modal license dialog runs, then shown again after the
			// labels are refreshed.
			Hide();

			// ライセンスキー登録とライセンスキー登録解除の切り替えを行う。
			if (m_tradeForm.m_licenseKey == string.Empty || m_tradeForm.m_licenseKey == null)
			{
				// ライセンスキーの登録
				using (FrmReg licenseFrmReg = new FrmReg(1))
				{
					_ = licenseFrmReg.ShowDialog();
				}
			}
			else
			{
				// ライセンスキーの登録解除
				using (FrmUnreg licenseFrmUnreg = new FrmUnreg(1, m_tradeForm.m_licenseKey))
				{
					_ = licenseFrmUnreg.ShowDialog();
				}
			}
			// ライセンスキーの更新
			m_tradeForm.m_licenseKey = TradeForm.GetRegisteredLicenseKey();
			// ライセンスキー情報の更新
			SetLicenseKeyLabels();
			// フォームの再表示
			Show();
		}

		// プロファイル側コントロール：初期状態
		private void SetProfileControlsOnInit()
		{
			LstProfile.SelectionMode = SelectionMode.One;
			BtnProfileCreate.Enabled = true;
			BtnProfileEdit.Enabled = false;
			BtnProfileDelete.Enabled = false;
			TxtProfileName.Enabled = false;
			TxtProfilePrefix.Enabled = false;
			BtnProfileOk.Enabled = false;
			BtnProfileCancel.Enabled = false;
		}

		// プロファイル側コントロール：プロファイル編集中
		private void SetProfileControlsOnEditing()
		{
			// SelectionMode None keeps the user from switching profiles while an action is
			// pending.
			LstProfile.SelectionMode = SelectionMode.None;
			BtnProfileCreate.Enabled = false;
			BtnProfileEdit.Enabled = false;
			BtnProfileDelete.Enabled = false;
			// In delete mode the text boxes only display the profile being deleted.
			if (m_profile_mode != EDIT_MODE.DELETE)
			{
				TxtProfileName.Enabled = true;
				TxtProfilePrefix.Enabled = true;
			}
			else
			{
				// 削除モードでは入力不可
				TxtProfileName.Enabled = false;
				TxtProfilePrefix.Enabled = false;
			}
			BtnProfileOk.Enabled = true;
			BtnProfileCancel.Enabled = true;
		}

		// プロファイル側コントロール：プロファイル選択中
		private void SetProfileControlsOnSelected()
		{
			LstProfile.SelectionMode = SelectionMode.One;
			BtnProfileCreate.Enabled = true;
			BtnProfileEdit.Enabled = true;
			BtnProfileDelete.Enabled = true;
			TxtProfileName.Enabled = false;
			TxtProfilePrefix.Enabled = false;
			BtnProfileOk.Enabled = false;
			BtnProfileCancel.Enabled = false;
		}

		// プロファイル側コントロール：通貨ペア編集中
		private void SetProfileControlsOnSymbolEditing()
		{
			LstProfile.SelectionMode = SelectionMode.None;
			BtnProfileCreate.Enabled = false;
			BtnProfileEdit.Enabled = false;
			BtnProfileDelete.Enabled = false;
			TxtProfileName.Enabled = false;
			TxtProfilePrefix.Enabled = false;
			BtnProfileOk.Enabled = false;
			BtnProfileCancel.Enabled = false;
		}

		// 通貨ペア側コントロール：初期状態
		private void SetSymbolControlsOnInit()
		{
			// Symbol create depends only on whether any profile exists, not on whether one is
			// selected.
			if (LstProfile.Items.Count > 0)
			{
				LstSymbol.SelectionMode = SelectionMode.One;
				BtnSymbolCreate.Enabled = true;
			}
			else
			{
				// プロファイルがなければ通貨ペアは操作不可
				LstSymbol.SelectionMode = SelectionMode.None;
				BtnSymbolCreate.Enabled = false;
			}
			BtnSymbolEdit.Enabled = false;
			BtnSymbolDelete.Enabled = false;
			TxtSymbolName.Enabled = false;
			BtnSymbolOk.Enabled = false;
			BtnSymbolCancel.Enabled = false;
		}

		// 通貨ペア側コントロール：通貨ペア編集中
		private void SetSymbolControlsOnEditing()
		{
			LstSymbol.SelectionMode = SelectionMode.None;
			BtnSymbolCreate.Enabled = false;
			BtnSymbolEdit.Enabled = false;
			BtnSymbolDelete.Enabled = false;
			if (m_symbol_mode != EDIT_MODE.DELETE)
			{
				TxtSymbolName.Enabled = true;
			}
			else
			{
				// 削除モードでは入力不可
				TxtSymbolName.Enabled = false;
			}
			BtnSymbolOk.Enabled = true;
			BtnSymbolCancel.Enabled = true;
		}

		// 通貨ペア側コントロール：通貨ペア選択中
		private void SetSymbolControlsOnSelected()
		{
			LstSymbol.SelectionMode = SelectionMode.One;
			BtnSymbolCreate.Enabled = true;
			BtnSymbolEdit.Enabled = true;
			BtnSymbolDelete.Enabled = true;
			TxtSymbolName.Enabled = false;
			BtnSymbolOk.Enabled = false;
			BtnSymbolCancel.Enabled = false;
		}

		// 通貨ペア側コントロール：プロファイル編集中
		private void SetSymbolControlsOnProfileEditing()
		{
			LstSymbol.SelectionMode = SelectionMode.None;
			BtnSymbolCreate.Enabled = false;
			BtnSymbolEdit.Enabled = false;
			BtnSymbolDelete.Enabled = false;
			TxtSymbolName.Enabled = false;
			BtnSymbolOk.Enabled = false;
			BtnSymbolCancel.Enabled = false;
		}

		// フォームのOK/Cancel：操作可能
		private void SetFormOkCancelOnInit()
		{
			// These are the only helpers that touch the form's OK/Cancel, which stay disabled
			// while any pane action is pending so the transaction is not ended mid-edit.
			BtnOk.Enabled = true;
			BtnCancel.Enabled = true;
		}

		// フォームのOK/Cancel：編集中は操作不可
		private void SetFormOkCancelOnEditing()
		{
			BtnOk.Enabled = false;
			BtnCancel.Enabled = false;
		}

		// プロファイル名からプロファイルを取得
		private Profile SelectProfile(string profileName)
		{
			// Linear search that returns the first profile whose name matches exactly, or null;
			// callers treat null as no selection.
			if (m_profileInfo == null || profileName == null)
			{
				return null;
			}

			foreach (Profile profile in m_profileInfo.Profiles)
			{
				if (profile.Name == profileName)
				{
					return profile;
				}
			}
			return null;
		}

		// 通貨ペア名から通貨ペアを取得
		private Symbol SelectSymbol(string symbolName)
		{
			// Matches on name among the selected profile's symbols, as the same name may stand
			// under another profile.
			if (m_profileInfo == null || symbolName == null)
			{
				return null;
			}

			foreach (Symbol symbol in m_profileInfo.Symbols)
			{
				if (symbol.Name == symbolName && symbol.Profile == m_selected_profile?.Id)
				{
					return symbol;
				}
			}
			return null;
		}

		// プロファイル名からリストボックスのインデックスを取得
		private int GetProfileIndexFromProfileName(string profileName)
		{
			// Exact match on the item text; -1 when absent, in which case the OK handlers restore
			// no selection.
			for (int i = 0; i < LstProfile.Items.Count; i++)
			{
				if (LstProfile.Items[i].ToString() == profileName)
				{
					return i;
				}
			}
			return -1;
		}

		// 通貨ペア名からリストボックスのインデックスを取得
		private int GetSymbolIndexFromSymbolName(string symbolName)
		{
			for (int i = 0; i < LstSymbol.Items.Count; i++)
			{
				if (LstSymbol.Items[i].ToString() == symbolName)
				{
					return i;
				}
			}
			return -1;
		}

		// ライセンスキー表示とリンク文言の更新
		private void SetLicenseKeyLabels()
		{
			// Only an empty key shows the unregistered texts. Any other key, with null passed as
			// an empty string, is shown through MaskLicenseKeyTail, and the link then offers
			// unregistering.
			if (m_tradeForm.m_licenseKey == string.Empty)
			{
				LblLicenseKey.Text = "未登録";
				LnkRegLicense.Text = "ライセンス登録";
				return;
			}

			LblLicenseKey.Text = LicenseKeyFormat.MaskLicenseKeyTail(m_tradeForm.m_licenseKey ?? "");
			LnkRegLicense.Text = "ライセンス登録解除";
		}
	}
}
