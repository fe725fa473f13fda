// Stand-in for SQL Server: one client connection — login, SQL batches, RPC calls and transactions, run on PostgreSQL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL variable or bound parameter.</summary>
    class Var
    {
        public object Value; public NpgsqlDbType Type; public bool Table; public ColKind Kind = ColKind.NVarChar;
    }

    /// <summary>An error to report to the client as an ERROR token.</summary>
    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string msg) : base(msg) { Number = number; }
    }

    class Param
    {
        public string Name; public bool Output; public Var V;
    }

    class Result
    {
        public List<Column> Cols = new List<Column>(); public List<object[]> Rows = new List<object[]>(); public bool Void;
    }

    class Session
    {
        readonly TdsChannel ch;
        readonly string pgDefault;
        NpgsqlConnection pg;
        long txId; bool inTx;
        int rowcount, newPacketSize;
        string database = "erp";
        static long nextTx;
        public static bool Log;

        public Session(Stream s, string pgConn) { ch = new TdsChannel(s); pgDefault = pgConn; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = ch.Read(out byte type, out bool reset);
                    // A reset-connection flag here only rolls back an open transaction, whereas
                    // SQL Server also discards other session state, such as temp tables and SET
                    // options.
                    if (reset && inTx) { Exec("rollback"); inTx = false; }
                    var w = new TokenWriter();
                    switch (type)
                    {
                        // The PRELOGIN reply is the same fixed bytes whatever the client sent,
                        // whereas SQL Server builds its answer from its own version and the
                        // options the client asked for.
                        case 0x12: ch.Send(4, PreLogin()); continue;
                        case 0x10: Login(msg, w); break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03:
                            try { Rpc(msg, w); }
                            catch (SqlError e) { w.Error(e.Number, e.Message); w.Done(TokenWriter.DoneProc, TokenWriter.DoneError, 0, 0); }
                            break;
                        case 0x0E: TransactionManager(msg, w); break;
                        case 0x06: w.Done(TokenWriter.DoneToken, TokenWriter.DoneAttn, 0, 0); break;
                        default: w.Error(50000, "unsupported TDS message " + type); w.Done(TokenWriter.DoneToken, TokenWriter.DoneError, 0, 0); break;
                    }
                    ch.Send(4, w.ToArray());
                    if (newPacketSize > 0) { ch.PacketSize = newPacketSize; newPacketSize = 0; }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            finally { pg?.Dispose(); }
        }

        static byte[] PreLogin()
        {
            var w = new TokenWriter();
            byte[][] data = { new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int off = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.U8(i); w.U8(off >> 8); w.U8(off & 0xff); w.U8(data[i].Length >> 8); w.U8(data[i].Length & 0xff);
                off += data[i].Length;
            }
            w.U8(0xFF);
            foreach (var d in data) w.Raw(d);
            return w.ToArray();
        }

        void Login(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg);
            // The login name and password are never read, so any client logs in; SQL Server checks
            // them and fails a bad login with error 18456.
            int packetSize = BitConverter.ToInt32(msg, 8);
            int dbOff = BitConverter.ToUInt16(msg, 68), dbLen = BitConverter.ToUInt16(msg, 70);
            string db = dbLen > 0 ? Encoding.Unicode.GetString(msg, dbOff, dbLen * 2) : "";
            var csb = new NpgsqlConnectionStringBuilder(pgDefault);
            string wanted = db.ToLowerInvariant();
            if (wanted != "" && wanted != "master" && wanted != "tempdb" && wanted != csb.Database)
            {
                try { var c2 = new NpgsqlConnectionStringBuilder(pgDefault) { Database = wanted }; pg = new NpgsqlConnection(c2.ConnectionString); pg.Open(); }
                catch (PostgresException) { pg?.Dispose(); pg = null; }
            }
            try
            {
                if (pg == null) { pg = new NpgsqlConnection(pgDefault); pg.Open(); }
            }
            catch (Exception e)
            {
                w.Error(18456, "Login failed: PostgreSQL: " + e.Message);
                w.Done(TokenWriter.DoneToken, TokenWriter.DoneError, 0, 0);
                return;
            }
            database = db == "" ? pg.Database : db;
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChange(1, database, "master");
            w.EnvChangeBytes(7, TokenWriter.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(TokenWriter.DoneToken, 0, 0, 0);
            newPacketSize = packetSize;
        }

        void Exec(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

        // ---------------------------------------------------------------- requests

        void Batch(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg); r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(msg, r.P, msg.Length - r.P);
            bool ok = RunBatch(sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), w, false);
            w.Done(TokenWriter.DoneToken, ok ? 0 : TokenWriter.DoneError, 0, 0);
        }

        void Rpc(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg); r.SkipAllHeaders();
            int nameLen = r.U16();
            // Of the numeric procedure IDs that SQL Server accepts in place of a name, only 10
            // (sp_executesql) is recognised here, and every other ID becomes "?".
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Ucs2(nameLen);
            r.U16();
            var ps = new List<Param>();
            while (r.More)
            {
                if (r.B[r.P] == 0x80 || r.B[r.P] == 0xFF) break;
                var p = new Param { Name = r.BVarChar() };
                p.Output = (r.U8() & 1) != 0;
                p.V = ReadValue(r);
                ps.Add(p);
            }
            int status = 0; bool ok = true;
            if (string.Equals(proc.Trim(), "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in ps.Skip(2)) vars[p.Name] = p.V;
                ok = RunBatch(ps.Count > 0 ? (string)ps[0].V.Value ?? "" : "", vars, w, true);
            }
            else ok = CallProcedure(proc, ps, w, ref status);
            if (ok)
            {
                w.ReturnStatus(status);
                for (int i = 0; i < ps.Count; i++)
                    if (ps[i].Output)
                    {
                        var v = ps[i].V;
                        var col = new Column { Kind = v.Kind, Scale = v.Value is decimal d ? (byte)((decimal.GetBits(d)[3] >> 16) & 0xff) : (byte)0 };
                        w.ReturnValue(i, ps[i].Name, col, v.Value);
                    }
            }
            w.Done(TokenWriter.DoneProc, ok ? 0 : TokenWriter.DoneError, 0, 0);
        }

        bool CallProcedure(string proc, List<Param> ps, TokenWriter w, ref int status)
        {
            var name = string.Join(".", Translator.Tokenize(proc).Where(t => t.Kind == Tk.Ident || t.Kind == Tk.Word).Select(t => Translator.Quote(t.Text)));
            var inputs = ps.Where(p => !p.Output).ToList();
            var args = new List<NpgsqlParameter>();
            var sql = "select * from " + name + "(" + string.Join(", ", inputs.Select(p =>
            {
                args.Add(ToParam(p.V));
                return Translator.Quote(p.Name.TrimStart('@')) + " => $" + args.Count;
            })) + ")";
            int st = 0;
            bool ok = Guarded(w, proc, () =>
            {
                var res = Query(sql, args);
                if (res.Void) return;
                int rv = res.Cols.FindIndex(c => c.Name == "return_value");
                if (rv >= 0 || ps.Any(p => p.Output))
                {
                    var row = res.Rows.FirstOrDefault();
                    if (row != null && rv >= 0 && !(row[rv] is DBNull)) st = Convert.ToInt32(row[rv]);
                    foreach (var p in ps.Where(p => p.Output))
                    {
                        int i = res.Cols.FindIndex(c => c.Name == p.Name.TrimStart('@').ToLowerInvariant());
                        if (row != null && i >= 0) p.V.Value = Coerce(row[i], p.V.Type);
                    }
                }
                else Write(res, w, true);
            });
            status = st;
            return ok;
        }

        void TransactionManager(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg); r.SkipAllHeaders();
            int req = r.U16();
            try
            {
                // The isolation-level byte and the transaction name are read and ignored, whereas
                // SQL Server applies that isolation level to the new transaction.
                if (req == 5) { r.U8(); r.BVarChar(); Begin(w); }
                else if (req == 7 || req == 8)
                {
                    string name = r.BVarChar(); int flags = r.More ? r.U8() : 0;
                    if (req == 8 && name != "") { Exec("rollback to savepoint " + Translator.Quote(name)); }
                    else
                    {
                        if (inTx) Exec(req == 7 ? "commit" : "rollback");
                        inTx = false;
                        w.EnvChangeBytes((byte)(req == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(txId));
                        if ((flags & 1) != 0) Begin(w);
                    }
                }
                else if (req == 9) Exec("savepoint " + Translator.Quote(r.BVarChar()));
                else throw new SqlError(50000, "unsupported transaction request " + req);
                w.Done(TokenWriter.DoneToken, 0, 0, 0);
            }
            catch (Exception e)
            {
                w.Error(e is SqlError se ? se.Number : 50000, e.Message);
                w.Done(TokenWriter.DoneToken, TokenWriter.DoneError, 0, 0);
            }
        }

        void Begin(TokenWriter w)
        {
            if (!inTx) Exec("begin");
            inTx = true;
            txId = System.Threading.Interlocked.Increment(ref nextTx);
            w.EnvChangeBytes(8, BitConverter.GetBytes(txId), new byte[0]);
        }

        /// <summary>Runs f; on failure writes the error (and rolls back to the batch savepoint inside a transaction).</summary>
        bool Guarded(TokenWriter w, string what, Action f)
        {
            if (inTx) Exec("savepoint tds_batch");
            try
            {
                f();
                if (inTx) Exec("release savepoint tds_batch");
                return true;
            }
            catch (Exception e) when (e is PostgresException || e is SqlError || e is NpgsqlException || e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                if (inTx) Exec("rollback to savepoint tds_batch");
                Console.Error.WriteLine("error: " + e.Message.Split('\n')[0] + "\n  in: " + what.Trim());
                int number = e is SqlError se ? se.Number : 50000;
                string text = e is PostgresException pe ? pe.MessageText + (pe.Detail != null ? " (" + pe.Detail + ")" : "") : e.Message;
                w.Error(number, text);
                return false;
            }
        }

        // ---------------------------------------------------------------- batches

        bool RunBatch(string sql, Dictionary<string, Var> vars, TokenWriter w, bool inProc)
        {
            var temps = new List<string>();
            // The first statement that fails stops the whole batch, whereas SQL Server goes on to
            // the next statement after many statement-level errors, such as a constraint
            // violation.
            bool ok = Guarded(w, sql, () =>
            {
                foreach (var st in Translator.Split(Translator.Tokenize(sql))) Statement(st, vars, w, inProc, temps);
            });
            // Temp tables made by SELECT INTO are dropped at the end of the batch, whereas in SQL
            // Server a temp table created outside a procedure lasts until the session ends.
            foreach (var t in temps) try { Exec("drop table if exists " + t); } catch (PostgresException) { }
            return ok;
        }

        void Statement(Statement st, Dictionary<string, Var> vars, TokenWriter w, bool inProc, List<string> temps)
        {
            var t = Translator.Rewrite(st.T);
            string verb = st.Verb;
            byte done = inProc ? TokenWriter.DoneInProc : TokenWriter.DoneToken;
            if (verb == "declare") { Declare(t, vars, temps); return; }
            if (verb == "select" && t.Count > 2 && t[1].Kind == Tk.Var && t[2].IsOp("=")) { AssignSelect(t, vars); return; }
            if (verb == "update") t = UpdateAssignments(t, vars);
            if (t == null) return;
            var ps = new List<NpgsqlParameter>();
            string pgsql = Translator.Render(t, k => Bind(k, vars, ps));
            if (Log) Console.WriteLine("pg: " + (pgsql.Length > 400 ? pgsql.Substring(0, 400) + "…" : pgsql));
            int into = Translator.Find(t, 0, "into");
            if (verb == "select" && into < 0)
            {
                var res = Query(pgsql, ps);
                if (res.Void) return;
                Write(res, w, inProc);
                return;
            }
            if (verb == "select" && into + 2 < t.Count && t[into + 2].Kind == Tk.Temp) temps.Add(Translator.Quote(t[into + 2].Text));
            using var cmd = new NpgsqlCommand(pgsql, pg);
            cmd.Parameters.AddRange(ps.ToArray());
            rowcount = cmd.ExecuteNonQuery();
            int cur = verb == "insert" ? 0xC3 : verb == "delete" ? 0xC4 : verb == "update" ? 0xC5 : 0xC3;
            w.Done(done, TokenWriter.DoneMore | TokenWriter.DoneCount, cur, Math.Max(rowcount, 0));
        }

        void Write(Result res, TokenWriter w, bool inProc)
        {
            w.ColMetadata(res.Cols);
            foreach (var row in res.Rows) w.Row(res.Cols, row);
            w.Done(inProc ? TokenWriter.DoneInProc : TokenWriter.DoneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, res.Rows.Count);
            rowcount = res.Rows.Count;
        }

        string Bind(Token k, Dictionary<string, Var> vars, List<NpgsqlParameter> ps)
        {
            Var v;
            if (k.Kind == Tk.Sys)
            {
                // Only @@rowcount is supported; SQL Server also answers other system functions,
                // such as @@identity and @@trancount, which fail here with error 137.
                if (!k.Text.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)) throw new SqlError(137, "unsupported " + k.Text);
                v = new Var { Value = rowcount, Type = NpgsqlDbType.Integer };
            }
            else if (!vars.TryGetValue(k.Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + k.Text + "\".");
            if (v.Table) return Translator.Quote(k.Text);
            ps.Add(ToParam(v));
            return "$" + ps.Count;
        }

        static NpgsqlParameter ToParam(Var v) => new NpgsqlParameter { Value = v.Value ?? DBNull.Value, NpgsqlDbType = v.Type };

        static NpgsqlDbType PgType(string tsqlType, out ColKind kind)
        {
            switch (tsqlType.ToLowerInvariant())
            {
                // Because smallint and tinyint map to integer, a variable of those types accepts
                // values outside their range, where SQL Server raises an overflow error.
                case "int": case "smallint": case "tinyint": kind = ColKind.Int4; return NpgsqlDbType.Integer;
                case "bigint": kind = ColKind.Int8; return NpgsqlDbType.Bigint;
                case "bit": kind = ColKind.Bit; return NpgsqlDbType.Boolean;
                case "money": case "decimal": case "numeric": case "smallmoney": kind = ColKind.Decimal; return NpgsqlDbType.Numeric;
                case "float": case "real": kind = ColKind.Float; return NpgsqlDbType.Double;
                case "datetime": case "smalldatetime": case "date": case "datetime2": kind = ColKind.DateTime; return NpgsqlDbType.Timestamp;
                default: kind = ColKind.NVarChar; return NpgsqlDbType.Text;
            }
        }

        static object Coerce(object v, NpgsqlDbType type)
        {
            if (v == null || v is DBNull) return null;
            switch (type)
            {
                case NpgsqlDbType.Integer: return Convert.ToInt32(v);
                case NpgsqlDbType.Bigint: return Convert.ToInt64(v);
                case NpgsqlDbType.Boolean: return Convert.ToBoolean(v);
                case NpgsqlDbType.Numeric: return Convert.ToDecimal(v);
                case NpgsqlDbType.Double: return Convert.ToDouble(v);
                case NpgsqlDbType.Timestamp: return Convert.ToDateTime(v);
                default: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>declare @a int,@b guid | declare @t table(col type [identity(1,1)], …).</summary>
        void Declare(List<Token> t, Dictionary<string, Var> vars, List<string> temps)
        {
            foreach (var item in Translator.SplitCommas(t, 1, t.Count))
            {
                if (item.Count < 2 || item[0].Kind != Tk.Var) throw new SqlError(102, "Incorrect syntax near 'declare'.");
                int ti = item[1].Is("as") ? 2 : 1;
                if (item[ti].Is("table"))
                {
                    var cols = Translator.SplitCommas(item, ti + 2, item.Count - 1).Select(c =>
                    {
                        var sb = new StringBuilder(Translator.Quote(c[0].Text));
                        for (int i = 1; i < c.Count; i++)
                        {
                            if (c[i].Is("identity")) { sb.Append(" generated by default as identity"); while (i + 1 < c.Count && c[i + 1].Kind != Tk.Word) i++; continue; }
                            if (c[i].Kind == Tk.Word && Translator.Types.TryGetValue(c[i].Text, out var pgt)) sb.Append(' ').Append(pgt);
                            else if (c[i].Is("max")) { sb.Clear(); sb.Append(Translator.Quote(c[0].Text) + " text"); i++; }
                            else sb.Append(c[i].Kind == Tk.Word ? " " + c[i].Text : c[i].Text);
                        }
                        return sb.ToString();
                    });
                    string name = Translator.Quote(item[0].Text);
                    Exec("drop table if exists " + name);
                    Exec("create temp table " + name + " (" + string.Join(", ", cols) + ")");
                    temps.Add(name);
                    vars[item[0].Text] = new Var { Table = true };
                }
                else
                {
                    var type = PgType(item[ti].Text, out var kind);
                    vars[item[0].Text] = new Var { Type = type, Kind = kind };
                }
            }
        }

        /// <summary>select @a=expr,@b=expr [from …]: without FROM one by one (left to right), else the last row wins.</summary>
        void AssignSelect(List<Token> t, Dictionary<string, Var> vars)
        {
            int from = Translator.Find(t, 1, "from");
            var items = Translator.SplitCommas(t, 1, from < 0 ? t.Count : from);
            foreach (var it in items)
                if (it.Count < 3 || it[0].Kind != Tk.Var || !it[1].IsOp("=") || !vars.ContainsKey(it[0].Text))
                    throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (from < 0)
            {
                foreach (var it in items)
                {
                    var ps = new List<NpgsqlParameter>();
                    var res = Query("select " + Translator.Render(it.Skip(2).ToList(), k => Bind(k, vars, ps)), ps);
                    var v = vars[it[0].Text];
                    v.Value = Coerce(res.Rows[0][0], v.Type);
                }
                rowcount = 1;
                return;
            }
            var toks = new List<Token> { new Token(Tk.Word, "select") };
            for (int i = 0; i < items.Count; i++) { if (i > 0) toks.Add(new Token(Tk.Comma, ",")); toks.AddRange(items[i].Skip(2)); }
            toks.AddRange(t.Skip(from));
            var ps2 = new List<NpgsqlParameter>();
            var r = Query(Translator.Render(toks, k => Bind(k, vars, ps2)), ps2);
            if (r.Rows.Count > 0)
            {
                var last = r.Rows[r.Rows.Count - 1];
                for (int i = 0; i < items.Count; i++) { var v = vars[items[i][0].Text]; v.Value = Coerce(last[i], v.Type); }
            }
            rowcount = r.Rows.Count;
        }

        /// <summary>update T set @v=col, col=~@v where … → select col from T where … (into @v), then the update without @v=.</summary>
        List<Token> UpdateAssignments(List<Token> t, Dictionary<string, Var> vars)
        {
            int set = Translator.Find(t, 1, "set");
            if (set < 0) return t;
            int end = Translator.Find(t, set + 1, "from", "where");
            if (end < 0) end = t.Count;
            var items = Translator.SplitCommas(t, set + 1, end);
            var assigns = items.Where(i => i.Count > 2 && i[0].Kind == Tk.Var && i[1].IsOp("=")).ToList();
            if (assigns.Count == 0) return t;
            var pre = new List<Token> { new Token(Tk.Word, "select") };
            foreach (var a in assigns) { pre.Add(a[0]); pre.Add(a[1]); pre.AddRange(a.Skip(2)); pre.Add(new Token(Tk.Comma, ",")); }
            pre.RemoveAt(pre.Count - 1);
            pre.Add(new Token(Tk.Word, "from"));
            pre.AddRange(t.GetRange(1, set - 1));
            int rest = end;
            if (end < t.Count && t[end].Is("from")) { pre.Add(new Token(Tk.Comma, ",")); rest = end + 1; }
            pre.AddRange(t.Skip(rest));
            AssignSelect(pre, vars);
            var keep = items.Where(i => !assigns.Contains(i)).ToList();
            if (keep.Count == 0) return null;
            var r = t.Take(set + 1).ToList();
            for (int i = 0; i < keep.Count; i++) { if (i > 0) r.Add(new Token(Tk.Comma, ",")); r.AddRange(keep[i]); }
            r.AddRange(t.Skip(end));
            return r;
        }

        // ---------------------------------------------------------------- PostgreSQL results

        Result Query(string sql, List<NpgsqlParameter> ps)
        {
            var res = new Result();
            using var cmd = new NpgsqlCommand(sql, pg);
            cmd.Parameters.AddRange(ps.ToArray());
            using var rd = cmd.ExecuteReader();
            int n = rd.FieldCount;
            if (n == 1 && rd.GetDataTypeName(0) == "void") { res.Void = true; while (rd.Read()) { } return res; }
            var types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                types[i] = rd.GetFieldType(i);
                string nm = rd.GetName(i);
                res.Cols.Add(new Column { Name = nm == "?column?" ? "" : nm, Kind = KindOf(types[i]) });
            }
            while (rd.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i);
                    // The time zone offset is dropped and the value is turned into UTC, so clients
                    // get a datetime rather than a datetimeoffset with its offset kept, as SQL
                    // Server would send.
                    if (v is DateTimeOffset dto) v = dto.UtcDateTime;
                    row[i] = v;
                    var c = res.Cols[i];
                    if (v is decimal d) c.Scale = Math.Max(c.Scale, (byte)((decimal.GetBits(d)[3] >> 16) & 0xff));
                    // The column type depends on the data returned, so the same column can come
                    // back as nvarchar or nvarchar(max) from one query to the next, whereas SQL
                    // Server takes it from the declared type.
                    if (c.Kind == ColKind.NVarChar && !(v is DBNull) && Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Length > 4000) c.Kind = ColKind.NVarCharMax;
                }
                res.Rows.Add(row);
            }
            return res;
        }

        static ColKind KindOf(Type t)
        {
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(sbyte)) return ColKind.Int4;
            if (t == typeof(long)) return ColKind.Int8;
            if (t == typeof(bool)) return ColKind.Bit;
            if (t == typeof(decimal)) return ColKind.Decimal;
            if (t == typeof(double) || t == typeof(float)) return ColKind.Float;
            if (t == typeof(DateTime) || t == typeof(DateTimeOffset)) return ColKind.DateTime;
            return ColKind.NVarChar;
        }

        // ---------------------------------------------------------------- RPC parameter values

        static Var ReadValue(TdsReader r)
        {
            byte type = r.U8();
            var v = new Var();
            int len;
            switch (type)
            {
                case 0x30: v.Type = NpgsqlDbType.Integer; v.Kind = ColKind.Int4; v.Value = (int)r.U8(); break;
                case 0x34: v.Type = NpgsqlDbType.Integer; v.Kind = ColKind.Int4; v.Value = (int)(short)r.U16(); break;
                case 0x38: v.Type = NpgsqlDbType.Integer; v.Kind = ColKind.Int4; v.Value = r.I32(); break;
                case 0x7F: v.Type = NpgsqlDbType.Bigint; v.Kind = ColKind.Int8; v.Value = r.I64(); break;
                case 0x32: v.Type = NpgsqlDbType.Boolean; v.Kind = ColKind.Bit; v.Value = r.U8() != 0; break;
                case 0x26:
                    int max = r.U8(); len = r.U8();
                    v.Type = max == 8 ? NpgsqlDbType.Bigint : NpgsqlDbType.Integer; v.Kind = max == 8 ? ColKind.Int8 : ColKind.Int4;
                    if (len == 1) v.Value = (int)r.U8(); else if (len == 2) v.Value = (int)(short)r.U16(); else if (len == 4) v.Value = r.I32(); else if (len == 8) v.Value = r.I64();
                    if (v.Value != null && v.Type == NpgsqlDbType.Bigint) v.Value = Convert.ToInt64(v.Value);
                    break;
                case 0x68: r.U8(); v.Type = NpgsqlDbType.Boolean; v.Kind = ColKind.Bit; if (r.U8() == 1) v.Value = r.U8() != 0; break;
                case 0x6A: case 0x6C:
                    r.U8(); r.U8(); int scale = r.U8(); len = r.U8();
                    v.Type = NpgsqlDbType.Numeric; v.Kind = ColKind.Decimal;
                    if (len > 0)
                    {
                        bool pos = r.U8() == 1;
                        var mant = new BigInteger(r.Bytes(len - 1).Concat(new byte[] { 0 }).ToArray());
                        decimal d = (decimal)mant;
                        for (int i = 0; i < scale; i++) d /= 10m;
                        v.Value = pos ? d : -d;
                    }
                    break;
                case 0x6D: r.U8(); len = r.U8(); v.Type = NpgsqlDbType.Double; v.Kind = ColKind.Float;
                    if (len == 4) v.Value = (double)BitConverter.ToSingle(r.Bytes(4), 0); else if (len == 8) v.Value = BitConverter.ToDouble(r.Bytes(8), 0);
                    break;
                case 0x6E: r.U8(); len = r.U8(); v.Type = NpgsqlDbType.Numeric; v.Kind = ColKind.Decimal;
                    if (len == 4) v.Value = r.I32() / 10000m; else if (len == 8) { long hi = r.I32(); long lo = r.U32(); v.Value = ((hi << 32) | lo) / 10000m; }
                    break;
                case 0x6F: r.U8(); len = r.U8(); v.Type = NpgsqlDbType.Timestamp; v.Kind = ColKind.DateTime;
                    if (len == 4) { int days = r.U16(), mins = r.U16(); v.Value = new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                    else if (len == 8) { int days = r.I32(); uint ticks = r.U32(); v.Value = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3)); }
                    break;
                case 0x28: v.Type = NpgsqlDbType.Timestamp; v.Kind = ColKind.DateTime;
                    if (r.U8() == 3) v.Value = new DateTime(1, 1, 1).AddDays(r.U8() | (r.U8() << 8) | (r.U8() << 16)); break;
                case 0x2A:
                    int sc = r.U8(); len = r.U8(); v.Type = NpgsqlDbType.Timestamp; v.Kind = ColKind.DateTime;
                    if (len > 0)
                    {
                        var b = r.Bytes(len); long time = 0;
                        for (int i = len - 4; i >= 0; i--) time = (time << 8) | b[i];
                        int days = b[len - 3] | (b[len - 2] << 8) | (b[len - 1] << 16);
                        v.Value = new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - sc));
                    }
                    break;
                // A uniqueidentifier parameter is bound as text in braced form rather than as a
                // guid type.
                case 0x24: r.U8(); len = r.U8(); v.Type = NpgsqlDbType.Text; if (len == 16) v.Value = new Guid(r.Bytes(16)).ToString("B"); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        bool unicode = type == 0xE7 || type == 0xEF;
                        int maxLen = r.U16(); r.Bytes(5);
                        v.Type = NpgsqlDbType.Text; v.Kind = ColKind.NVarChar;
                        byte[] data = null;
                        if (maxLen == 0xFFFF)
                        {
                            long total = r.I64();
                            if (total != -1)
                            {
                                var ms = new MemoryStream();
                                for (int chunk; (chunk = r.I32()) != 0;) ms.Write(r.Bytes(chunk), 0, chunk);
                                data = ms.ToArray();
                            }
                        }
                        else { len = r.U16(); if (len != 0xFFFF) data = r.Bytes(len); }
                        if (data != null) v.Value = unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                        break;
                    }
                case 0x63: case 0x23:
                    {
                        r.I32(); r.Bytes(5); len = r.I32();
                        v.Type = NpgsqlDbType.Text;
                        if (len >= 0) { var data = r.Bytes(len); v.Value = type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data); }
                        break;
                    }
                case 0xA5: case 0xAD:
                    r.U16(); len = r.U16(); v.Type = NpgsqlDbType.Bytea; if (len != 0xFFFF) v.Value = r.Bytes(len); break;
                // Parameter types outside this list are rejected with error 50000, although SQL
                // Server accepts more, such as xml, sql_variant and table-valued parameters.
                default: throw new SqlError(50000, "unsupported parameter type 0x" + type.ToString("X2"));
            }
            return v;
        }
    }
}
