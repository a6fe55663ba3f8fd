/*
 * Checks that ProxyHelper, with the http_proxy environment variable pointing at a proxy, saves
 * entered proxy credentials to a file in a temporary folder and reads them back only when the same
 * proxy address is set again. Each helper is built through Helper, which sets the variable first
 * and then points FilePath at the per-instance folder. Dispose restores the earlier variable value
 * and deletes the folder.
 */
using System;
using System.IO;
using GalriTor.Logic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the Environment collection with ZenneLiaTests, so xUnit does not run the two classes
    /// in parallel while this one changes the process-wide http_proxy.
    /// </summary>
    [Collection("Environment")]
    public class GalriTorTests : IDisposable
    {
        private const string Url = "https://activation.example/wp-custom/activation/activation.php";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "galritor-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly string oldProxy = Environment.GetEnvironmentVariable("http_proxy");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("http_proxy", oldProxy);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private ProxyHelper Helper(string proxy)
        {
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            return new ProxyHelper(Url) { FilePath = folder };
        }

        [Fact]
        public void SavedCredentialsLoadBackForTheSameProxyOnly()
        {
            var helper = Helper("http://127.0.0.1:3128");
            Assert.True(helper.ProxyExists);
            helper.Credentials.Username = "proxyuser";
            helper.Credentials.Password = "pässwort";
            helper.SaveToXML();
            // The saved file must not hold the password in clear text, checked here with a
            // non-ASCII letter in it.
            Assert.DoesNotContain("pässwort", File.ReadAllText(helper.FileName));

            var again = Helper("http://127.0.0.1:3128");
            Assert.True(again.CredentialsExists);
            Assert.Equal("proxyuser", again.Credentials.Username);
            Assert.Equal("pässwort", again.Credentials.Password);

            var other = Helper("http://127.0.0.1:3129");
            // A different port counts as a different proxy, so nothing is loaded for it.
            Assert.False(other.CredentialsExists);
        }
    }
}
