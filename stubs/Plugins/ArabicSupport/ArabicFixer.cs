// Stand-in for the ArabicSupport plug-in: shapes Arabic letters into presentation forms and orders them for left-to-right display.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Joining type of U+0621..U+064A: U isolated only, R joins the letter before, D joins both sides,
        // C tatweel (joins both sides, no forms), X no forms. Forms sit in U+FE80.. in letter order:
        // isolated, final, initial, medial (U takes 1 code, R 2, D 4).
        const string Types = "URRRRDRDRDDDDDRRRRDDDDDDDDXXXXXCDDDDDDDRRD";
        static readonly int[] FormBase = new int[Types.Length];

        static ArabicFixer()
        {
            int code = 0xFE80;
            for (int i = 0; i < Types.Length; i++)
            {
                FormBase[i] = code;
                code += Types[i] == 'U' ? 1 : Types[i] == 'R' ? 2 : Types[i] == 'D' ? 4 : 0;
            }
        }

        static char Type(char c)
        {
            return c >= '\u0621' && c <= '\u064A' ? Types[c - 0x0621] : 'X';
        }

        static bool IsMark(char c)
        {
            return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
        }

        // Lam-alef ligature (isolated code) for the alef that follows a lam, or 0.
        static int LamAlef(char alef)
        {
            switch (alef)
            {
                case '\u0622': return 0xFEF5;
                case '\u0623': return 0xFEF7;
                case '\u0625': return 0xFEF9;
                case '\u0627': return 0xFEFB;
                default: return 0;
            }
        }

        static bool IsRtl(char c)
        {
            return !char.IsDigit(c) && ((c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF'));
        }

        static bool IsLtr(char c)
        {
            return char.IsDigit(c) || (char.IsLetter(c) && !IsRtl(c));
        }

        public static string Fix(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            bool arabic = false;
            foreach (char c in str) arabic |= Type(c) != 'X';
            if (!arabic) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = Order(Shape(lines[i]));
            return string.Join("\n", lines);
        }

        static string Shape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i], t = Type(c);
                if (t == 'X' || t == 'C' || t == 'U')
                {
                    sb.Append(t == 'U' ? (char)FormBase[0] : c);
                    continue;
                }
                int p = i - 1, n = i + 1;
                while (p >= 0 && IsMark(s[p])) p--;
                while (n < s.Length && IsMark(s[n])) n++;
                bool joinsBefore = p >= 0 && (Type(s[p]) == 'D' || Type(s[p]) == 'C');
                if (c == '\u0644' && n < s.Length && LamAlef(s[n]) != 0)
                {
                    sb.Append((char)(LamAlef(s[n]) + (joinsBefore ? 1 : 0)));
                    sb.Append(s, i + 1, n - i - 1);
                    i = n;
                    continue;
                }
                char nt = n < s.Length ? Type(s[n]) : 'X';
                bool joinsAfter = t == 'D' && (nt == 'R' || nt == 'D' || nt == 'C');
                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                sb.Append((char)(FormBase[c - 0x0621] + form));
            }
            return sb.ToString();
        }

        // Right-to-left line to display order: runs of Latin letters and digits keep their order, the rest is reversed.
        static string Order(string s)
        {
            List<string> runs = new List<string>();
            for (int i = 0; i < s.Length;)
            {
                if (IsLtr(s[i]))
                {
                    int last = i;
                    for (int j = i; j < s.Length && !IsRtl(s[j]); j++) if (IsLtr(s[j])) last = j;
                    string run = s.Substring(i, last - i + 1);
                    // a bracket opened inside the run closes it too
                    while (last + 1 < s.Length && s[last + 1] == ')' && run.Split('(').Length > run.Split(')').Length) run += s[++last];
                    runs.Add(run);
                    i = last + 1;
                }
                else
                {
                    char c = s[i++];
                    runs.Add((c == '(' ? ')' : c == ')' ? '(' : c == '[' ? ']' : c == ']' ? '[' : c).ToString());
                }
            }
            runs.Reverse();
            return string.Concat(runs);
        }
    }
}
