// Stand-in for SQL Server: rewrites the project's T-SQL into MariaDB's dialect before it is
// handed to MariaDB. Only the forms the project's SQL uses are rewritten; text inside quoted
// string literals is never changed (except that a backslash is doubled, because MariaDB reads a
// backslash in a literal as an escape and T-SQL does not).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Stubs.SqlServer
{
    /// <summary>
    /// T-SQL to MariaDB, for the forms the project sends:
    /// <list type="bullet">
    /// <item><c>WITH(NOLOCK)</c> (any spacing/case) is removed;</item>
    /// <item><c>DATEDIFF(DAY,a,b)</c> becomes <c>DATEDIFF(b,a)</c>;</item>
    /// <item><c>ISNULL(a,b)</c> becomes <c>IFNULL(a,b)</c>;</item>
    /// <item><c>SELECT TOP n ...</c> loses TOP and gets <c> LIMIT n</c> at its end;</item>
    /// <item>statements separated by whitespace only become <c>;</c>-separated;</item>
    /// <item><c>EXEC P 'a','b'</c> becomes <c>CALL P('a','b')</c>.</item>
    /// </list>
    /// Plain SQL with <c>@name</c> parameters passes unchanged.
    /// </summary>
    public static class TSql
    {
        private enum Kind { Space, Comment, Word, String, Quoted, Punct }

        private sealed class Tok
        {
            public readonly Kind Kind;
            public readonly string Text;
            public Tok(Kind kind, string text) { Kind = kind; Text = text; }
            public bool Significant => Kind != Kind.Space && Kind != Kind.Comment;
            public bool IsWord(string w) => Kind == Kind.Word && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
            public bool IsPunct(char c) => Kind == Kind.Punct && Text[0] == c;
            public string Upper => Kind == Kind.Word ? Text.ToUpperInvariant() : Text;
            public override string ToString() => Text;
        }

        // Keywords that begin a new statement when they appear at the top level mid-text.
        private static readonly HashSet<string> StatementStarts =
            new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "EXEC", "EXECUTE" };

        /// <summary>Rewrites one command text (one or more T-SQL statements) for MariaDB.</summary>
        public static string ToMariaDb(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql ?? string.Empty;
            List<List<Tok>> statements = Split(Tokenize(sql));
            var sb = new StringBuilder(sql.Length + 16);
            for (int i = 0; i < statements.Count; i++)
            {
                List<Tok> st = Transform(statements[i]);
                int last = LastSignificant(st, st.Count);
                bool needSemicolon = i < statements.Count - 1 && last >= 0 && !st[last].IsPunct(';');
                for (int j = 0; j < st.Count; j++)
                {
                    sb.Append(Render(st[j]));
                    if (needSemicolon && j == last) sb.Append(';');
                }
            }
            return sb.ToString();
        }

        // ------------------------------------------------------------------ tokens

        private static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok(Kind.Space, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    list.Add(new Tok(Kind.Comment, s.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    list.Add(new Tok(Kind.Comment, s.Substring(start, i - start)));
                }
                else if (c == '\'')
                {
                    i++;
                    while (i < n)
                    {
                        if (s[i] == '\'')
                        {
                            if (i + 1 < n && s[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    list.Add(new Tok(Kind.String, s.Substring(start, i - start)));
                }
                else if (c == '"' || c == '`' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < n && s[i + 1] == close) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    list.Add(new Tok(Kind.Quoted, s.Substring(start, i - start)));
                }
                else if (IsWordChar(c))
                {
                    while (i < n && IsWordChar(s[i])) i++;
                    list.Add(new Tok(Kind.Word, s.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    list.Add(new Tok(Kind.Punct, c.ToString()));
                }
            }
            return list;
        }

        private static bool IsWordChar(char c) =>
            char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

        private static string Render(Tok t)
        {
            switch (t.Kind)
            {
                case Kind.String: return t.Text.Replace("\\", "\\\\");
                case Kind.Comment: return " ";
                default: return t.Text;
            }
        }

        private static int NextSignificant(List<Tok> t, int from)
        {
            for (int i = from; i < t.Count; i++) if (t[i].Significant) return i;
            return -1;
        }

        private static int LastSignificant(List<Tok> t, int before)
        {
            for (int i = before - 1; i >= 0; i--) if (t[i].Significant) return i;
            return -1;
        }

        /// <summary>Index of the ')' matching the '(' at <paramref name="open"/>, or -1.</summary>
        private static int MatchingParen(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsPunct('(')) depth++;
                else if (t[i].IsPunct(')') && --depth == 0) return i;
            }
            return -1;
        }

        // ------------------------------------------------------------------ statements

        /// <summary>
        /// Splits the text into statements: at a top-level ';', and before a top-level
        /// SELECT/INSERT/UPDATE/DELETE/EXEC that starts a new statement (T-SQL lets statements
        /// follow each other separated by whitespace only). Whitespace before the new statement
        /// stays with the previous one.
        /// </summary>
        private static List<List<Tok>> Split(List<Tok> toks)
        {
            var result = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            string first = null;      // first keyword of the current statement
            string prev = null;       // previous significant token (upper case) in the statement
            bool insertHasSource = false; // an INSERT already saw its VALUES/SELECT/SET

            foreach (Tok t in toks)
            {
                if (t.Significant && depth == 0 && t.Kind == Kind.Word && prev != null
                    && StatementStarts.Contains(t.Upper) && StartsNewStatement(t.Upper, prev, first, insertHasSource))
                {
                    result.Add(cur);
                    cur = new List<Tok>();
                    first = null;
                    prev = null;
                    insertHasSource = false;
                }

                cur.Add(t);
                if (!t.Significant) continue;

                if (t.IsPunct('(')) depth++;
                else if (t.IsPunct(')')) depth = Math.Max(0, depth - 1);

                if (depth == 0 && t.IsPunct(';'))
                {
                    result.Add(cur);
                    cur = new List<Tok>();
                    first = null;
                    prev = null;
                    insertHasSource = false;
                    continue;
                }

                string up = t.Upper;
                if (first == null && t.Kind == Kind.Word) first = up;
                if (depth == 0 && (up == "VALUES" || up == "VALUE" || up == "SELECT" || up == "SET")) insertHasSource = true;
                prev = up;
            }
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        private static bool StartsNewStatement(string word, string prev, string first, bool insertHasSource)
        {
            switch (word)
            {
                case "SELECT":
                    // UNION [ALL] SELECT, CREATE ... AS SELECT, INSERT INTO t (...) SELECT, WITH cte AS (...) SELECT
                    if (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || prev == "AS")
                        return false;
                    if ((first == "INSERT" || first == "REPLACE") && !insertHasSource) return false;
                    if (first == "WITH" && !insertHasSource) return false;
                    return true;
                case "UPDATE":
                    // ON DUPLICATE KEY UPDATE, SELECT ... FOR UPDATE, ON UPDATE
                    return prev != "KEY" && prev != "FOR" && prev != "ON";
                case "DELETE":
                    return prev != "ON";
                default:
                    return true;
            }
        }

        // ------------------------------------------------------------------ rewriting one statement

        private static List<Tok> Transform(List<Tok> st)
        {
            st = RemoveNoLock(st);
            st = RenameIsNull(st);
            st = RewriteDateDiff(st);
            st = RewriteTop(st);
            st = RewriteExec(st);
            return st;
        }

        /// <summary>WITH ( NOLOCK ) is dropped (a single space stays in its place).</summary>
        private static List<Tok> RemoveNoLock(List<Tok> t)
        {
            var r = new List<Tok>(t.Count);
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsWord("WITH"))
                {
                    int a = NextSignificant(t, i + 1);
                    int b = a < 0 ? -1 : NextSignificant(t, a + 1);
                    int c = b < 0 ? -1 : NextSignificant(t, b + 1);
                    if (c >= 0 && t[a].IsPunct('(') && t[b].IsWord("NOLOCK") && t[c].IsPunct(')'))
                    {
                        r.Add(new Tok(Kind.Space, " "));
                        i = c;
                        continue;
                    }
                }
                r.Add(t[i]);
            }
            return r;
        }

        /// <summary>ISNULL( becomes IFNULL( (same arguments).</summary>
        private static List<Tok> RenameIsNull(List<Tok> t)
        {
            var r = new List<Tok>(t);
            for (int i = 0; i < r.Count; i++)
            {
                if (!r[i].IsWord("ISNULL")) continue;
                int p = NextSignificant(r, i + 1);
                if (p >= 0 && r[p].IsPunct('(')) r[i] = new Tok(Kind.Word, "IFNULL");
            }
            return r;
        }

        /// <summary>DATEDIFF(DAY, a, b) becomes DATEDIFF(b, a): MariaDB's DATEDIFF is first minus second in days.</summary>
        private static List<Tok> RewriteDateDiff(List<Tok> t)
        {
            var r = new List<Tok>(t.Count);
            int i = 0;
            while (i < t.Count)
            {
                if (t[i].IsWord("DATEDIFF"))
                {
                    int open = NextSignificant(t, i + 1);
                    int close = open >= 0 && t[open].IsPunct('(') ? MatchingParen(t, open) : -1;
                    if (close > 0)
                    {
                        List<List<Tok>> args = SplitArgs(t, open + 1, close);
                        if (args.Count == 3 && IsDayPart(args[0]))
                        {
                            r.Add(t[i]);
                            r.Add(new Tok(Kind.Punct, "("));
                            r.AddRange(Trim(RewriteDateDiff(args[2])));
                            r.Add(new Tok(Kind.Punct, ","));
                            r.AddRange(Trim(RewriteDateDiff(args[1])));
                            r.Add(new Tok(Kind.Punct, ")"));
                            i = close + 1;
                            continue;
                        }
                    }
                }
                r.Add(t[i]);
                i++;
            }
            return r;
        }

        private static bool IsDayPart(List<Tok> arg)
        {
            var sig = arg.Where(x => x.Significant).ToList();
            return sig.Count == 1 && (sig[0].IsWord("DAY") || sig[0].IsWord("DD") || sig[0].IsWord("D"));
        }

        /// <summary>Arguments between open+1 and close, split at commas of the top level.</summary>
        private static List<List<Tok>> SplitArgs(List<Tok> t, int from, int close)
        {
            var args = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < close; i++)
            {
                if (t[i].IsPunct('(')) depth++;
                else if (t[i].IsPunct(')')) depth--;
                else if (depth == 0 && t[i].IsPunct(','))
                {
                    args.Add(new List<Tok>());
                    continue;
                }
                args[args.Count - 1].Add(t[i]);
            }
            return args;
        }

        private static List<Tok> Trim(List<Tok> t)
        {
            int a = NextSignificant(t, 0);
            if (a < 0) return new List<Tok>();
            int b = LastSignificant(t, t.Count);
            return t.GetRange(a, b - a + 1);
        }

        /// <summary>
        /// SELECT [DISTINCT|ALL] TOP n / TOP (n): TOP is removed and " LIMIT n" is added after the
        /// last token of that SELECT (the end of the statement, or of the enclosing parentheses).
        /// </summary>
        private static List<Tok> RewriteTop(List<Tok> t)
        {
            var r = new List<Tok>(t);
            for (int i = 0; i < r.Count; i++)
            {
                if (!r[i].IsWord("SELECT")) continue;
                int top = NextSignificant(r, i + 1);
                if (top >= 0 && (r[top].IsWord("DISTINCT") || r[top].IsWord("ALL"))) top = NextSignificant(r, top + 1);
                if (top < 0 || !r[top].IsWord("TOP")) continue;

                int nIdx = NextSignificant(r, top + 1);
                if (nIdx < 0) continue;
                int lastOfTop;
                string count;
                if (r[nIdx].IsPunct('('))
                {
                    int close = MatchingParen(r, nIdx);
                    if (close < 0) continue;
                    count = string.Concat(r.GetRange(nIdx + 1, close - nIdx - 1).Select(Render)).Trim();
                    lastOfTop = close;
                }
                else
                {
                    count = r[nIdx].Text;
                    lastOfTop = nIdx;
                }

                // End of this SELECT: the ')' that closes the level it stands on, else the end.
                int end = r.Count;
                int depth = 0;
                for (int k = lastOfTop + 1; k < r.Count; k++)
                {
                    if (r[k].IsPunct('(')) depth++;
                    else if (r[k].IsPunct(')') && --depth < 0) { end = k; break; }
                    else if (depth == 0 && r[k].IsPunct(';')) { end = k; break; }
                }
                int insertAfter = LastSignificant(r, end);
                r.Insert(insertAfter + 1, new Tok(Kind.Word, " LIMIT " + count));
                r.RemoveRange(top, lastOfTop - top + 1);
            }
            return r;
        }

        /// <summary>EXEC P a, b  becomes  CALL P(a, b); EXEC P becomes CALL P().</summary>
        private static List<Tok> RewriteExec(List<Tok> t)
        {
            int e = NextSignificant(t, 0);
            if (e < 0 || !(t[e].IsWord("EXEC") || t[e].IsWord("EXECUTE"))) return t;
            int name = NextSignificant(t, e + 1);
            if (name < 0 || (t[name].Kind != Kind.Word && t[name].Kind != Kind.Quoted)) return t;

            // Procedure name, possibly qualified: a.b
            int nameEnd = name;
            while (nameEnd + 2 < t.Count && t[nameEnd + 1].IsPunct('.')
                   && (t[nameEnd + 2].Kind == Kind.Word || t[nameEnd + 2].Kind == Kind.Quoted))
                nameEnd += 2;

            int end = t.Count;
            int semi = LastSignificant(t, t.Count);
            if (semi >= 0 && t[semi].IsPunct(';')) end = semi;
            int lastArg = LastSignificant(t, end);

            var r = new List<Tok>();
            r.AddRange(t.GetRange(0, e));
            r.Add(new Tok(Kind.Word, "CALL"));
            r.Add(new Tok(Kind.Space, " "));
            r.AddRange(t.GetRange(name, nameEnd - name + 1));
            r.Add(new Tok(Kind.Punct, "("));
            if (lastArg > nameEnd)
            {
                int firstArg = NextSignificant(t, nameEnd + 1);
                r.AddRange(t.GetRange(firstArg, lastArg - firstArg + 1));
            }
            r.Add(new Tok(Kind.Punct, ")"));
            r.AddRange(t.GetRange(Math.Max(lastArg, nameEnd) + 1, t.Count - Math.Max(lastArg, nameEnd) - 1));
            return r;
        }
    }
}
