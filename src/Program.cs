/*
 * Reads download settings (port, URL, referer, cookie, user agent, filename) from command-line
 * options, takes an http(s) URL from the clipboard when none was given, and then runs
 * AddDownloadDialog with them as the main window.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LoadinPopup
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The port stays 17890 unless --port or a bare first argument sets it.
            string port = "17890";
            string urlStr = "";
            string referer = "";
            string cookie = "";
            string userAgent = "";
            string filename = "";

            for (int i = 0; i < args.Length; i++)
            {
                // Each flag takes the next argument through ++i, and a flag with no value after it
                // is ignored; a first argument without a leading "-" becomes the port, so "9000
                // --url x" sets port 9000.
                if (args[i] == "--port" && i + 1 < args.Length) { port = args[++i]; }
                else if (args[i] == "--url" && i + 1 < args.Length) { urlStr = args[++i]; }
                else if (args[i] == "--referer" && i + 1 < args.Length) { referer = args[++i]; }
                else if (args[i] == "--cookie" && i + 1 < args.Length) { cookie = args[++i]; }
                else if (args[i] == "--user-agent" && i + 1 < args.Length) { userAgent = args[++i]; }
                else if (args[i] == "--filename" && i + 1 < args.Length) { filename = args[++i]; }
                else if (i == 0 && !args[i].StartsWith("-")) { port = args[i]; }
            }

            // Fallback to clipboard if no URL was passed
            if (string.IsNullOrWhiteSpace(urlStr))
            {
                // Any clipboard exception is swallowed, which leaves the URL empty.
                try
                {
                    if (Clipboard.ContainsText())
                    {
                        string txt = Clipboard.GetText().Trim();
                        if (txt.StartsWith("http://") || txt.StartsWith("https://"))
                        {
                            urlStr = txt;
                        }
                    }
                }
                catch { }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run returns only when the dialog closes.
            Application.Run(new AddDownloadDialog(port, urlStr, referer, cookie, userAgent, filename));
        }
    }
}
