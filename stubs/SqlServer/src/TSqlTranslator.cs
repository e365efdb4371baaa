// Stand-in for SQL Server: turns the T-SQL that the program writes into MariaDB's SQL, just before a
// command runs. Only the forms that the program's SQL and the framework's SqlServer SQL use; text in
// string literals and @name parameters pass through as they are.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    public static class TSqlTranslator
    {
        private enum Kind { Space, Word, Number, Text, Bracketed, Variable, Symbol }

        private struct Token
        {
            public Kind Kind;
            public string Text;

            public bool Is(string word)
            {
                return (this.Kind == Kind.Word || this.Kind == Kind.Symbol) && string.Equals(this.Text, word, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static string ToMariaDb(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            List<Token> tokens = Tokenize(sql);
            StringBuilder output = new StringBuilder(sql.Length + 16);
            foreach (int[] statement in Statements(tokens))
            {
                // declare @name type: MariaDB's user variables need none
                int word = Next(tokens, statement[0], statement[1]);
                // A DECLARE statement is dropped whole, so unlike in SQL Server an initial value
                // in it (DECLARE @n int = 5) is never assigned, and @n stays a MariaDB user
                // variable that holds NULL until a later statement sets it.
                if (word < statement[1] && !tokens[word].Is("DECLARE"))
                {
                    Statement(tokens, statement[0], statement[1], output.Append(output.Length > 0 ? ";" : string.Empty));
                }
            }
            return output.ToString();
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                Kind kind;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    kind = Kind.Space;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    // a line comment: MariaDB wants a blank after the two dashes
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token { Kind = Kind.Space, Text = "-- " + sql.Substring(start + 2, i - start - 2) });
                    continue;
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? sql.Length : close + 2;
                    kind = Kind.Space;
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < sql.Length && (sql[i] != c || (i + 1 < sql.Length && sql[i + 1] == c && i++ >= 0))) i++;
                    i = Math.Min(i + 1, sql.Length);
                    kind = Kind.Text;
                }
                else if (c == '[')
                {
                    int close = sql.IndexOf(']', i);
                    i = close < 0 ? sql.Length : close + 1;
                    kind = Kind.Bracketed;
                }
                else if (c == '@')
                {
                    i++;
                    while (i < sql.Length && (sql[i] == '@' || char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    kind = Kind.Variable;
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || (sql[i] == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))) i++;
                    kind = Kind.Number;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    kind = Kind.Word;
                }
                else
                {
                    i++;
                    kind = Kind.Symbol;
                }
                tokens.Add(new Token { Kind = kind, Text = sql.Substring(start, i - start) });
            }
            return tokens;
        }

        /// <summary>
        /// Index of the next token that isn't blank, from i on (end when none).
        /// </summary>
        private static int Next(List<Token> tokens, int i, int end)
        {
            while (i < end && tokens[i].Kind == Kind.Space) i++;
            return i;
        }

        private static bool Is(List<Token> tokens, int i, int end, string word)
        {
            return i < end && tokens[i].Is(word);
        }

        /// <summary>
        /// Index of the ")" that closes the "(" at open.
        /// </summary>
        private static int Close(List<Token> tokens, int open, int end)
        {
            int depth = 0;
            for (int i = open; i < end; i++)
            {
                if (tokens[i].Is("(")) depth++;
                else if (tokens[i].Is(")") && --depth == 0) return i;
            }
            return end;
        }

        /// <summary>
        /// The ranges of the comma-separated arguments between open and close.
        /// </summary>
        private static List<int[]> Arguments(List<Token> tokens, int open, int close)
        {
            List<int[]> arguments = new List<int[]>();
            int depth = 0, start = open + 1;
            for (int i = open + 1; i < close; i++)
            {
                if (tokens[i].Is("(")) depth++;
                else if (tokens[i].Is(")")) depth--;
                else if (depth == 0 && tokens[i].Is(","))
                {
                    arguments.Add(new[] { start, i });
                    start = i + 1;
                }
            }
            arguments.Add(new[] { start, close });
            return arguments;
        }

        private static string Text(List<Token> tokens, int start, int end)
        {
            StringBuilder text = new StringBuilder();
            Emit(tokens, start, end, text);
            return text.ToString().Trim();
        }

        private static string Raw(List<Token> tokens, int start, int end)
        {
            StringBuilder text = new StringBuilder();
            for (int i = start; i < end; i++) text.Append(tokens[i].Text);
            return text.ToString().Replace(" ", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// Index of the first token from start to end that is the word at depth 0 (end when none).
        /// </summary>
        private static int Find(List<Token> tokens, int start, int end, string word)
        {
            int depth = 0;
            for (int i = start; i < end; i++)
            {
                if (tokens[i].Is("(")) depth++;
                else if (tokens[i].Is(")")) depth--;
                else if (depth == 0 && tokens[i].Is(word)) return i;
            }
            return end;
        }

        /// <summary>
        /// The ranges of a batch's statements, parted at ";" and at depth 0 where the next one begins without it:
        /// CREATE, INSERT, UPDATE, DROP, DECLARE, or a SELECT that doesn't follow INSERT INTO …, UNION [ALL] or "(".
        /// </summary>
        private static List<int[]> Statements(List<Token> tokens)
        {
            List<int[]> statements = new List<int[]>();
            int depth = 0, start = 0, previous = 0;
            bool inserting = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                Token token = tokens[i];
                if (token.Is("(")) depth++;
                else if (token.Is(")")) depth--;
                else if (depth == 0 && token.Is("SELECT") && (inserting || tokens[previous].Is("UNION") || tokens[previous].Is("ALL"))) inserting = false;
                else if (depth == 0 && (token.Is(";") || token.Is("CREATE") || token.Is("INSERT") || token.Is("UPDATE") || token.Is("DROP") || token.Is("DECLARE") || token.Is("SELECT")))
                {
                    statements.Add(new[] { start, i });
                    start = token.Is(";") ? i + 1 : i;
                    inserting = token.Is("INSERT");
                }
                previous = token.Kind == Kind.Space ? previous : i;
            }
            statements.Add(new[] { start, tokens.Count });
            return statements;
        }

        /// <summary>
        /// A statement, with a temp table's forms: CREATE/DROP TABLE #name (a TEMPORARY table), SELECT … INTO #name
        /// (CREATE TEMPORARY TABLE #name AS SELECT …); and SELECT @a = x, … (SELECT x, … INTO @a, …).
        /// </summary>
        private static void Statement(List<Token> tokens, int start, int end, StringBuilder output)
        {
            int word = Next(tokens, start, end), second = Next(tokens, word + 1, end);
            int into = Find(tokens, word, end, "INTO"), name = Next(tokens, into + 1, end);
            bool select = tokens[word].Is("SELECT");
            if ((tokens[word].Is("CREATE") || tokens[word].Is("DROP")) && Is(tokens, second, end, "TABLE") && Is(tokens, Next(tokens, second + 1, end), end, "#"))
            {
                Emit(tokens, word + 1, end, output.Append(tokens[word].Text).Append(" TEMPORARY"));
            }
            else if (select && Is(tokens, name, end, "#"))
            {
                // MariaDB's SELECT … INTO doesn't create a table as SQL Server's does, so a #name
                // target becomes CREATE TEMPORARY TABLE … AS SELECT, while SELECT … INTO a plain
                // table name goes through unchanged.
                Emit(tokens, name, name + 2, output.Append("CREATE TEMPORARY TABLE "));
                Emit(tokens, word, into, output.Append(" AS "));
                Emit(tokens, name + 2, end, output);
            }
            else if (select && second < end && tokens[second].Kind == Kind.Variable && Is(tokens, Next(tokens, second + 1, end), end, "="))
            {
                int from = Find(tokens, word, end, "FROM");
                List<string> variables = new List<string>(), values = new List<string>();
                foreach (int[] assignment in Arguments(tokens, word, from))
                {
                    int variable = Next(tokens, assignment[0], assignment[1]);
                    variables.Add(tokens[variable].Text);
                    values.Add(Text(tokens, Next(tokens, variable + 1, assignment[1]) + 1, assignment[1]));
                }
                // MariaDB's SELECT … INTO fails when the query gives more than one row, where SQL
                // Server's SELECT @a = x leaves in @a the value from the last row read.
                output.Append(tokens[word].Text).Append(' ').Append(string.Join(", ", values)).Append(" INTO ").Append(string.Join(", ", variables)).Append(' ');
                Emit(tokens, from, end, output);
            }
            else
            {
                Emit(tokens, start, end, output);
            }
        }

        private static void Emit(List<Token> tokens, int start, int end, StringBuilder output)
        {
            for (int i = start; i < end; i++)
            {
                Token token = tokens[i];
                int next = Next(tokens, i + 1, end);
                bool call = next < end && tokens[next].Is("(");
                if (token.Kind == Kind.Bracketed)
                {
                    output.Append('`').Append(token.Text, 1, token.Text.Length - 2).Append('`');
                }
                else if (token.Kind == Kind.Variable && token.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                {
                    // For an INSERT of several rows, LAST_INSERT_ID() gives the first row's id,
                    // where SQL Server's @@IDENTITY gives the last; SCOPE_IDENTITY below differs
                    // the same way.
                    output.Append("LAST_INSERT_ID()");
                }
                else if (token.Kind == Kind.Number)
                {
                    // a number run into a keyword (where id =12and Vn=3)
                    output.Append(token.Text).Append(i + 1 < end && tokens[i + 1].Kind == Kind.Word ? " " : string.Empty);
                }
                else if (IsNolock(tokens, token.Is("WITH") ? next : i, end))
                {
                    // (nolock) / with(nolock): MariaDB takes no table hints
                    i = Close(tokens, token.Is("WITH") ? next : i, end);
                    // With the hint gone, the read follows the connection's isolation level, so
                    // under MariaDB's default level rows another transaction hasn't committed are
                    // not seen, unlike with SQL Server's NOLOCK.
                    output.Append(' ');
                }
                else if (token.Is("#") && i + 1 < end && tokens[i + 1].Kind == Kind.Word)
                {
                    // a temp table (#name), quoted: # starts a comment in MariaDB
                    output.Append("`#").Append(tokens[++i].Text).Append('`');
                }
                else if (token.Kind != Kind.Word)
                {
                    output.Append(token.Text);
                }
                else if (call && token.Is("ISNULL"))
                {
                    output.Append("IFNULL");
                }
                else if (call && token.Is("GETDATE"))
                {
                    // NOW() without a precision has whole seconds, so unlike GETDATE() the time
                    // carries no milliseconds.
                    output.Append("NOW");
                }
                else if (call && token.Is("SCOPE_IDENTITY"))
                {
                    output.Append("LAST_INSERT_ID");
                }
                else if (call && token.Is("CONVERT"))
                {
                    i = Convert(tokens, next, end, output);
                }
                else if (call && token.Is("CAST"))
                {
                    i = Cast(tokens, next, end, output);
                }
                else if (call && token.Is("DATEDIFF"))
                {
                    i = DateDiff(tokens, next, end, output);
                }
                else if (token.Is("SELECT"))
                {
                    i = Select(tokens, i, end, output);
                }
                else if (token.Is("UPDATE"))
                {
                    i = UpdateFrom(tokens, i, end, output);
                }
                else if (token.Is("EXEC"))
                {
                    i = Exec(tokens, i, end, output);
                }
                else
                {
                    output.Append(token.Text);
                }
            }
        }

        private static bool IsNolock(List<Token> tokens, int open, int end)
        {
            if (open >= end || !tokens[open].Is("(")) return false;
            int word = Next(tokens, open + 1, end);
            return word < end && tokens[word].Is("NOLOCK") && Next(tokens, word + 1, end) < end && tokens[Next(tokens, word + 1, end)].Is(")");
        }

        /// <summary>
        /// CONVERT(type, x[, style]): text of a date in style 21, 120 or 23 (cut to the type's length),
        /// a date from text, or a plain CAST (as of a text literal: the style is a date's).
        /// </summary>
        private static int Convert(List<Token> tokens, int open, int end, StringBuilder output)
        {
            int close = Close(tokens, open, end);
            List<int[]> arguments = Arguments(tokens, open, close);
            string type = Raw(tokens, arguments[0][0], arguments[0][1]);
            string value = Text(tokens, arguments[1][0], arguments[1][1]);
            if (type.Contains("char") && arguments.Count > 2 && tokens[Next(tokens, arguments[1][0], arguments[1][1])].Kind != Kind.Text)
            {
                int length = type.Contains("(") ? int.Parse(type.Substring(type.IndexOf('(') + 1).TrimEnd(')'), CultureInfo.InvariantCulture) : 30;
                string style = Raw(tokens, arguments[2][0], arguments[2][1]);
                // Any style other than 23 and 120 takes style 21's layout, so CONVERT(varchar(10),
                // d, 103), which is dd/mm/yyyy in SQL Server, gives yyyy-mm-dd here.
                string format = style == "23" ? "%Y-%m-%d" : style == "120" ? "%Y-%m-%d %H:%i:%s" : "%Y-%m-%d %H:%i:%s.%f";
                int styleLength = style == "23" ? 10 : style == "120" ? 19 : 23;
                return Joined(tokens, close, end, "LEFT(DATE_FORMAT(" + value + ", '" + format + "'), " + Math.Min(length, styleLength) + ")", true, output);
            }
            else
            {
                // Here the style argument is dropped, so text is read as a date by MariaDB's own
                // rules, whereas in SQL Server style 103 reads it as dd/mm/yyyy.
                output.Append("CAST(").Append(value).Append(" AS ").Append(CastType(type)).Append(')');
            }
            return close;
        }

        /// <summary>
        /// CAST(x AS type) with the type as MariaDB names it.
        /// </summary>
        private static int Cast(List<Token> tokens, int open, int end, StringBuilder output)
        {
            int close = Close(tokens, open, end);
            int @as = Find(tokens, open + 1, close, "AS");
            string type = CastType(Raw(tokens, @as + 1, close));
            return Joined(tokens, close, end, "CAST(" + Text(tokens, open + 1, @as) + " AS " + type + ")", type.StartsWith("CHAR", StringComparison.Ordinal), output);
        }

        /// <summary>
        /// Text + 'literal' [+ 'literal' | + CASE … END …]: T-SQL's + joins text, MariaDB's adds numbers, so text
        /// cast from a value and the literals and CASEs after it are joined with CONCAT.
        /// </summary>
        private static int Joined(List<Token> tokens, int close, int end, string text, bool isText, StringBuilder output)
        {
            List<string> parts = new List<string> { text };
            int plus = Next(tokens, close + 1, end), literal;
            // Only literals and CASE expressions after the cast are joined; a column after + is
            // left to MariaDB's +, which adds the two as numbers instead of joining text as SQL
            // Server does.
            while (isText && plus < end && tokens[plus].Is("+") && (literal = Next(tokens, plus + 1, end)) < end && (tokens[literal].Kind == Kind.Text || tokens[literal].Is("CASE")))
            {
                close = tokens[literal].Is("CASE") ? CaseEnd(tokens, literal, end) : literal;
                parts.Add(Text(tokens, literal, close + 1));
                plus = Next(tokens, close + 1, end);
            }
            output.Append(parts.Count > 1 ? "CONCAT(" + string.Join(", ", parts) + ")" : text);
            return close;
        }

        /// <summary>
        /// Index of the END that closes the CASE at start.
        /// </summary>
        private static int CaseEnd(List<Token> tokens, int start, int end)
        {
            int depth = 0;
            for (int i = start; i < end; i++)
            {
                if (tokens[i].Is("CASE")) depth++;
                else if (tokens[i].Is("END") && --depth == 0) return i;
            }
            return end - 1;
        }

        private static string CastType(string type)
        {
            if (type.StartsWith("nvarchar", StringComparison.Ordinal) || type.StartsWith("varchar", StringComparison.Ordinal) || type.StartsWith("nchar", StringComparison.Ordinal))
            {
                return "CHAR" + (type.Contains("(") ? type.Substring(type.IndexOf('(')) : string.Empty);
            }
            return type == "datetime" || type == "smalldatetime" ? "DATETIME" : type.ToUpperInvariant();
        }

        /// <summary>
        /// DATEDIFF(day, a, b) and DATEDIFF(year, a, b): the day or year boundaries between a and b.
        /// </summary>
        private static int DateDiff(List<Token> tokens, int open, int end, StringBuilder output)
        {
            int close = Close(tokens, open, end);
            List<int[]> arguments = Arguments(tokens, open, close);
            string unit = Raw(tokens, arguments[0][0], arguments[0][1]);
            string from = Text(tokens, arguments[1][0], arguments[1][1]);
            string to = Text(tokens, arguments[2][0], arguments[2][1]);
            if (unit == "year" || unit == "yy" || unit == "yyyy")
            {
                output.Append("(YEAR(").Append(to).Append(") - YEAR(").Append(from).Append("))");
            }
            else
            {
                // Every unit besides the year forms, month and hour included, gets MariaDB's
                // DATEDIFF, which counts days; the arguments are swapped because it gives first
                // minus second, and SQL Server gives the third argument minus the second.
                output.Append("DATEDIFF(").Append(to).Append(", ").Append(from).Append(')');
            }
            return close;
        }

        /// <summary>
        /// SELECT [DISTINCT] TOP n …: the same SELECT with LIMIT n at the end of its query (before the
        /// ")" that closes it or the end of its statement).
        /// </summary>
        private static int Select(List<Token> tokens, int select, int end, StringBuilder output)
        {
            int top = Next(tokens, select + 1, end);
            int distinct = -1;
            if (top < end && tokens[top].Is("DISTINCT"))
            {
                distinct = top;
                top = Next(tokens, top + 1, end);
            }
            if (top >= end || !tokens[top].Is("TOP"))
            {
                output.Append(tokens[select].Text);
                return select;
            }
            int count = Next(tokens, top + 1, end);
            bool parenthesized = tokens[count].Is("(");
            if (parenthesized) count = Next(tokens, count + 1, end);
            int rest = parenthesized ? Close(tokens, count - 1, end) + 1 : count + 1;
            int depth = 0, stop = rest;
            for (; stop < end; stop++)
            {
                if (tokens[stop].Is("(")) depth++;
                else if (tokens[stop].Is(")") && --depth < 0) break;
            }
            output.Append(tokens[select].Text).Append(distinct >= 0 ? " DISTINCT" : string.Empty);
            output.Append(' ').Append(Text(tokens, rest, stop)).Append(" LIMIT ").Append(tokens[count].Text).Append(' ');
            return stop - 1;
        }

        /// <summary>
        /// EXEC name args: CALL name(args), the args running to the end of the statement.
        /// </summary>
        private static int Exec(List<Token> tokens, int exec, int end, StringBuilder output)
        {
            int name = Next(tokens, exec + 1, end);
            // EXEC's arguments are copied as written, so a named one (@p = 1) reaches CALL as a
            // comparison rather than being bound by name as in SQL Server.
            output.Append("CALL ").Append(tokens[name].Text).Append('(').Append(Text(tokens, name + 1, end)).Append(')');
            return end - 1;
        }

        /// <summary>
        /// UPDATE t SET … FROM others WHERE …: MariaDB's UPDATE t, others SET t.… WHERE ….
        /// </summary>
        private static int UpdateFrom(List<Token> tokens, int update, int end, StringBuilder output)
        {
            int set = Find(tokens, update + 1, end, "SET");
            int from = Find(tokens, set, end, "FROM");
            int where = Find(tokens, set, end, "WHERE");
            if (from >= end || from > where)
            {
                output.Append(tokens[update].Text);
                return update;
            }
            string target = Text(tokens, update + 1, set);
            output.Append(tokens[update].Text).Append(' ').Append(target).Append(", ").Append(Text(tokens, from + 1, where)).Append(" SET ");
            List<int[]> assignments = Arguments(tokens, set, from);
            for (int k = 0; k < assignments.Count; k++)
            {
                // the columns set are the target's: a bare name would be ambiguous beside the FROM's tables
                int column = Next(tokens, assignments[k][0], assignments[k][1]);
                bool bare = column + 1 < from && !tokens[column + 1].Is(".");
                output.Append(k > 0 ? ", " : string.Empty).Append(bare ? target + "." : string.Empty).Append(Text(tokens, assignments[k][0], assignments[k][1]));
            }
            output.Append(' ');
            Emit(tokens, where, end, output);
            return end - 1;
        }
    }
}
