using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Licence.UI;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Properties;
using ChampionSeries.Tests.Fixture;
using Xunit;

namespace ChampionSeries.Tests.Licence
{
    /// <summary>
    /// Licence host, both readers and the licence manager, behind the settings check with the
    /// shipped settings; only the licence folder and the licence DB are private to each test.
    /// No licence is valid: there is no key to sign one.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private const string P = BehindChecks.P;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs_lic_" + Guid.NewGuid().ToString("N"));
        private readonly string licDir;
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public LicenceTests()
        {
            BehindChecks.Start();
            licDir = Path.Combine(dir, "lic");
            Directory.CreateDirectory(licDir);
            File.Copy(Path.Combine(BehindChecks.Output, "data", "licence.db"), Path.Combine(dir, "licence.db"));
            Set("Framework.Licence.DataSource", Path.Combine(dir, "licence.db"));
            Set("Framework.Security.Licence.Path", licDir);
        }

        private void Set(string key, object value)
        {
            if (!saved.ContainsKey(P + key)) saved[P + key] = ApplicationProperties.Get(P + key);
            ApplicationProperties.Set(P + key, value);
        }

        public void Dispose()
        {
            foreach (var kv in saved) ApplicationProperties.Set(kv.Key, kv.Value);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>Closes (Cancel) the first open form of type T on the UI loop and hands it to inspect.</summary>
        private static Timer CloseWhenOpen<T>(Action<T> inspect = null) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                inspect?.Invoke(form);
                form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void VerifyLicence_NoLicenceFile_DialogCancelled_IsFalse()
        {
            LicenceHost.CreateInstance(null);
            bool shown = false;
            using (CloseWhenOpen<LicenceForm>(f => shown = true))
            {
                Assert.False(LicenceHost.Instance.VerifyLicence());
            }
            Assert.True(shown);
        }

        /// <summary>
        /// Each reader refuses its own format with a signature that does not verify, and malformed XML.
        /// </summary>
        [Theory]
        [InlineData("CHAMPIONSHOT", "<lic><licence><type>C</type><licensee>L</licensee><description>D</description><licence_key>SIG</licence_key><number>12345</number></licence></lic>")]
        [InlineData("FRAMEWORK", "<LicenceDS><licence><application>ChampionShot</application><type>C</type><switching>true</switching><licensee>L</licensee><name>D</name><association>RSB</association><date>01.01.2020</date><signature>SIG</signature><number>12345</number><module>*</module></licence></LicenceDS>")]
        [InlineData("CHAMPIONSHOT", "<lic><licence><type>C</type>")]
        [InlineData("FRAMEWORK", "<LicenceDS><licence><application>")]
        public void Reader_RefusesUnverifiedOrMalformedLicence(string mode, string xml)
        {
            // Public part of the System.Drawing strong-name key (1024 bit): a valid RSA key whose
            // private part nobody here holds, so VerifyData runs and answers false.
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportCspBlob(typeof(Bitmap).Assembly.GetName().GetPublicKey().Skip(12).ToArray());
            RSAParameters key = rsa.ExportParameters(false);
            Set("Framework.Licence.Modulus", Convert.ToBase64String(key.Modulus));
            Set("Framework.Licence.Exponent", Convert.ToBase64String(key.Exponent));
            Set("Framework.Licence.VerifyMode", mode);
            string file = Path.Combine(licDir, "00001");
            File.WriteAllText(file, xml.Replace("SIG", Convert.ToBase64String(new byte[128])));

            LicenceHost.CreateInstance(null);
            Assert.Null(LicenceHost.Instance.Application.Reader.CheckLicence(file, true));
            Assert.Null(LicenceHost.Instance.Current);
        }

        [Theory]
        [InlineData(LicenceType.DEMO, true)]
        [InlineData(LicenceType.CLUB, false)]
        public void DemoFlag_FollowsTypeOfLicenceSetOnHost(LicenceType type, bool demo)
        {
            LicenceHost.CreateInstance(null);
            LicenceHost.CurrentLicence = new LicenceFile { LicenceType = type, Association = "RSB" };
            Assert.Equal(demo, LicenceHost.Instance.DemoHandler.Enabled);
        }

        /// <summary>
        /// The module's "Lizenz-Manager" link opens the manager on the licence folder: recorded files
        /// that exist stay in the used list, the others go; files not recorded are removed. Only
        /// verified licences become tree nodes, so none appear here.
        /// </summary>
        [Fact]
        public void LicenceModule_OpensManagerOnLicenceFolder()
        {
            LicenceHost.CreateInstance(null);
            foreach (string name in new[] { "00001", "00002", "stray" })
                File.WriteAllText(Path.Combine(licDir, name), "<lic/>");
            var db = new LicenceDataSource();
            db.Connect();
            db.UsedLicenses = "00001;00007;00002";
            db.Close();

            int nodes = -1;
            using (var owner = new Form())
            using (CloseWhenOpen<LicenceManager>(lm => nodes = lm.Controls.OfType<TreeView>().Single().Nodes[0].Nodes.Count))
            {
                var module = new ModuleContext { Host = new Host(owner) };
                module.LinkClicked(new NavLinkItem { Text = "Lizenz-Manager" });
            }

            Assert.Equal(0, nodes);
            Assert.Equal(new[] { "00001", "00002" }, Directory.GetFiles(licDir).Select(Path.GetFileName).OrderBy(n => n));
            db.Connect();
            Assert.Equal("00001;00002", db.UsedLicenses);
            db.Close();
        }

        private class Host : IModuleHost
        {
            public Host(Form form) { Form = form; }
            public Form Form { get; }
            public IModuleHostStatusBarWorker StatusBarWorker => null;
            public string OleDBDrivername => null;
            public object SendMessage(MessageType messageType, params object[] messages) => null;
            public void CreateMdiChild(Form form) { }
        }
    }
}
