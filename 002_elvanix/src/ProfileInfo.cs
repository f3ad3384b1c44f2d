/*
 * Keeps in-memory lists of profiles and their symbols that mirror the profile and symbol tables of
 * an SQLite database. ReadFromDB loads both tables, and later edits go through the connection
 * opened by StartTransaction. Each add, edit or delete method checks its input and uniqueness
 * against the lists, writes to the database, and changes the lists only after the SQL succeeds, so
 * both stay in step. StartTransaction also snapshots the lists, and EndTransaction either commits
 * or rolls back and restores that snapshot, closing the connection in both cases. SelectSymbol
 * works on its own connection.
 */
using Microsoft.Data.Sqlite;

namespace elvanix {
	internal class ProfileInfo {
		/// <summary>
		/// The lists only change after an editing method's SQL has succeeded.
		/// </summary>
		readonly List<Profile> m_profiles;
		readonly List<Symbol>  m_symbols;
		/// <summary>
		/// This is a relative data source, so settings.db resolves against the process's current
		/// working directory.
		/// </summary>
		readonly string        m_db_connStr;

		/// <summary>
		/// Set only between StartTransaction and EndTransaction; each add, edit and delete method
		/// returns -1 or false while it is null.
		/// </summary>
		SqliteConnection? m_conn;
		SqliteTransaction? m_tran;
		/// <summary>
		/// Deep snapshot taken by StartTransaction and put back by Restore on rollback.
		/// </summary>
		ProfileInfo? m_backup;

		public ProfileInfo() {
			m_profiles = new List<Profile>();
			m_symbols = new List<Symbol>();
			m_db_connStr = "Data Source=settings.db";
			m_backup = null;
		}

		public List<Profile> Profiles { get => m_profiles; }
		public List<Symbol> Symbols { get => m_symbols; }

		/// <summary>
		/// Appends every row to the lists without clearing them first; the id, profile and selected
		/// columns must hold integers for the casts to long to succeed.
		/// </summary>
		public void ReadFromDB() {
			using (SqliteConnection db = new SqliteConnection(m_db_connStr)) {
				db.Open();
				using (SqliteCommand cmd = db.CreateCommand()) {
					string query;

					// プロファイルテーブルの読込
					query = "SELECT * FROM profile ORDER BY id";
					cmd.CommandText = query;
					using (SqliteDataReader reader = cmd.ExecuteReader()) {
						while (reader.Read()) {
							Profile profile = new Profile(
								(long)reader["id"],
								reader["name"].ToString() ?? "",
								reader["prefix"].ToString() ?? "",
								(long)reader["selected"]
								);
							m_profiles.Add(profile);
						}
					}

					// シンボルテーブルの読込
					query = "SELECT * FROM symbol ORDER BY profile, id";
					cmd.CommandText = query;
					using (SqliteDataReader reader = cmd.ExecuteReader()) {
						while (reader.Read()) {
							Symbol symbol = new Symbol(
								(long)reader["id"],
								(long)reader["profile"],
								reader["name"].ToString() ?? "",
								(long)reader["selected"]
								);
							m_symbols.Add(symbol);
						}
					}
				}
			}
		}

		/// <summary>
		/// Must precede any add, edit or delete; the snapshot lets a rollback undo the lists as
		/// well as the database.
		/// </summary>
		public void StartTransaction() {
			m_conn = new SqliteConnection(m_db_connStr);
			m_conn.Open();
			m_tran = m_conn.BeginTransaction();
			m_backup = Copy();
		}

		public void EndTransaction(bool commit) {
			if (commit) {
				m_tran?.Commit();
			} else {
				// If StartTransaction was never called, Restore finds no snapshot and leaves both
				// lists empty.
				m_tran?.Rollback();
				Restore();
			}
			m_conn?.Close(); //	トランザクションの完了と同時にコネクションも閉じる
			m_conn = null;
		}

		/// <summary>
		/// Returns the new row id, or -1 when a field is empty, any profile already uses the name
		/// or prefix, the insert fails or no transaction is open; with an existing profile A/a,
		/// adding B/a returns -1 because the prefix matches.
		/// </summary>
		public long ProfileAdd(string name, string prefix) {
			//	入力チェック
			if (name == string.Empty || prefix == string.Empty) {
				return -1;
			}

			//	キー重複チェック
			foreach (Profile profile in m_profiles) {
				if (profile.Name == name || profile.Prefix == prefix) {
					return -1;
				}
			}

			long id = -1;
			if (m_conn != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	INSERT処理
					string query = "INSERT INTO profile (name, prefix) values (@NAME, @PREFIX)";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@NAME", name));
					cmd.Parameters.Add(new SqliteParameter("@PREFIX", prefix));
					if (cmd.ExecuteNonQuery() <= 0) {
						return -1;
					}

					//	INSERT処理した行IDを取得
					query = "SELECT LAST_INSERT_ROWID()";
					// The rowid is read on the same connection because SQLite tracks the last
					// inserted rowid per connection.
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					id = (long)(cmd.ExecuteScalar() ?? -1);

					//	プロファイル管理コレクションにも追加する
					if (id != -1) {
						// In the list, new profiles start with Selected set to 0.
						m_profiles.Add(new Profile(id, name, prefix, 0));
					}
				}
			}
			return id;
		}

		/// <summary>
		/// Only the profile with the same id is exempt from the uniqueness check, so keeping its
		/// current name while changing the prefix succeeds; returns false when the id is not in the
		/// list or no transaction is open.
		/// </summary>
		public bool ProfileEdit(Profile profile, string name, string prefix) {
			//	入力チェック
			if (name == string.Empty || prefix == string.Empty) {
				return false;
			}

			//	キー重複チェック
			Profile? target_profile = null;
			foreach (Profile p in m_profiles) {
				if (p.Id == profile.Id) {
					target_profile = p;
				} else {
					if (p.Name == name || p.Prefix == prefix) {
						return false;
					}
				}
			}

			if (m_conn != null && target_profile != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	UPDATE処理
					string query = "UPDATE profile SET name=@NAME, prefix=@PREFIX WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@NAME", name));
					cmd.Parameters.Add(new SqliteParameter("@PREFIX", prefix));
					cmd.Parameters.Add(new SqliteParameter("@ID", target_profile.Id));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	プロファイル管理コレクションにも反映する
					target_profile.Name = name;
					target_profile.Prefix = prefix;
				}
			} else {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Removes the profile's symbols first, then the profile itself, in both the database and
		/// the lists.
		/// </summary>
		public bool ProfileDelete(Profile profile) {
			//	プロファイル管理コレクション検索
			Profile? target_profile = null;
			foreach (Profile p in m_profiles) {
				if (p.Id == profile.Id) {
					target_profile = p;
					break;
				}
			}

			if (target_profile == null) {
				return false;
			}

			if (m_conn != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	親であるプロファイルを削除するので、子であるシンボルも削除する
					string query = "DELETE FROM symbol WHERE profile=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@ID", target_profile.Id));
					// Deleting zero symbols is accepted because a profile may have none; only the
					// profile delete below must hit a row.
					if (cmd.ExecuteNonQuery() < 0) {
						return false;
					}

					//	併せてシンボル管理コレクションからも削除する
					for (int i = m_symbols.Count - 1; i >= 0; i--) {
						if (m_symbols[i].Profile == target_profile.Id)
							m_symbols.Remove(m_symbols[i]);
					}

					//	プロファイルの削除
					query = "DELETE FROM profile WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@ID", target_profile.Id));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	プロファイル管理コレクションからも削除する
					m_profiles.Remove(target_profile);
				}
			} else {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Symbol names need only be unique within one profile, so two profiles may each hold a
		/// symbol X; returns the new id, or -1 on an empty name, unknown profile, duplicate, failed
		/// insert or missing transaction.
		/// </summary>
		public long SymbolAdd(long profile_id, string name) {
			//	入力チェック
			if (name == string.Empty) {
				return -1;
			}

			//	プロファイルIDの存在チェック
			Profile? profile = null;
			foreach (Profile p in m_profiles) {
				if (p.Id == profile_id) {
					profile = p;
					break;
				}
			}
			if (profile == null) {
				return -1;
			}

			//	プロファイル内のキー存在チェック
			foreach (Symbol s in m_symbols) {
				if (s.Profile == profile.Id && s.Name == name) {
					return -1;
				}
			}

			long id = -1;
			if (m_conn != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	INSERT処理
					string query = "INSERT INTO symbol (profile, name) values (@PROFILE, @NAME)";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@PROFILE", profile.Id));
					cmd.Parameters.Add(new SqliteParameter("@NAME", name));
					if (cmd.ExecuteNonQuery() <= 0) {
						return -1;
					}

					//	INSERT処理した行IDを取得
					query = "SELECT LAST_INSERT_ROWID()";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					id = (long)(cmd.ExecuteScalar() ?? -1);

					//	シンボル管理コレクションにも追加する
					if (id != -1) {
						m_symbols.Add(new Symbol(id, profile.Id, name, 0));
					}
				}
			}
			return id;
		}

		public bool SymbolEdit(Symbol symbol, string name) {
			//	入力チェック
			if (name == string.Empty) {
				return false;
			}

			//	キー重複チェック
			Symbol? target_symbol = null;
			foreach (Symbol s in m_symbols) {
				// Only symbols of the argument's profile are compared, and the target must be
				// found among them, so a matching id under another profile is not edited.
				if (s.Profile == symbol.Profile) {
					if (s.Id == symbol.Id) {
						target_symbol = s;
					} else {
						if (s.Name == name) {
							return false;
						}
					}
				}
			}

			if (m_conn != null && target_symbol != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	UPDATE処理
					string query = "UPDATE symbol SET name=@NAME WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@NAME", name));
					cmd.Parameters.Add(new SqliteParameter("@ID", target_symbol.Id));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	シンボル管理コレクションにも反映する
					target_symbol.Name = name;
				}
			} else {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false when the id is not in the list or no transaction is open.
		/// </summary>
		public bool SymbolDelete(Symbol symbol) {
			//	シンボル管理コレクション検索
			Symbol? target_symbol = null;
			foreach (Symbol s in m_symbols) {
				if (s.Id == symbol.Id) {
					target_symbol = s;
					break;
				}
			}

			if (m_conn != null && target_symbol != null) {
				using (SqliteCommand cmd = m_conn.CreateCommand()) {
					//	シンボルの削除
					string query = "DELETE FROM symbol WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@ID", target_symbol.Id));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	シンボル管理コレクションからも削除する
					m_symbols.Remove(target_symbol);
				}
			} else {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The returned list is new and keeps the stored order, but its Symbol objects are the live
		/// ones, so changing them changes this instance's data.
		/// </summary>
		public List<Symbol> GetSymbols(Profile profile) {
			List<Symbol> symbols = new List<Symbol>();

			foreach (Symbol s in m_symbols) {
				if (s.Profile == profile.Id) {
					symbols.Add(s);
				}
			}
			return symbols;
		}

		/// <summary>
		/// Updates only the database, on its own connection rather than the transaction one; the
		/// Selected values in the lists stay as they are.
		/// </summary>
		public bool SelectSymbol(Symbol symbol) {
			//	シンボルID検索
			Symbol? target_symbol = null;
			foreach (Symbol s in m_symbols) {
				if (s.Id == symbol.Id) {
					target_symbol = s;
					break;
				}
			}

			if (target_symbol == null) {
				return false;
			}

			using (SqliteConnection conn = new SqliteConnection(m_db_connStr)) {
				conn.Open();
				using (SqliteCommand cmd = conn.CreateCommand()) {
					//	プロファイルを未選択扱いにする
					string query = "UPDATE profile SET selected = 0";
					cmd.CommandText = query;
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	指定したプロファイルを選択したことにする
					query = "UPDATE profile SET selected = 1 WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@ID", target_symbol.Profile));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	シンボルを未選択扱いにする
					query = "UPDATE symbol SET selected = 0";
					cmd.Parameters.Clear();
					cmd.CommandText = query;
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}

					//	指定したシンボルを選択したことにする
					query = "UPDATE symbol SET selected = 1 WHERE id=@ID";
					cmd.CommandText = query;
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqliteParameter("@ID", target_symbol.Id));
					if (cmd.ExecuteNonQuery() <= 0) {
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds new Profile and Symbol objects, so later setter calls on the live ones, such as
		/// in ProfileEdit, leave the snapshot unchanged.
		/// </summary>
		ProfileInfo? Copy() {
			ProfileInfo info = new ProfileInfo();

			foreach (Profile p in m_profiles) {
				info.m_profiles.Add(new Profile(p.Id, p.Name, p.Prefix, p.Selected));
			};
			foreach (Symbol s in m_symbols) {
				info.m_symbols.Add(new Symbol(s.Id, s.Profile, s.Name, s.Selected));
			}

			return info;
		}

		/// <summary>
		/// Copies out of the snapshot again instead of adopting its objects, so the same snapshot
		/// stays intact for another restore.
		/// </summary>
		void Restore() {
			m_profiles.Clear();
			m_symbols.Clear();
			if (m_backup != null) {
				foreach (Profile profile in m_backup.m_profiles) {
					m_profiles.Add(new Profile(profile.Id, profile.Name, profile.Prefix, profile.Selected));
				}
				foreach (Symbol symbol in m_backup.m_symbols) {
					m_symbols.Add(new Symbol(symbol.Id, symbol.Profile, symbol.Name, symbol.Selected));
				}
			}
		}
	}
}
