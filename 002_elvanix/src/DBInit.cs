/*
 * Creates the SQLite settings database on first run. When settings.db does not exist yet, one
 * connection creates the profile, symbol and last_form_value tables, with symbol.profile referring
 * to profile.id. An existing file is opened and left unchanged. The last_form_value table made
 * here has only nine columns, and LastFormValue.CheckCols adds the rest later.
 */
using Microsoft.Data.Sqlite;

namespace elvanix
{
    internal class DBInit
    {
        private const string DB_FILENAME = "settings.db";
        public const string DB_CONNECT_STR = "Data Source=" + DB_FILENAME;
        public const string TRANSACTION_NAME = "ELVANIXR";

        public static void Init()
        {
            // Checked before Open, because opening a SQLite connection creates a missing file.
            // After that the file would always exist and no table would be made.
            bool isNewDB = !File.Exists(DB_FILENAME);

            using (var conn = new SqliteConnection(DB_CONNECT_STR))
            {
                conn.Open();

                using (var cmd = conn.CreateCommand())
                {
                    if (isNewDB) {
                        // Define the table creation SQL command
                        string createTableQueries = @"
CREATE TABLE profile (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  name TEXT,
  prefix TEXT,
  selected INTEGER DEFAULT 0
)";
                        cmd.CommandText = createTableQueries;
                        cmd.ExecuteNonQuery();

                        createTableQueries = @"
CREATE TABLE symbol (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  profile INTEGER,
  name TEXT,
  selected INTEGER DEFAULT 0,
  FOREIGN KEY (profile) REFERENCES profile(id)
)";
                        cmd.CommandText = createTableQueries;
                        cmd.ExecuteNonQuery();

                        createTableQueries = @"
CREATE TABLE last_form_value (
  sl REAL,
  lots REAL,
  tp REAL,
  risk REAL,
  auto_lots INTEGER,
  trade_type INTEGER,
  ls_opt_type INTEGER,
  diff_pips REAL,
  over_write INTEGER
)";
                        cmd.CommandText = createTableQueries;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
