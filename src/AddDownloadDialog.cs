/*
 * Shows a small form with a link box and a file name box, both filled from the constructor.
 * Download posts those two values, plus the referer, cookie and user agent, as form fields to /add
 * on a local HTTP port. The form closes only if that post raises no WebException. A blank link or
 * a failed post leaves the form open, with the reason in the bottom label.
 */
using System.Collections.Specialized;
using System.Net;
using System.Windows.Forms;

namespace LoadinPopup
{
    public class AddDownloadDialog : Form
    {
        public AddDownloadDialog(string port, string urlStr, string referer, string cookie, string userAgent, string filename)
        {
            var urlBox = new TextBox { Text = urlStr, Left = 100, Width = 180 };
            var filenameBox = new TextBox { Text = filename, Left = 100, Top = 30, Width = 180 };
            var errorLabel = new Label { Top = 90, Width = 280 };
            var download = new Button { Text = "Download", Top = 60 };
            var cancel = new Button { Text = "Cancel", Left = 90, Top = 60 };
            download.Click += (s, e) =>
            {
                // A link that is empty or only whitespace is rejected before any request is sent.
                if (urlBox.Text.Trim() == "") { errorLabel.Text = "Enter a link."; return; }
                try
                {
                    new WebClient().UploadValues("http://127.0.0.1:" + port + "/add", new NameValueCollection { { "url", urlBox.Text },
                        { "filename", filenameBox.Text }, { "referer", referer }, { "cookie", cookie }, { "user-agent", userAgent } });
                    Close();
                }
                catch (WebException ex) { errorLabel.Text = ex.Message; }
            };
            cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { new Label { Text = "Link" }, urlBox,
                new Label { Text = "File name", Top = 30 }, filenameBox, download, cancel, errorLabel });
            // Enter presses Download and Escape presses Cancel; the tests find the buttons through
            // these two properties.
            AcceptButton = download;
            CancelButton = cancel;
        }
    }
}
