/*
 * Extension helpers used across the program: null-tolerant string tests and filters, lenient
 * number and bool parsing, message boxes that share one title, path normalisation, a
 * one-line-per-message log file and INI access through the Win32 profile API. Most string helpers
 * treat null like "" and return "" or false rather than throwing. The numeric parsers first strip
 * the text down to digits, '-' and '.', so they accept decorated input. The msgbox_* methods read
 * the title set by msgbox_title, and log, log_w and log_e all pass through Log.L, which lets one
 * writer in at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

using System.Threading;

namespace LorviTec
{
    public static class stringext
    {
        /// <summary>
        /// Shared by every msgbox_* call and changed only through msgbox_title, which ignores empty
        /// strings.
        /// </summary>
        private static string s_msgboxtitle = "Application";

        #region string operations
        public static bool isempty(this string s) { return String.IsNullOrEmpty(s); }
        public static bool isnotempty(this string s) { return !s.isempty(); }
        public static string ifempty(this string s, string sdef) { return s.isempty() ? sdef : s; }
        /// <summary>
        /// Null is passed through unchanged instead of throwing, and with no chars given Trim
        /// removes whitespace.
        /// </summary>
        public static string trim(this string s, params char[] tc) { return s == null ? s : s.Trim(tc); }

        // case-insensitive string comparison
        public static bool islike(this string s1, string s2) { return String.Compare(s1, s2, true) == 0; }
        public static bool isnotlike(this string s1, string s2) { return !s1.islike(s2); }

        /// <summary>
        /// These compare ordinally ignoring case, unlike islike, which uses the current culture;
        /// "Report.PDF".endslike(".pdf") is true, and a null s1 throws.
        /// </summary>
        public static bool startslike(this string s1, string s2) { return s1.StartsWith(s2, StringComparison.OrdinalIgnoreCase); }
        /// <summary>
        /// The *oneof helpers return true at the first match in p and false when p is empty.
        /// </summary>
        public static bool startslikeoneof(this string s, params string[] p) { return p.Any(x => s.startslike(x)); }
        public static bool endslike(this string s1, string s2) { return s1.EndsWith(s2, StringComparison.OrdinalIgnoreCase); }
        public static bool endslikeoneof(this string s, params string[] p) { return p.Any(x => s.endslike(x)); }
        public static bool islikeoneof(this string s, params string[] p) { return p.Any(x => s.islike(x)); }
        /// <summary>
        /// Case-insensitive by lowercasing both sides, so "LorviTec".contains("VIT") is true.
        /// </summary>
        public static bool contains(this string s, string s1) { return s.ToLower().Contains(s1.ToLower()); }
        public static bool containsoneof(this string s, params string[] p) { return p.Any(x => s.contains(x)); }

        /// <summary>
        /// An empty or null format string yields "" without calling string.Format.
        /// </summary>
        public static string format(this string s, params object[] p) { return s.isempty() ? "" : string.Format(s, p); }

        /// <summary>
        /// filter keeps only chars listed in sfilter and filterout drops them:
        /// "a1-b2".filter("0123456789") gives "12", and filterout gives "a-b".
        /// </summary>
        public static string filter(this string s, string sfilter) { return s.isempty() ? "" : new string(s.Where(c => sfilter.IndexOf(c) >= 0).ToArray()); }
        public static string filterout(this string s, string sfilter) { return s.isempty() ? "" : new string(s.Where(c => sfilter.IndexOf(c) < 0).ToArray()); }

        // extract substring starting at the beginning: "Extract me<rest of the string>"
        public static string substr_till(this string s, char c, bool binclusive = false) { int i = s.IndexOf(c); return (i < 0) ? s : s.Remove(i + (binclusive ? 1 : 0)); }
        /// <summary>
        /// "key=value".substr_till('=') gives "key", or "key=" with binclusive. When the separator
        /// is missing, the whole string comes back.
        /// </summary>
        public static string substr_till(this string s, string sfind, bool binclusive = false) { int i = s.IndexOf(sfind); return (i < 0) ? s : s.Remove(i + (binclusive ? sfind.Length : 0)); }

        // extract substring to the end after the char or string: "<skipped character/string>_EXTRACT_TO_THE_END"
        public static string substr_from(this string s, char c, bool binclusive = false) { int i = s.IndexOf(c); return (i < 0) ? s : s.Substring(i + (binclusive ? 0 : 1)); }
        /// <summary>
        /// "key=value".substr_from('=') gives "value", or "=value" with binclusive. A missing
        /// separator again returns s unchanged.
        /// </summary>
        public static string substr_from(this string s, string sfind, bool binclusive = false) { int i = s.IndexOf(sfind); return (i < 0) ? s : s.Substring(i + (binclusive ? 0 : sfind.Length)); }

        /// <summary>
        /// Only ASCII digits count.
        /// </summary>
        public static bool hasnumbers(this string s) { return s.isnotempty() && s.IndexOfAny("0123456789".ToCharArray()) >= 0; }

        // remove whitespace, including but not limited to spaces
        public static string filteroutws(this string s) { return s.isempty() ? "" : new string(s.Where(c => !char.IsWhiteSpace(c)).ToArray()); }

        // remove duplicated/excess whitespace (such as multi-spaces)
        public static string filteroutexcessws(this string sstr)
        {
            // Unlike the neighbouring filters there is no empty check here, so sstr must not be
            // null.
            var sb = new StringBuilder(sstr.Length);
            // bskip starts true, so leading whitespace is dropped. Each later run of whitespace
            // becomes one space, and a trailing run leaves one: "  a \t b  " gives "a b ".
            bool bskip = true;
            foreach (char c in sstr)
            {
                if (!char.IsWhiteSpace(c))
                {
                    sb.Append(c);
                    bskip = false;
                }
                else if (!bskip)
                {
                    sb.Append(' ');
                    bskip = true;
                }
            }
            return sb.ToString();
        }

        // remove control chars only
        public static string filteroutctrl(this string s) { return s.isempty() ? "" : new string(s.Where(c => !char.IsControl(c)).ToArray()); }

        // replace all whitespace with the given char
        public static string replacews(this string s, char c)
        {
            if (s.isempty())
                return "";

            // Length is preserved, since each whitespace char maps to exactly one c: "a b\tc" with
            // '_' gives "a_b_c".
            var ret = new char[s.Length];
            for (int i = 0; i < s.Length; i++)
                ret[i] = char.IsWhiteSpace(s[i]) ? c : s[i];
            return new string(ret);
        }

        // numeric comparison and conversion
        public static bool between(this int i, int s, int e) { return i >= s && i <= e; }
        /// <summary>
        /// Both ends are inclusive: 5.between(1, 5) is true.
        /// </summary>
        public static bool between(this double i, double s, double e) { return i >= s && i <= e; }
        /// <summary>
        /// Traced: "$1,234.56" is filtered to "1234.56", the trim removes only outer dots, and
        /// substr_till cuts at the first '.', giving 1234; the fraction is truncated, not rounded.
        /// A '-' anywhere but first removes every '-', so "12-34" gives 1234 while "x-5" gives -5.
        /// Empty input or text with no parsable digits returns def.
        /// </summary>
        public static int toint(this string s, int def = 0) { if (s.isempty()) return def; s = s.filter("-0123456789.").trim('.').substr_till('.'); if(s.IndexOf('-') > 0) s=s.filterout("-"); int i; return Int32.TryParse(s, out i) ? i : def; }
        /// <summary>
        /// Same steps as toint, with a 64-bit result.
        /// </summary>
        public static long tolong(this string s, long def = 0) { if (s.isempty()) return def; s = s.filter("-0123456789.").trim('.').substr_till('.'); if (s.IndexOf('-') > 0) s = s.filterout("-"); long i; return Int64.TryParse(s, out i) ? i : def; }
        /// <summary>
        /// Like toint but keeps the fraction and parses with the invariant culture, so "1.234,5"
        /// becomes 1.2345 and "3.5 kg" becomes 3.5. "1.2.3" fails TryParse and returns def.
        /// </summary>
        public static double todouble(this string s, double def = 0) { if (s.isempty()) return def; s = s.filter("-0123456789.").trim('.'); if (s.IndexOf('-') > 0) s = s.filterout("-"); double i; return Double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : def; }
        public static double todouble(this object o, double def = 0) { try { return Convert.ToDouble(o); } catch { return o.str().todouble(def); } }

        /// <summary>
        /// Convert.ToBoolean accepts "True" and "False" in any case. Other values fall back to a
        /// non-zero integer test, so "1" and "-3" give true and "yes" gives false.
        /// </summary>
        public static bool tobool(this object o) { try { return Convert.ToBoolean(o); } catch { return o.str().islike("true") || o.str().toint() != 0; } }
        /// <summary>
        /// Throws on null.
        /// </summary>
        public static string str(this object o) { return o.ToString(); }

        /// <summary>
        /// AwayFromZero makes 2.5.round(0) give 3, where the default to-even rounding would give 2.
        /// </summary>
        public static double round(this double d, int idecimalplaces) { return Math.Round(d, idecimalplaces, MidpointRounding.AwayFromZero); }

        // capitalize the firstletter of every 'word'
        public static string capitalize(this string s)
        {
            if (s.isempty())
                return "";
            var a = new char[s.Length];
            int n = 0;
            bool bupper = true;
            foreach (char c in s)
            {
                // Letters not at a word start are lowered and non-letters are copied unchanged, so
                // "hELLO wORLD-foo" gives "Hello World-foo"; n ends equal to s.Length.
                a[n++] = char.IsLetter(c) ? (bupper ? char.ToUpper(c) : char.ToLower(c)) : c;
                bupper = char.IsWhiteSpace(c); // only a letter right after whitespace gets capitalized
            }
            return new string(a, 0, n);
        }
        #endregion

        #region misc stuff
        /// <summary>
        /// Empty or null keeps the current title, so the title is never blanked through this call.
        /// </summary>
        public static void msgbox_title(this string s) { if (!s.isempty()) s_msgboxtitle = s; }
        /// <summary>
        /// msgbox_e and msgbox_i only offer OK, while msgbox_eq and msgbox_iq return true only when
        /// Yes is clicked.
        /// </summary>
        public static void msgbox_e(this string s) { MessageBox.Show(s, s_msgboxtitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        public static void msgbox_i(this string s) { MessageBox.Show(s, s_msgboxtitle, MessageBoxButtons.OK, MessageBoxIcon.Information); }
        public static bool msgbox_eq(this string s) { return MessageBox.Show(s, s_msgboxtitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes; }
        public static bool msgbox_iq(this string s) { return MessageBox.Show(s, s_msgboxtitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes; }


        // make relative path absolute based on the executable path (if path was relative), normalize it
        public static string normalizepath(this string spath)
        {
            // Relative paths resolve against the folder of the entry executable, not the current
            // directory: ".\config.ini" becomes "<exe folder>\config.ini", with GetFullPath
            // removing the ".\" part.
            if (!Path.IsPathRooted(spath))
			{
                spath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), spath);
			}
            return Path.GetFullPath(spath);
        }


        // message box with Yes/No options and low default time of 1 second for the YES option, displays and repeats button on each screen refresh
        public static bool msgbox_iq_viq(this string s, int itime = 1000/*1s*/)
        {
            // The clock keeps running while each modal dialog is open, so the number of
            // confirmations depends on how fast the user answers. With itime 1000, a Yes after 100
            // ms is followed by a 500 ms pause and a second dialog at about 600 ms, and the loop
            // ends once a Yes lands after 1000 ms. One slow Yes can therefore be enough, and itime
            // 0 returns true with no dialog.
            var sw = Stopwatch.StartNew();
            for (int i = 0; sw.ElapsedMilliseconds < itime; ++i)
            {
                if(i>0) Thread.Sleep(Math.Min(500, itime/2)); // looks about right, at least 2 attempts within the time window
                // Button2 makes No the default, so pressing Enter refuses and returns false at
                // once.
                if (MessageBox.Show(s, s_msgboxtitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) // Yes button was not pressed
                    return false;
            }
            return true;
        }
        #endregion

        #region log file
        /// <summary>
        /// Each level writes through Log.L with its own type letter: I, W or E.
        /// </summary>
        public static void log(this string s)
        {
			Log.L(s, 'I');
        }
		public static void log_w(this string s)
        {
			Log.L(s, 'W');
        }
		public static void log_e(this string s)
        {
			Log.L(s, 'E');
        }
        #endregion
    }

    #region log file
    /// <summary>
    /// Appends one line per message to a log file, one caller at a time.
    /// </summary>
    public static class Log
    {
        // log message as: "<timestamp>|<typechar>|<message>"

        static string s_logfilename = null; // filename to write the log to (relative to the current directory if not absolute path)
        /// <summary>
        /// Reused for every line and doubling as the lock object.
        /// </summary>
        static StringBuilder s_sb = new StringBuilder(1024);


        // log the message with appropriate prefixes
        public static string L(string smessage, char chtype)
        {
            lock (s_sb) // must lock since underlying s_sb is shared
            {
                // The name is worked out once, on the first call: the entry executable's file name
                // plus ".log", so "app.exe" gives "app.exe.log". If that lookup throws or yields
                // nothing, "debug.log" is used.
                if (s_logfilename == null)
                {
                    try
                    {
                        s_logfilename = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                    }
                    catch
                    {
                        s_logfilename = null;
                    }
                    if (s_logfilename.isempty())
                        s_logfilename = "debug";
                    s_logfilename += ".log";
                }

                // Setting Length to 0 clears the previous line while keeping the buffer.
                s_sb.Length = 0;
                s_sb.AppendFormat("{0:yyyy'-'MM'-'dd'-'HH':'mm':'ss}|{1}|", DateTime.Now, Char.ToUpper(chtype));
                foreach (char c in smessage) // avoid printing \r\n tabs, put actual space instead
                    s_sb.Append("\r\n\t".IndexOf(c) >= 0 ? ' ' : c);

                // The file is opened in append mode and closed for each message. After the \r\n\t
                // replacement above, filteroutexcessws folds space runs into one, so "a\r\n  b" is
                // written as "a b".
                using (StreamWriter sw = new StreamWriter(s_logfilename, true))
                    sw.WriteLine(s_sb.ToString().filteroutexcessws());
            }
            // The original message is returned untouched, so the call can sit inside an
            // expression.
            return smessage;
        }

    }
    #endregion

    #region ini exstension
    // read string in the format: "<ini-group> <key>[=<value;]"
    public static class IniExt
    {
        // define imported function from kernel32.dll: call as: "GetPrivateProfileString(inigrp, inikey, val, result, result.Length, filename);
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(string groupName, string key, string sdefault, String retval, int size, string filename);

        // define imported function from kernel32.dll: call as: "WritePrivateProfileString(inigrp, inikey, val, filename)"
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(string groupName, string key, string sval, string filename);

        // read any .ini
        public static string Read(string key, string cat = "globals", string def = "", string ini = null)
        {
        	// A missing ini path means config.ini beside the executable; cat is the [section]
        	// name.
        	if (ini.isempty())
        		ini = @".\config.ini".normalizepath();
        	string result = def;
        	// The buffer doubles from 1024 chars for as long as the API fills it, since a return
        	// of lensb - 1 means the value was cut. A 1500-char value returns 1023 with 1024, then
        	// 1500 with 2048, which ends the loop. The last try uses 524288 chars, and a longer
        	// value stays truncated.
        	for (var lensb = 1024; lensb < 1024 * 1024; lensb *= 2)
        	{
        		// result is a fresh space-filled string handed to the API as the output buffer.
        		// When the key is missing, def is copied in instead.
        		if (IniExt.GetPrivateProfileString(cat, key, def, result = new string(' ', lensb), lensb, ini) < lensb - 1)
        			break;
        	}

        	// The API ends its text with a null char while the unused tail is still spaces, so
        	// only the part before the first null is kept; an empty value gives "".
        	return result.Split('\0')[0];
        }

        // write any ini
        public static void Write(object val, string key, string cat = "globals", string ini = null)
        {
        	// Same default file as Read. val is written through ToString, so it must not be null.
        	if (ini.isempty())
        		ini = @".\config.ini".normalizepath();
        	IniExt.WritePrivateProfileString(cat, key, val.ToString(), ini);
        }
    }
    #endregion
}
