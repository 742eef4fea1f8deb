// Stands in for Microsoft SQL Server: runs one session's T-SQL on SQLite. Server-level statements
// (CREATE DATABASE, USE, BACKUP, RESTORE, ALTER DATABASE) are done here; the rest is rewritten into
// SQLite's dialect, only as far as the SQL that the project sends needs.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

partial class Session
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    static long lastTranId;
    readonly Dictionary<string, object> prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    SqliteConnection con;
    string db, loginDb;
    long tranId;
    byte doneToken;

    void Batch(string sql)
    {
        foreach (string s in Split(sql, ";")) Statement(s);
    }

    void Statement(string s)
    {
        s = Regex.Replace(s, @"^(\s*--[^\n]*\n)*\s*", "").Trim(); // leading comment lines (the schema script)
        if (s == "") return;
        Match m;
        if (Regex.IsMatch(s, @"^IF\b", I)) { If(s); return; }
        // DatabaseUpdater step 4: EXEC('UPDATE dbo.Users SET ...')
        if ((m = Regex.Match(s, @"^EXEC(UTE)?\s*\(\s*N?'((?:[^']|'')*)'\s*\)$", I)).Success) { Batch(m.Groups[2].Value.Replace("''", "'")); return; }
        // the core's database creation: the schema script's CREATE DATABASE DentistDB
        if ((m = Regex.Match(s, @"^CREATE\s+DATABASE\s+\[?(\w+)\]?$", I)).Success)
        {
            if (Server.FileOf(m.Groups[1].Value) != null) throw new TdsError(1801, "Database '" + m.Groups[1].Value + "' already exists. Choose a different database name.");
            Server.Open(Path.Combine(Server.Folder, m.Groups[1].Value + ".sqlite")).Dispose();
            StatementDone(-1);
            return;
        }
        // the schema script's USE DentistDB
        if ((m = Regex.Match(s, @"^USE\s+\[?(\w+)\]?$", I)).Success) { Use(m.Groups[1].Value, db); StatementDone(-1); return; }
        // the core's backup and restore: BACKUP DATABASE [DentistDB] TO DISK = @path, RESTORE ... FROM DISK = @path WITH REPLACE
        if ((m = Regex.Match(s, @"^(BACKUP|RESTORE)\s+DATABASE\s+\[?(\w+)\]?\s+(TO|FROM)\s+DISK\s*=\s*(@\w+)", I)).Success)
        {
            BackupOrRestore(m.Groups[1].Value.ToUpperInvariant() == "BACKUP", m.Groups[2].Value, (string)prms[m.Groups[4].Value]);
            return;
        }
        // the core's restore: ALTER DATABASE [DentistDB] SET SINGLE_USER WITH ROLLBACK IMMEDIATE / SET MULTI_USER (accepted, nothing to do)
        if (Regex.IsMatch(s, @"^ALTER\s+DATABASE\b", I)) { StatementDone(-1); return; }
        // DatabaseUpdater step 4: ALTER TABLE dbo.Users ADD AppointmentsScreen BIT NULL, RegistrationScreen BIT NULL, ...
        if ((m = Regex.Match(s, @"^ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!CONSTRAINT\b)(.*)$", I)).Success)
        {
            foreach (string column in Split(m.Groups[2].Value, ",")) Run(Translate("ALTER TABLE " + m.Groups[1].Value + " ADD COLUMN " + column.Trim()));
            return;
        }
        Run(Translate(s));
    }

    /// <summary>IF condition statement, and IF condition BEGIN statements END (DatabaseUpdater steps 1 to 4).</summary>
    void If(string s)
    {
        var start = Scan(s).Skip(1).First(t => t.Depth == 0 && Regex.IsMatch(t.Word, @"^(ALTER|CREATE|INSERT|BEGIN)$", I));
        string condition = s.Substring(2, start.At - 2), body = s.Substring(start.At);
        if (System.Convert.ToInt64(Query("SELECT CASE WHEN " + Translate(condition) + " THEN 1 ELSE 0 END").Rows[0][0]) == 0) return;
        var block = Regex.Match(body, @"^BEGIN\b(.*)\bEND$", I);
        if (block.Success) Batch(block.Groups[1].Value);
        else Statement(body);
    }

    /// <summary>T-SQL that SQLite lacks, rewritten; quoted text is left alone except where a rule names it.</summary>
    string Translate(string s)
    {
        // DatabaseUpdater steps 1 and 4: COL_LENGTH('dbo.Patient', 'P_dob') IS NULL when the column is missing
        s = Regex.Replace(s, @"COL_LENGTH\s*\(\s*N?'(?:dbo\.)?([^']+)'\s*,\s*N?'([^']+)'\s*\)", "(SELECT 1 FROM pragma_table_info('$1') WHERE name = '$2' COLLATE NOCASE)", I);
        // DatabaseUpdater step 2: OBJECT_ID('dbo.Patient'), compared with sys.indexes.object_id below (a table name); SchemaMigrator: IF OBJECT_ID('SchemaMigrations') IS NULL
        s = Regex.Replace(s, @"OBJECT_ID\s*\(\s*N?'(?:dbo\.)?([^']+)'\s*\)", "(SELECT name FROM sqlite_master WHERE name = '$1' COLLATE NOCASE)", I);
        // visit forms' createBillseriessrno: Select top 1 BillSeriesSrNo from Visit order by V_Id DESC
        var top = Regex.Match(s, @"^SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s", I);
        if (top.Success) s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
        bool tableDefinition = Regex.IsMatch(s, @"^(CREATE|ALTER)\s+TABLE\b", I);
        return OutsideQuotes(s, code =>
        {
            code = Regex.Replace(code, @"(\[dbo\]|\bdbo)\.", "", I); // DatabaseUpdater: dbo.Patient, dbo.Users
            code = Regex.Replace(code, @"\bN$", ""); // DatabaseUpdater step 3: N'AppMode'
            code = Regex.Replace(code, @"\bISNULL\s*\(", "IFNULL(", I); // DatabaseUpdater step 3; visit forms: isnull(max(V_Id),0)
            // DatabaseUpdater step 2: IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = ... AND object_id = OBJECT_ID(...))
            code = Regex.Replace(code, @"\bsys\.indexes\b", "(SELECT name, tbl_name AS object_id FROM sqlite_master WHERE type = 'index')", I);
            // DatabaseUpdater step 5: SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Users' AND COLUMN_NAME = 'PasswordHash'
            code = Regex.Replace(code, @"\bINFORMATION_SCHEMA\.COLUMNS\b", "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.type AS DATA_TYPE FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table')", I);
            if (!tableDefinition) return code;
            // schema script and DatabaseUpdater: text columns compare without regard to case, as with SQL Server's default collation (Login's user name)
            return Regex.Replace(code, @"(?<=[\w\]]\s+)(n?varchar|n?char|n?text)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", I);
        });
    }

    static string OutsideQuotes(string s, Func<string, string> code)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length;)
        {
            int q = s.IndexOf('\'', i);
            if (q < 0) q = s.Length;
            sb.Append(code(s.Substring(i, q - i)));
            int e = q + 1;
            while (e < s.Length && (s[e] != '\'' || (e + 1 < s.Length && s[e + 1] == '\'')))
                e += s[e] == '\'' ? 2 : 1;
            e = Math.Min(e + 1, s.Length);
            sb.Append(s, q, e - q);
            i = e;
        }
        return sb.ToString();
    }

    /// <summary>Words (and ';' ',') outside quotes, brackets and comments, with their parenthesis depth.</summary>
    static IEnumerable<(int At, int Depth, string Word)> Scan(string s)
    {
        int depth = 0;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c == '\'' || c == '[' || c == '"')
            {
                char end = c == '[' ? ']' : c;
                for (i++; i < s.Length; i++)
                    if (s[i] == end) { if (i + 1 < s.Length && s[i + 1] == end) i++; else break; }
            }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; }
            else if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == ';' || c == ',') yield return (i, depth, c.ToString());
            else if (char.IsLetter(c) || c == '_' || c == '@')
            {
                int j = i;
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@')) j++;
                yield return (i, depth, s.Substring(i, j - i));
                i = j - 1;
            }
        }
    }

    /// <summary>Splits on a separator outside quotes, parentheses and BEGIN ... END / CASE ... END.</summary>
    static List<string> Split(string s, string separator)
    {
        var parts = new List<string>();
        int start = 0, block = 0;
        foreach (var t in Scan(s))
        {
            string word = t.Word.ToUpperInvariant();
            if (word == "BEGIN" || word == "CASE") block++;
            else if (word == "END") block--;
            else if (word == separator && t.Depth == 0 && block == 0) { parts.Add(s.Substring(start, t.At - start)); start = t.At + 1; }
        }
        parts.Add(s.Substring(start));
        return parts;
    }

    void Use(string name, string old)
    {
        string file = Server.FileOf(name) ?? throw new TdsError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
        con?.Dispose();
        con = Server.Open(file);
        db = Path.GetFileNameWithoutExtension(file);
        if (old != null) EnvChange(1, db, old);
    }

    void Transaction(string verb, bool notify)
    {
        if (verb == "BEGIN")
        {
            if (tranId != 0) throw new TdsError(50000, "The SQL Server stand-in does not nest transactions.");
            Query("BEGIN IMMEDIATE"); // writers take turns from the start, so two transactions never deadlock (visit forms, DatabaseUpdater step 5)
            tranId = Interlocked.Increment(ref lastTranId);
            if (notify) EnvChange(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
            return;
        }
        if (tranId == 0) throw new TdsError(verb == "COMMIT" ? 3902 : 3903, "The " + verb + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (raw.sqlite3_get_autocommit(con.Handle) == 0) Query(verb);
        if (notify) EnvChange(verb == "COMMIT" ? (byte)9 : (byte)10, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
        tranId = 0;
    }

    void BackupOrRestore(bool backup, string name, string path)
    {
        path = path.Replace('\\', '/'); // SQL Server on Windows reads backslashes as separators
        string file = Server.FileOf(name);
        if (backup && file == null) throw new TdsError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
        if (backup ? !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(path))) : !File.Exists(path))
            throw new TdsError(3201, "Cannot open backup device '" + path + "'. Operating system error " + (backup ? "3(The system cannot find the path specified.)." : "2(The system cannot find the file specified.)."));
        // SQLite's online backup copies a consistent image; into the live file for RESTORE, so every connection sees the restored data
        using var source = backup ? Server.Open(file) : new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False");
        using var target = backup ? new SqliteConnection("Data Source=" + path + ";Pooling=False") : Server.Open(file ?? Path.Combine(Server.Folder, name + ".sqlite"));
        source.Open();
        target.Open();
        source.BackupDatabase(target);
        StatementDone(-1);
    }

    /// <summary>Runs one SQLite statement and sends its rows or its row count.</summary>
    void Run(string sql)
    {
        var q = Query(sql);
        if (q.Names.Length == 0) { StatementDone(q.Changes); return; }
        int n = q.Names.Length;
        var kinds = new Kind[n];
        var scales = new int[n];
        for (int i = 0; i < n; i++) (kinds[i], scales[i]) = KindOf(q.Types[i], q.Rows, i);
        var rows = q.Rows.Select(row => row.Select((v, i) => Convert(v, kinds[i], scales[i])).ToArray()).ToList();
        // as SQL Server does, an expression without an alias (max(C_id)) has no column name
        ColMetadata(q.Names.Select(c => Regex.IsMatch(c, @"^[A-Za-z_]\w*$") ? c : "").ToArray(), kinds, scales);
        foreach (var row in rows) Row(row, kinds);
        Done(doneToken, 0x11, 0xC1, rows.Count); // DONE_MORE | DONE_COUNT, SELECT
    }

    void StatementDone(long changes) => Done(doneToken, (ushort)(changes < 0 ? 0x01 : 0x11), 0xC3, Math.Max(changes, 0));

    (string[] Names, string[] Types, List<object[]> Rows, long Changes) Query(string sql)
    {
        if (raw.sqlite3_prepare_v2(con.Handle, sql, out sqlite3_stmt st) != raw.SQLITE_OK) throw SqliteError();
        using (st)
        {
            if (st.IsInvalid) return (new string[0], new string[0], new List<object[]>(), -1); // only a comment
            for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
            {
                string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                if (!prms.TryGetValue(name, out object v)) throw new TdsError(137, "Must declare the scalar variable \"" + name + "\".");
                switch (v)
                {
                    case null: raw.sqlite3_bind_null(st, i); break;
                    case string s: raw.sqlite3_bind_text(st, i, s); break;
                    case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                    case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
                    case float or double or decimal: raw.sqlite3_bind_double(st, i, System.Convert.ToDouble(v)); break;
                    // dates are kept as text; a date alone as 'yyyy-MM-dd', as the forms write DATE columns, so comparisons agree
                    case DateTime d: raw.sqlite3_bind_text(st, i, d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)); break;
                    default: raw.sqlite3_bind_int64(st, i, System.Convert.ToInt64(v)); break;
                }
            }
            int n = raw.sqlite3_column_count(st);
            var names = new string[n];
            var types = new string[n];
            for (int i = 0; i < n; i++) { names[i] = raw.sqlite3_column_name(st, i).utf8_to_string(); types[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string(); }
            var rows = new List<object[]>();
            int rc;
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                    row[i] = raw.sqlite3_column_type(st, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                        _ => null,
                    };
                rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw SqliteError();
            bool dml = Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE)\b", I);
            return (names, types, rows, dml ? raw.sqlite3_changes(con.Handle) : -1);
        }
    }

    Exception SqliteError() => new TdsError(50000, raw.sqlite3_errmsg(con.Handle).utf8_to_string());

    /// <summary>The SQL Server type of a result column: from the declared type, else (expressions) from the values.</summary>
    static (Kind, int) KindOf(string declared, List<object[]> rows, int i)
    {
        var m = Regex.Match(declared ?? "", @"^\s*(\w+)\s*(?:\(\s*\d+\s*,\s*(\d+)\s*\))?");
        switch (m.Groups[1].Value.ToLowerInvariant())
        {
            case "int": case "integer": case "smallint": case "tinyint": return (Kind.Int, 0);
            case "bigint": return (Kind.BigInt, 0);
            case "bit": return (Kind.Bit, 0);
            case "float": case "real": case "double": return (Kind.Float, 0);
            case "decimal": case "numeric": return (Kind.Decimal, m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0);
            case "money": case "smallmoney": return (Kind.Decimal, 4);
            case "date": return (Kind.Date, 0);
            case "datetime": case "datetime2": case "smalldatetime": return (Kind.DateTime, 0);
            case "nvarchar": case "varchar": case "nchar": case "char": case "text": case "ntext": return (Kind.Text, 0);
            case "varbinary": case "binary": case "image": case "blob": return (Kind.Binary, 0);
        }
        var values = rows.Select(r => r[i]).Where(v => v != null).ToList();
        if (values.All(v => v is long)) // also no rows or only NULLs: select max(C_id) from an empty Complaint is an int NULL
            return (values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? Kind.Int : Kind.BigInt, 0);
        if (values.All(v => v is long || v is double)) return (Kind.Float, 0);
        return (values.All(v => v is byte[]) ? Kind.Binary : Kind.Text, 0);
    }

    static object Convert(object v, Kind kind, int scale)
    {
        if (v == null) return null;
        var inv = CultureInfo.InvariantCulture;
        switch (kind)
        {
            case Kind.Int: return System.Convert.ToInt32(v, inv);
            case Kind.BigInt: return System.Convert.ToInt64(v, inv);
            case Kind.Bit: return System.Convert.ToDouble(v, inv) != 0;
            case Kind.Float: return System.Convert.ToDouble(v, inv);
            case Kind.Decimal: return Math.Round(System.Convert.ToDecimal(v, inv) * Pow10(scale), MidpointRounding.AwayFromZero);
            case Kind.Date: return DateTime.Parse((string)v, inv).Date;
            case Kind.DateTime: return DateTime.Parse((string)v, inv);
            case Kind.Text: return v as string ?? (v is byte[] b ? Encoding.UTF8.GetString(b) : System.Convert.ToString(v, inv));
            default: return v as byte[] ?? Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
        }
    }
}
