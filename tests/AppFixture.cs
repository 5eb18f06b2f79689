using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using POB2CNPOB;
using POB2CNPOB.Util.Tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the stand-in of stubs/server on a free loopback port and points POE_URL and
    /// PASTEBIN_URL at it before the program reads its settings.
    /// </summary>
    public class AppFixture
    {
        public static string Url;

        /// <summary>
        /// xUnit builds this once for the App collection, before its first test. The variables must
        /// be set before VerConfig's static fields are first read; otherwise the real sites stay in
        /// use.
        /// </summary>
        public AppFixture()
        {
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            StubServer.Server.Start(port);
            Environment.SetEnvironmentVariable("POE_URL", Url);
            Environment.SetEnvironmentVariable("PASTEBIN_URL", Url);
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is released again so the caller can
            // bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    [Collection("App")]
    public abstract class AppTest : IDisposable
    {
        protected Form1 form;

        /// <summary>Opens the window as the program does: Form1_Load runs on Show.</summary>
        protected Form1 Open()
        {
            form = new Form1();
            form.Show();
            // DoEvents lets the pending Load and paint messages run before the test reads any
            // controls.
            Application.DoEvents();
            return form;
        }

        protected T Get<T>(string name) where T : Control
        {
            // Searches nested controls too; Single throws when no control, or more than one, has
            // that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        /// <summary>Pumps the window's messages until the condition holds, for at most 30 s.</summary>
        protected void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checks once more after the loop, so a timeout fails with the window's log in the
            // message.
            Assert.True(done(), "timed out; log: " + Get<TextBox>("logTextBox1").Text);
        }

        public static string Encode(string xml)
        {
            return Convert.ToBase64String(ZLibUtil.enCompressBytes(Encoding.UTF8.GetBytes(xml))).Replace("/", "_").Replace("+", "-");
        }

        public static XmlDocument Decode(string code)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(ZLibUtil.deCompressBytes(Convert.FromBase64String(code.Replace("_", "/").Replace("-", "+")))));
            return doc;
        }

        /// <summary>The newest file in Builds/, written since the given time.</summary>
        public static string SavedBuild(DateTime since)
        {
            FileInfo newest = new DirectoryInfo("Builds").GetFiles("*.xml").OrderBy(f => f.LastWriteTime).Last();
            Assert.True(newest.LastWriteTime >= since.AddSeconds(-1));
            return File.ReadAllText(newest.FullName);
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
