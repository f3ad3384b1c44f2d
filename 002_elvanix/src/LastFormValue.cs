/*
 * Keeps the last values entered in a trading form as one row of the last_form_value table, in
 * nullable fields exposed through read-only properties. ReadFromDB first brings the table's
 * columns in line with m_colDefines, dropping unknown columns and adding missing ones, and then
 * loads the first row. WriteToDB replaces every row with a single new one built from its
 * arguments. C# null and SQL NULL map to each other in both directions. The table must already
 * exist, as DBInit.Init makes it, and on a fresh database ReadFromDB must run before WriteToDB,
 * since only CheckCols adds the four ATR columns that the insert names.
 */
using Microsoft.Data.Sqlite;
namespace elvanix
{
    internal class LastFormValue
    {
        private readonly string m_db_connStr;
        public double? Sl { get { return m_sl; } }
        public double? Lots { get { return m_lots; } }
        public double? Tp { get { return m_tp; } }
        public double? Risk { get { return m_risk; } }
        public long? AutoLots { get { return m_auto_lots; } }
        public long? TradeType { get { return m_trade_type; } }
        public long? LSOptType { get { return m_ls_opt_type; } }
        public double? DiffPips { get { return m_diff_pips; } }
        public long? OverWrite { get { return m_over_write; } }

        public long? SLATR { get { return m_sl_atr; } }
        public double? SLATRRatio { get { return m_sl_atr_ratio; } }
        public long? TPATR { get { return m_tp_atr; } }
        public double? TPATRRatio { get { return m_tp_atr_ratio; } }

        private double? m_sl;
        private double? m_lots;
        private double? m_tp;
        private double? m_risk;
        private long? m_auto_lots;
        private long? m_trade_type;
        private long? m_ls_opt_type;
        private double? m_diff_pips;
        private long? m_over_write;
        private long? m_sl_atr;
        private double? m_sl_atr_ratio;
        private long? m_tp_atr;
        private double? m_tp_atr_ratio;

        /// <summary>
        /// Maps each column name to its SQLite type for every column the table should have.
        /// CheckCols treats it as the full schema and pastes each name and type directly into ALTER
        /// TABLE text.
        /// </summary>
        private readonly Dictionary<string, string> m_colDefines;

        
        /// <summary>
        /// Only sets the connection string and schema; every value field stays null until
        /// ReadFromDB finds a row.
        /// </summary>
        public LastFormValue() {
            m_db_connStr = DBInit.DB_CONNECT_STR;

            m_colDefines = new Dictionary<string, string>
            {
                {"sl","REAL"},
                {"lots","REAL"},
                {"tp","REAL"},
                {"risk","REAL"},
                {"auto_lots","INTEGER"},
                {"trade_type","INTEGER"},
                {"ls_opt_type","INTEGER"},
                {"diff_pips","REAL"},
                {"over_write","INTEGER"},
                {"sl_atr","INTEGER"},
                {"sl_atr_ratio","REAL"},
                {"tp_atr","INTEGER"},
                {"tp_atr_ratio","REAL"}
            };
        }

        /// <summary>
        /// On an empty table Read returns false and the fields keep what they held before, which is
        /// null on a fresh instance. When there are several rows, only the first is used.
        /// </summary>
        public void ReadFromDB() {
            using (var conn = new SqliteConnection(m_db_connStr))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // Runs before the SELECT so that every column read by name below exists. A
                    // database from DBInit lacks sl_atr, sl_atr_ratio, tp_atr and tp_atr_ratio;
                    // CheckCols adds them as NULL, so those properties come back null.
                    CheckCols(conn, cmd);
                    string commandText = "SELECT * FROM last_form_value";
                    cmd.CommandText = commandText;
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // REAL columns come back as double and INTEGER columns as long,
                            // matching the casts in DblNvl and LngNvl.
                            m_sl = DblNvl(reader["sl"]);
                            m_lots = DblNvl(reader["lots"]);
                            m_tp = DblNvl(reader["tp"]);
                            m_risk = DblNvl(reader["risk"]);
                            m_auto_lots = LngNvl(reader["auto_lots"]);
                            m_trade_type = LngNvl(reader["trade_type"]);
                            m_ls_opt_type = LngNvl(reader["ls_opt_type"]);
                            m_diff_pips = DblNvl(reader["diff_pips"]);
                            m_over_write = LngNvl(reader["over_write"]);
                            m_sl_atr = LngNvl(reader["sl_atr"]);
                            m_sl_atr_ratio = DblNvl(reader["sl_atr_ratio"]);
                            m_tp_atr = LngNvl(reader["tp_atr"]);
                            m_tp_atr_ratio = DblNvl(reader["tp_atr_ratio"]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each argument may be null and is stored as SQL NULL. The DELETE and INSERT run as
        /// separate statements with no transaction, so if the insert throws, the table is left with
        /// no row.
        /// </summary>
        public void WriteToDB(
                double? sl,
                double? lots,
                double? tp,
                double? risk,
                long? auto_lots,
                long? trade_type,
                long? ls_opt_type,
                double? diff_pips,
                long? over_write,
                long? sl_atr,
                double? sl_atr_ratio,
                long? tp_atr,
                double? tp_atr_ratio
            )
        {
            using (var conn = new SqliteConnection(m_db_connStr))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // Clearing all rows first keeps the table at one row, so ReadFromDB reads the
                    // values of this write rather than an older row.
                    string commandText = "DELETE FROM last_form_value";
                    cmd.CommandText = commandText;
                    cmd.ExecuteNonQuery();
                    commandText = @"
INSERT INTO last_form_value(
    sl,
    lots,
    tp,
    risk,
    auto_lots,
    trade_type,
    ls_opt_type,
    diff_pips,
    over_write,
    sl_atr,
    sl_atr_ratio,
    tp_atr,
    tp_atr_ratio
) VALUES (
  @SL,
  @LOTS,
  @TP,
  @RISK,
  @AUTO_LOTS,
  @TRADE_TYPE,
  @LS_OPT_TYPE,
  @DIFF_PIPS,
  @OVER_WRITE,
  @SLATR,
  @SLATR_RATIO,
  @TPATR,
  @TPATR_RATIO
)";
                    cmd.CommandText = commandText;
                    cmd.Parameters.Clear();
                    // DbNvl turns a null argument into DBNull.Value so the column gets SQL NULL.
                    // For example, a null risk is stored as NULL and read back as null.
                    cmd.Parameters.Add(new SqliteParameter("@SL", DbNvl(sl)));
                    cmd.Parameters.Add(new SqliteParameter("@LOTS", DbNvl(lots)));
                    cmd.Parameters.Add(new SqliteParameter("@TP", DbNvl(tp)));
                    cmd.Parameters.Add(new SqliteParameter("@RISK", DbNvl(risk)));
                    cmd.Parameters.Add(new SqliteParameter("@AUTO_LOTS", DbNvl(auto_lots)));
                    cmd.Parameters.Add(new SqliteParameter("@TRADE_TYPE", DbNvl(trade_type)));
                    cmd.Parameters.Add(new SqliteParameter("@LS_OPT_TYPE", DbNvl(ls_opt_type)));
                    cmd.Parameters.Add(new SqliteParameter("@DIFF_PIPS", DbNvl(diff_pips)));
                    cmd.Parameters.Add(new SqliteParameter("@OVER_WRITE", DbNvl(over_write)));
                    cmd.Parameters.Add(new SqliteParameter("@SLATR", DbNvl(sl_atr)));
                    cmd.Parameters.Add(new SqliteParameter("@SLATR_RATIO", DbNvl(sl_atr_ratio)));
                    cmd.Parameters.Add(new SqliteParameter("@TPATR", DbNvl(tp_atr)));
                    cmd.Parameters.Add(new SqliteParameter("@TPATR_RATIO", DbNvl(tp_atr_ratio)));
                    cmd.ExecuteNonQuery();
                }
            }

        }
        private void CheckCols(SqliteConnection conn, SqliteCommand cmd) {
            string commandText = "PRAGMA table_info(last_form_value)";
            cmd.CommandText = commandText;
            using (var reader = cmd.ExecuteReader())
            {
                List<string> currentCols = new List<string>();
                while (reader.Read())
                {
                    string colVal = reader.GetString(1);
                    currentCols.Add(colVal);
                }
                foreach (string col in currentCols) {
                    if (!m_colDefines.ContainsKey(col)) { 
                        using (var delCmd = conn.CreateCommand()) {
                            commandText = "ALTER TABLE last_form_value DROP COLUMN " + col;
                            delCmd.CommandText = commandText;
                            delCmd.ExecuteNonQuery();
                        }
                    }
                }
                // Added columns hold NULL in the existing row. For a nine-column table from
                // DBInit, four ADD COLUMN statements run here.
                foreach (string key in m_colDefines.Keys)
                {
                    if (!currentCols.Contains(key))
                    {
                        using (var addCmd = conn.CreateCommand())
                        {
                            commandText = "ALTER TABLE last_form_value ADD COLUMN ";
                            commandText += key + " " + m_colDefines[key];
                            addCmd.CommandText = commandText;
                            addCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A null double? or long? boxes to null, so this one check covers every empty argument;
        /// any other value is passed through as is.
        /// </summary>
        private static object DbNvl(object? obj) {
            if (obj == null) {
                return DBNull.Value;
            }
            return obj;
        }
        /// <summary>
        /// Unboxes straight to double?, so a non-NULL value that comes back as any type other than
        /// double throws InvalidCastException.
        /// </summary>
        private static double? DblNvl(object value)
        {
            if (value == DBNull.Value)
            {
                return null;
            }
            return (double?)value;
        }
        /// <summary>
        /// Works the same as DblNvl but for long; a non-NULL value of any other type throws
        /// InvalidCastException.
        /// </summary>
        private static long? LngNvl(object value)
        {
            if (value == DBNull.Value)
            {
                return null;
            }
            return (long?)value;
        }
    }
}
