/*
 * Tests that PreviewGenerator raises PreviewGenerationCompleted with a 1024×768 image after
 * construction and again after Refresh, and that an empty address raises nothing.
 * Application.DoEvents pumps the message loop so posted load callbacks run before asserting.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace IEHistoryViewer.Previews
{
    [TestClass]
    public class PreviewGeneratorTests
    {
        Image raised;

        PreviewGenerator Subscribed(string url)
        {
            PreviewGenerator generator = new PreviewGenerator(url);
            generator.PreviewGenerationCompleted += preview => raised = preview;
            Application.DoEvents();
            return generator;
        }

        [TestMethod]
        public void GeneratesAndRefreshesPreview()
        {
            PreviewGenerator generator = Subscribed("http://localhost/");
            Assert.AreEqual(new Size(1024, 768), raised.Size);
            Assert.AreSame(raised, generator.Preview);
            // Cleared so the next assertion sees only a raise caused by Refresh.
            raised = null;
            generator.Refresh();
            Application.DoEvents();
            Assert.IsNotNull(raised);
        }

        [TestMethod]
        public void EmptyAddressRaisesOnlySetPreview()
        {
            PreviewGenerator generator = Subscribed("");
            Assert.IsNull(raised);
            // No DoEvents follows, so the test expects assigning Preview to raise the event at
            // once.
            generator.Preview = new Bitmap(1, 1);
            Assert.AreSame(generator.Preview, raised);
        }
    }
}
