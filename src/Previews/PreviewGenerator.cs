/*
 * Renders web pages into 1024×768 images: a WebBrowser docked to fill a 1024×768 form loads a URL,
 * and when loading finishes, its contents are drawn to a bitmap that is stored and passed to
 * PreviewGenerationCompleted subscribers. Results arrive only through that event, never as a
 * return value from Generate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IEHistoryViewer.Previews
{
    public delegate void PreviewGenerationCompletedDelegate(Image preview);
    public class PreviewGenerator
    {
        WebBrowser browser;
        public Image Preview
        {
            get
            {
                return preview;
            }
            set
            {
                preview = value;
                // Assigning a preview also notifies subscribers, just as a finished page load
                // does.
                PreviewGenerationCompleted(preview); // raise event
            }
        }
        Image preview;
        public event PreviewGenerationCompletedDelegate PreviewGenerationCompleted;

        Uri uri;

        public PreviewGenerator()
            : this(string.Empty)
        {
        }

        public PreviewGenerator(string url)
        {
            // The form fixes the browser's size through Dock.Fill, so the page lays out at the
            // same 1024×768 size as the bitmap.
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(1024, 768);
            form.StartPosition = FormStartPosition.CenterScreen;

            browser = new WebBrowser();
            browser.ScrollBarsEnabled = false;
            browser.Dock = DockStyle.Fill;
            browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
            form.Controls.Add(browser);
            SetUrl(url);
        }

        private void SetUrl(string url)
        {
            // A null or empty URL leaves the current page in place. A malformed one makes the Uri
            // constructor throw to the caller, because it sits outside the try.
            if (!string.IsNullOrEmpty(url))
            {
                uri = new Uri(url);
                try
                {
                    browser.Url = uri;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Generates a preview of the site
        /// </summary>
        public void Generate(string url)
        {
            // Only starts navigation; the image arrives later via DocumentCompleted.
            SetUrl(url);
        }

        /// <summary>
        /// Refreshes the Web Browser control
        /// </summary>
        public void Refresh()
        {
            browser.Refresh();
        }

        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                Bitmap img = new Bitmap(1024, 768);
                browser.DrawToBitmap(img, new Rectangle(browser.Location.X, browser.Location.Y, browser.Width, browser.Height));
                // The captured bitmap is copied at the same 1024×768 size before subscribers
                // receive it.
                preview = new Bitmap(img, new Size(1024, 768));
                PreviewGenerationCompleted(preview);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
