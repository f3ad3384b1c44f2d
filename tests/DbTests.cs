/*
 * These tests exercise DBInit, ProfileInfo and LastFormValue against the SQLite file named by
 * DBInit.DB_CONNECT_STR. Each test checks the objects' own lists and also reads the file back with
 * plain SQL through Rows, so a change that lives only in memory is caught. The tests show the
 * rules for ProfileInfo changes. Adds and edits are refused outside StartTransaction,
 * EndTransaction(true) commits, and EndTransaction(false) restores both the lists and the file.
 * SelectSymbol writes without a transaction. Every test starts from DBInit.Init inside Ui.Run.
 */
using elvanix;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class DbTests
    {
        /// <summary>
        /// Opens a fresh connection for each query and flattens every row into one string with its
        /// columns joined by "|". A test can then compare whole rows, such as "EURUSD|0", with a
        /// single Assert.Equal.
        /// </summary>
        static List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using var conn = new SqliteConnection(DBInit.DB_CONNECT_STR);
            conn.Open();
            using var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
                rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString())));
            return rows;
        }

        [Fact]
        public void InitCreatesTheTablesOnceAndLeavesAnExistingFileAlone() => Ui.Run(ui =>
        {
            DBInit.Init();
            // The NOT LIKE filter drops SQLite's own tables, such as sqlite_sequence, which
            // AUTOINCREMENT creates. ORDER BY gives a fixed order to compare against.
            Assert.Equal(new[] { "last_form_value", "profile", "symbol" },
                Rows("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%' ORDER BY name"));

            var info = new ProfileInfo();
            info.StartTransaction();
            info.ProfileAdd("A", "PA");
            info.EndTransaction(true);
            // A second Init after data has been committed must not recreate the tables or clear
            // them. The single row added in between is still read back.
            DBInit.Init();
            Assert.Equal(new[] { "1|A|PA|0" }, Rows("SELECT * FROM profile"));
        });

        [Fact]
        public void CommittedProfilesAndSymbolsAreReadBackByANewProfileInfo() => Ui.Run(ui =>
        {
            DBInit.Init();
            var info = new ProfileInfo();
            info.ReadFromDB();
            info.StartTransaction();
            long a = info.ProfileAdd("A", "PA");
            long b = info.ProfileAdd("B", "PB");
            Assert.NotEqual(-1, info.SymbolAdd(a, "EURUSD"));
            Assert.NotEqual(-1, info.SymbolAdd(b, "EURUSD"));
            // Profiles[1] is B, because the list keeps insertion order. Its only symbol is renamed
            // through GetSymbols, which returns that profile's symbols.
            Assert.True(info.ProfileEdit(info.Profiles[1], "B2", "PB2"));
            Assert.True(info.SymbolEdit(info.GetSymbols(info.Profiles[1])[0], "GBPUSD"));
            info.EndTransaction(true);

            var read = new ProfileInfo();
            read.ReadFromDB();
            Assert.Equal(new[] { "A/PA", "B2/PB2" }, read.Profiles.Select(p => p.Name + "/" + p.Prefix));
            // The Profile value of each symbol equals the id returned by ProfileAdd, so the
            // returned ids are the stored row ids.
            Assert.Equal(new[] { $"{a}:EURUSD", $"{b}:GBPUSD" }, read.Symbols.Select(s => s.Profile + ":" + s.Name));

            // No transaction is open here. SelectSymbol writes at once and sets selected to 1 on
            // both the chosen symbol and its profile, and to 0 on every other row, as the two
            // queries below show.
            Assert.True(read.SelectSymbol(read.Symbols[1]));
            Assert.Equal(new[] { "A|0", "B2|1" }, Rows("SELECT name, selected FROM profile ORDER BY id"));
            Assert.Equal(new[] { "EURUSD|0", "GBPUSD|1" }, Rows("SELECT name, selected FROM symbol ORDER BY id"));

            read.StartTransaction();
            Assert.True(read.ProfileDelete(read.Profiles[0]));
            read.EndTransaction(true);
            // Deleting profile A also removes its symbol EURUSD from the file, leaving only B2's
            // GBPUSD.
            Assert.Equal(new[] { "GBPUSD" }, Rows("SELECT name FROM symbol"));
        });

        [Fact]
        public void RollbackRestoresTheListsAndTheFile() => Ui.Run(ui =>
        {
            DBInit.Init();
            var info = new ProfileInfo();
            info.StartTransaction();
            long a = info.ProfileAdd("A", "PA");
            info.SymbolAdd(a, "EURUSD");
            info.EndTransaction(true);

            info.StartTransaction();
            info.ProfileEdit(info.Profiles[0], "X", "PX");
            info.SymbolEdit(info.Symbols[0], "USDJPY");
            info.SymbolAdd(a, "GBPUSD");
            info.ProfileAdd("B", "PB");
            // The rollback has to undo an edit of each kind, a symbol add and a profile add. The
            // asserts below check the in-memory lists as well as the file.
            info.EndTransaction(false);

            Assert.Equal(new[] { "A/PA" }, info.Profiles.Select(p => p.Name + "/" + p.Prefix));
            Assert.Equal(new[] { "EURUSD" }, info.Symbols.Select(s => s.Name));
            Assert.Equal(new[] { "A|PA" }, Rows("SELECT name, prefix FROM profile"));
            Assert.Equal(new[] { "EURUSD" }, Rows("SELECT name FROM symbol"));
        });

        [Fact]
        public void EmptyOrDuplicateInputIsRefused() => Ui.Run(ui =>
        {
            DBInit.Init();
            var info = new ProfileInfo();
            // Without StartTransaction the add is refused with -1 rather than written.
            Assert.Equal(-1, info.ProfileAdd("A", "PA"));   // no transaction
            info.StartTransaction();
            long a = info.ProfileAdd("A", "PA");
            long b = info.ProfileAdd("B", "PB");
            // An empty name or prefix is refused, and so is a name or prefix already used by
            // another profile: "A" and "PA" each clash with the first profile.
            Assert.Equal(-1, info.ProfileAdd("", "PC"));
            Assert.Equal(-1, info.ProfileAdd("C", ""));
            Assert.Equal(-1, info.ProfileAdd("A", "PC"));
            Assert.Equal(-1, info.ProfileAdd("C", "PA"));
            // Renaming B to the existing name A is refused. Saving B with its own values passes,
            // so the duplicate check leaves out the profile being edited.
            Assert.False(info.ProfileEdit(info.Profiles[1], "A", "PB"));
            Assert.False(info.ProfileEdit(info.Profiles[1], "B", ""));
            Assert.True(info.ProfileEdit(info.Profiles[1], "B", "PB"));

            info.SymbolAdd(a, "EURUSD");
            long s2 = info.SymbolAdd(a, "GBPUSD");
            // Symbol names only have to be unique within one profile. EURUSD is refused a second
            // time under A but accepted under B, and profile id 99, which does not exist, is
            // refused.
            Assert.Equal(-1, info.SymbolAdd(a, "EURUSD"));
            Assert.Equal(-1, info.SymbolAdd(a, ""));
            Assert.Equal(-1, info.SymbolAdd(99, "USDJPY"));
            Assert.NotEqual(-1, info.SymbolAdd(b, "EURUSD"));
            Assert.False(info.SymbolEdit(info.Symbols.First(s => s.Id == s2), "EURUSD"));
            Assert.False(info.SymbolEdit(info.Symbols.First(s => s.Id == s2), ""));
            info.EndTransaction(true);
            Assert.Equal(2, info.Profiles.Count);
            // Three symbols remain: EURUSD and GBPUSD under A, and EURUSD under B. None of the
            // refused calls added anything.
            Assert.Equal(3, info.Symbols.Count);
        });

        [Fact]
        public void LastFormValuesGainTheAtrColumnsAndRoundTrip() => Ui.Run(ui =>
        {
            DBInit.Init();
            var last = new LastFormValue();
            last.ReadFromDB();
            Assert.Equal(new[] { "sl", "lots", "tp", "risk", "auto_lots", "trade_type", "ls_opt_type", "diff_pips",
                "over_write", "sl_atr", "sl_atr_ratio", "tp_atr", "tp_atr_ratio" },
                Rows("PRAGMA table_info(last_form_value)").Select(r => r.Split('|')[1]));
            // Before anything is written, ReadFromDB leaves the values null.
            Assert.Null(last.Sl);

            // WriteToDB takes the thirteen values in column order.
            last.WriteToDB(20, 0.5, null, 1, 1, 2, 1, 5, 0, 1, 1.5, null, null);
            // This second write replaces the first, because the table keeps a single row. Traced
            // values: sl 25, lots 0.1, tp 30, risk 2, auto_lots 0, trade_type 1, ls_opt_type 0,
            // diff_pips null, over_write 1, sl_atr 0, sl_atr_ratio null, tp_atr 1, tp_atr_ratio
            // 2.5.
            last.WriteToDB(25, 0.1, 30, 2, 0, 1, 0, null, 1, 0, null, 1, 2.5);
            var read = new LastFormValue();
            read.ReadFromDB();
            Assert.Single(Rows("SELECT * FROM last_form_value"));
            Assert.Equal((25d, 0.1d, 30d, 2d), (read.Sl, read.Lots, read.Tp, read.Risk));
            Assert.Equal((0L, 1L, 0L, 1L), (read.AutoLots, read.TradeType, read.LSOptType, read.OverWrite));
            // A null passed to WriteToDB is read back as null, not as 0.
            Assert.Null(read.DiffPips);
            Assert.Null(read.SLATRRatio);
            Assert.Equal((0L, 1L, 2.5d), (read.SLATR, read.TPATR, read.TPATRRatio));
        });
    }
}
