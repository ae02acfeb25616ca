/*
 * Runs the LoadinPopup assembly in-process with a listener on port 17891 standing in for the /add
 * endpoint. Each case sets the clipboard and the arguments. An idle handler then presses Download
 * or Cancel on the first open form and appends the form's visibility to the received body.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace LoadinPopup
{
    public class ProgramTests
    {
        [Theory]
        [InlineData("x", true, "url=h&filename=f&referer=r&cookie=c&user-agent=a False",
            "--port", "17891", "--url", "h", "--referer", "r", "--cookie", "c", "--user-agent", "a", "--filename", "f")]
        [InlineData("http://h", true, "url=http%3a%2f%2fh&filename=&referer=&cookie=&user-agent= False", "17891")]
        [InlineData("ftp://h", true, " True", "17891")]
        [InlineData("http://h", false, " False", "17891")]
        public void HandsTheDownloadOn(string clipboard, bool download, string result, params string[] args)
        {
            var listener = new HttpListener { Prefixes = { "http://127.0.0.1:17891/add/" } };
            listener.Start();
            string body = "";
            // Only the first request is captured; if nothing is posted, body stays empty.
            listener.GetContextAsync().ContinueWith(t => { body = new System.IO.StreamReader(t.Result.Request.InputStream).ReadToEnd(); t.Result.Response.Close(); });
            void Press(object s, EventArgs e)
            {
                // Unsubscribes first so the button is pressed once, not on every idle pass.
                Application.Idle -= Press;
                var form = Application.OpenForms[0];
                (download ? form.AcceptButton : form.CancelButton).PerformClick();
                body += " " + form.Visible;
                form.Close();
            }
            Application.Idle += Press;
            Clipboard.SetText(clipboard);
            AppDomain.CurrentDomain.ExecuteAssemblyByName("LoadinPopup", args);
            listener.Stop();
            Assert.Equal(result, body);
        }
    }
}
