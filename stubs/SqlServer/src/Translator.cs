// Stand-in for SQL Server: T-SQL tokenizer, batch splitter and the token rewrites that make a statement PostgreSQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum Tk { Word, Ident, Var, Sys, Temp, Str, Num, Op, LParen, RParen, Comma }

    class Token
    {
        public Tk Kind; public string Text;
        public Token(Tk k, string t) { Kind = k; Text = t; }
        public bool Is(string word) => Kind == Tk.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == Tk.Op && Text == op;
        public override string ToString() => Text;
    }

    /// <summary>One T-SQL statement of a batch, as tokens.</summary>
    class Statement
    {
        public List<Token> T;
        public string Verb => T.Count > 0 && T[0].Kind == Tk.Word ? T[0].Text.ToLowerInvariant() : "";
        public Statement(List<Token> t) { T = t; }
    }

    static class Translator
    {
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select","from","where","and","or","not","in","is","null","like","as","on","order","by","asc","desc","insert",
            "into","values","update","set","delete","union","all","distinct","case","when","then","else","end","between",
            "exists","join","inner","left","right","outer","cross","group","having","with","true","false","escape","over",
            "partition","temp","table","limit","offset","returning","interval","any","some","top","declare"
        };

        /// <summary>T-SQL type names → PostgreSQL types (used in declare and cast).</summary>
        public static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["int"] = "integer", ["integer"] = "integer", ["bigint"] = "bigint", ["smallint"] = "smallint", ["tinyint"] = "smallint",
            ["bit"] = "boolean", ["money"] = "numeric", ["smallmoney"] = "numeric", ["decimal"] = "numeric", ["numeric"] = "numeric",
            ["float"] = "double precision", ["real"] = "real", ["datetime"] = "timestamp", ["smalldatetime"] = "timestamp",
            ["date"] = "date", ["guid"] = "varchar(38)", ["uniqueidentifier"] = "varchar(38)", ["nvarchar"] = "varchar",
            ["varchar"] = "varchar", ["nchar"] = "char", ["char"] = "char", ["ntext"] = "text", ["text"] = "text",
        };

        public static List<Token> Tokenize(string sql)
        {
            var r = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                // A block comment ends at the first closing marker, whereas SQL Server allows
                // block comments to nest.
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? n : e + 2; continue;
                }
                // A double-quoted name is always read as an identifier, which SQL Server does only
                // while QUOTED_IDENTIFIER is on.
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(sql[i++]);
                    }
                    r.Add(new Token(Tk.Ident, sb.ToString())); continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    int s = i++;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { i += 2; continue; } i++; break; } i++; }
                    r.Add(new Token(Tk.Str, sql.Substring(s, i - s))); continue;
                }
                if (c == '@' || c == '#')
                {
                    int s = i; i++;
                    if (c == '@' && i < n && sql[i] == '@') i++;
                    while (i < n && IsWordChar(sql[i])) i++;
                    string t = sql.Substring(s, i - s);
                    r.Add(new Token(c == '#' ? Tk.Temp : t.StartsWith("@@") ? Tk.Sys : Tk.Var, t)); continue;
                }
                // Numbers are read as digits and dots only, so an exponent such as 1e5 or a binary
                // literal such as 0x1F splits into a number token and a word token, unlike SQL
                // Server, which reads each as one literal.
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    r.Add(new Token(Tk.Num, sql.Substring(s, i - s))); continue;
                }
                if (IsWordChar(c))
                {
                    int s = i;
                    while (i < n && IsWordChar(sql[i])) i++;
                    r.Add(new Token(Tk.Word, sql.Substring(s, i - s))); continue;
                }
                if (c == '(') { r.Add(new Token(Tk.LParen, "(")); i++; continue; }
                if (c == ')') { r.Add(new Token(Tk.RParen, ")")); i++; continue; }
                if (c == ',') { r.Add(new Token(Tk.Comma, ",")); i++; continue; }
                if (c == ';') { i++; r.Add(new Token(Tk.Op, ";")); continue; }
                // Only these two-character operators are joined, so SQL Server's !< and !> come
                // out as two single-character tokens.
                if (i + 1 < n)
                {
                    string two = sql.Substring(i, 2);
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||")
                    { r.Add(new Token(Tk.Op, two == "!=" ? "<>" : two)); i += 2; continue; }
                }
                r.Add(new Token(Tk.Op, c.ToString())); i++;
            }
            return r;
        }

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$';

        /// <summary>Splits a batch (no semicolons needed) into statements at depth-0 statement keywords.</summary>
        public static List<Statement> Split(List<Token> toks)
        {
            var result = new List<Statement>();
            List<Token> cur = null;
            int depth = 0;
            bool insertHasSelect = false;
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (t.Kind == Tk.LParen) depth++;
                if (t.Kind == Tk.RParen) depth--;
                if (t.IsOp(";") && depth == 0) { cur = null; continue; }
                bool starts = false;
                if (depth == 0 && t.Kind == Tk.Word && cur != null && cur.Count > 0)
                {
                    string verb = cur[0].Text.ToLowerInvariant();
                    var prev = cur[cur.Count - 1];
                    // Only insert, update, delete, declare and select open a new statement without
                    // a semicolon, so any other statement, such as set or exec, that follows one
                    // is appended to it, where SQL Server parses it as a statement of its own.
                    if (t.Is("insert") || t.Is("update") || t.Is("delete") || t.Is("declare")) starts = true;
                    else if (t.Is("select") && !prev.Is("union") && !prev.Is("all") && !prev.Is("except") && !prev.Is("intersect"))
                    {
                        if (verb == "insert" && !insertHasSelect) insertHasSelect = true;
                        else starts = true;
                    }
                }
                if (cur == null || starts) { cur = new List<Token>(); result.Add(new Statement(cur)); insertHasSelect = false; }
                if (depth == 0 && t.Is("values")) insertHasSelect = true;
                cur.Add(t);
            }
            return result.Where(s => s.T.Count > 0).ToList();
        }

        /// <summary>Index of the first depth-0 word token equal to one of words, from start; -1 if none.</summary>
        public static int Find(List<Token> t, int start, params string[] words)
        {
            int depth = 0;
            for (int i = start; i < t.Count; i++)
            {
                if (t[i].Kind == Tk.LParen) depth++;
                else if (t[i].Kind == Tk.RParen) depth--;
                else if (depth == 0 && t[i].Kind == Tk.Word && words.Any(w => t[i].Is(w))) return i;
            }
            return -1;
        }

        /// <summary>Splits t[start..end) at depth-0 commas.</summary>
        public static List<List<Token>> SplitCommas(List<Token> t, int start, int end)
        {
            var r = new List<List<Token>> { new List<Token>() };
            int depth = 0;
            for (int i = start; i < end; i++)
            {
                if (t[i].Kind == Tk.LParen) depth++;
                if (t[i].Kind == Tk.RParen) depth--;
                if (depth == 0 && t[i].Kind == Tk.Comma) { r.Add(new List<Token>()); continue; }
                r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        /// <summary>Structural rewrites of a statement that don't depend on variable values.</summary>
        public static List<Token> Rewrite(List<Token> t)
        {
            t = new List<Token>(t);
            if (t.Count == 0) return t;
            // insert [t](cols) select … → insert into
            if (t[0].Is("insert") && (t.Count < 2 || !t[1].Is("into"))) t.Insert(1, new Token(Tk.Word, "into"));
            // select … into #temp → select … into temp "#temp"
            if (t[0].Is("select"))
            {
                int into = Find(t, 0, "into");
                if (into > 0 && into + 1 < t.Count && t[into + 1].Kind == Tk.Temp) t.Insert(into + 1, new Token(Tk.Word, "temp"));
            }
            if (t[0].Is("update")) t = RewriteUpdateFrom(t);
            return t;
        }

        static string NameKey(List<Token> name) => string.Join(".", name.Select(x => x.Text.ToLowerInvariant()));

        static int NameEnd(List<Token> t, int start)
        {
            int i = start;
            while (i < t.Count && (t[i].Kind == Tk.Ident || t[i].Kind == Tk.Temp || t[i].Kind == Tk.Var || (t[i].Kind == Tk.Word && !Keywords.Contains(t[i].Text))))
            {
                i++;
                if (i < t.Count && t[i].IsOp(".")) i++; else break;
            }
            return i;
        }

        /// <summary>update T set … from T [a], X b where … → update T [as a] set … from X b where ….</summary>
        static List<Token> RewriteUpdateFrom(List<Token> t)
        {
            int targetEnd = NameEnd(t, 1);
            var target = t.GetRange(1, targetEnd - 1);
            int from = Find(t, targetEnd, "from");
            if (from < 0) return t;
            int where = Find(t, from + 1, "where");
            int fromEnd = where < 0 ? t.Count : where;
            var items = SplitCommas(t, from + 1, fromEnd);
            string alias = null; bool found = false;
            var keep = new List<List<Token>>();
            foreach (var item in items)
            {
                int ne = NameEnd(item, 0);
                if (!found && NameKey(item.GetRange(0, ne)) == NameKey(target))
                {
                    found = true;
                    var rest = item.Skip(ne).Where(x => !x.Is("as")).ToList();
                    if (rest.Count > 0) alias = rest[0].Text.ToLowerInvariant();
                    continue;
                }
                keep.Add(item);
            }
            if (!found) return t;
            var r = new List<Token> { t[0] };
            r.AddRange(target);
            if (alias != null) { r.Add(new Token(Tk.Word, "as")); r.Add(new Token(Tk.Ident, alias)); }
            r.AddRange(t.GetRange(targetEnd, from - targetEnd));
            if (keep.Count > 0)
            {
                r.Add(t[from]);
                for (int k = 0; k < keep.Count; k++) { if (k > 0) r.Add(new Token(Tk.Comma, ",")); r.AddRange(keep[k]); }
            }
            r.AddRange(t.Skip(fromEnd));
            return r;
        }

        public static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

        /// <summary>Renders tokens as PostgreSQL text; var(token) returns the text for a @variable or @@function.</summary>
        public static string Render(List<Token> t, Func<Token, string> var)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                var prev = i > 0 ? t[i - 1] : null;
                var next = i + 1 < t.Count ? t[i + 1] : null;
                string s;
                switch (k.Kind)
                {
                    case Tk.Ident: case Tk.Temp: s = Quote(k.Text); break;
                    case Tk.Var: case Tk.Sys: s = var(k); break;
                    case Tk.Str: s = k.Text; break;
                    // A tilde becomes a logical not, while in T-SQL it is a bitwise NOT on
                    // integers.
                    case Tk.Op: s = k.Text == "~" ? "not " : k.Text; break;
                    case Tk.Word:
                        string lw = k.Text.ToLowerInvariant();
                        if (prev != null && prev.Is("as") && Types.TryGetValue(lw, out var pgType)) s = pgType;
                        else if (lw == "like") s = "ilike";
                        else if (Keywords.Contains(lw)) s = lw;
                        else if (next != null && next.Kind == Tk.LParen) s = lw;
                        else if (prev != null && prev.Kind == Tk.LParen && i >= 2 && (t[i - 2].Is("dateadd") || t[i - 2].Is("datediff") || t[i - 2].Is("datepart")))
                            s = "'" + lw + "'";
                        else s = Quote(k.Text);
                        break;
                    default: s = k.Text; break;
                }
                bool tight = sb.Length == 0 || k.IsOp(".") || (prev != null && prev.IsOp("."));
                if (!tight) sb.Append(' ');
                sb.Append(s);
            }
            return sb.ToString();
        }
    }
}
