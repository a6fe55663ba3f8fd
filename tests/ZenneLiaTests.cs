/*
 * Licence logic of ZenneLia, refusal paths only: without a valid act.inc or reg.inc nothing is
 * licensed, and an activation against the refusing stand-in leaves the product unactivated.
 */
using System;
using System.IO;
using ActivationServer;
using Xunit;
using ZenneLia.LicenceLogic;

namespace Tests
{
    /// <summary>
    /// Shares the Environment collection with GalriTorTests, so xUnit does not run the two classes
    /// in parallel.
    /// </summary>
    [Collection("Environment")]
    public class ZenneLiaTests : IDisposable
    {
        /// <summary>
        /// Ends with a directory separator because file paths are built by appending a file name to
        /// it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zennelia-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public ZenneLiaTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Product data for SolraFen whose activation key path is the test folder, so the checker
        /// reads and writes its activation and reg files there.
        /// </summary>
        private static AppData OrderForm(string folder)
        {
            return new AppData(AppType.SolraFen)
            {
                AppVersion = "1.0",
                AppBuild = "1",
                BuildDate = new DateTime(2026, 1, 1),
                UpdateTimeSpan = TimeSpan.FromDays(365),
                PathOfActivationKey = folder
            };
        }

        /// <summary>
        /// Four cases: no file at all, an empty file, Base64 text that is no valid activation, and
        /// the refusal text of RefusingActivationServer. None of them activates the product or
        /// opens a free update span.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=")]
        [InlineData(RefusingActivationServer.Refusal)]
        public void WithoutAValidActFileTheProductIsNotActivated(string actFileContent)
        {
            // A null value means the file is not written at all.
            if (actFileContent != null)
            {
                File.WriteAllText(folder + LicenceChecker.activationFileName, actFileContent);
            }
            var checker = new LicenceChecker(OrderForm(folder));

            Assert.False(checker.IsActivationValid());
            Assert.False(checker.IsFreeUpdateTimeSpan());
        }

        [Theory]
        [InlineData("Max Mustermann\n1-2-3")]
        [InlineData("Max Mustermann")]
        public void AnOldSerialThatDoesNotMatchIsNotMigrated(string regFileContent)
        {
            // The reg file's serial does not match in the first case and is missing in the second.
            // Either way the product is not registered, the conversion answers an empty string, no
            // activation file is written and the reg file stays in place.
            File.WriteAllText(folder + OldKeyChecker.REGFILENAME, regFileContent);
            var checker = new LicenceChecker(OrderForm(folder));

            Assert.False(checker.IsRegisteredWithOldSerial());
            Assert.Equal("", checker.ChangeOldSerialFileToNewActivationFile().Result);
            Assert.False(File.Exists(folder + LicenceChecker.activationFileName));
            Assert.True(File.Exists(folder + OldKeyChecker.REGFILENAME));
        }

        [Fact]
        public void AnActivationAgainstTheStandInIsRefusedAndLeavesTheProductUnactivated()
        {
            using (var server = new RefusingActivationServer())
            {
                // a host whose App.config points LicenceChecker at the stand-in
                string config = folder + "host.config";
                // The config sets phpActivationUrl to the local server's address, which
                // LicenceChecker reads from the configuration of its AppDomain.
                File.WriteAllText(config, "<configuration><appSettings><add key=\"phpActivationUrl\" value=\""
                    + server.BaseUrl + "wp-custom/activation/activation.php\" /></appSettings></configuration>");
                // The new domain shares the test's application base so the assemblies load there,
                // but it takes the written file as its configuration.
                var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase, ConfigurationFile = config };
                AppDomain host = AppDomain.CreateDomain("activation host", null, setup);
                try
                {
                    // ActivationHost derives from MarshalByRefObject, so the call runs inside the
                    // new domain through a proxy. Unload in finally removes the domain even when
                    // an assertion fails.
                    var activation = (ActivationHost)host.CreateInstanceAndUnwrap(typeof(ActivationHost).Assembly.FullName, typeof(ActivationHost).FullName);
                    string[] result = activation.Activate(folder, "Müller & Söhne", "ABCDE-FGH2J-KLMN3-PQRS4-TUVWS");

                    // The answer is the server's refusal text, and IsActivationValid gives False.
                    Assert.Equal(new[] { RefusingActivationServer.Refusal, "False" }, result);
                }
                finally
                {
                    AppDomain.Unload(host);
                }
            }
        }

        /// <summary>
        /// Runs in its own AppDomain, which reads the host's config; asks the server as the activation
        /// dialog does, which stops at the refusal.
        /// </summary>
        public class ActivationHost : MarshalByRefObject
        {
            /// <summary>
            /// Waits for the async activation through Result and returns the answer and the
            /// validity, both as strings, which cross the domain boundary by value.
            /// </summary>
            public string[] Activate(string folder, string registrationName, string productKey)
            {
                var checker = new LicenceChecker(OrderForm(folder));
                string answer = checker.RunActivationAsync(registrationName, productKey).Result;
                return new[] { answer, checker.IsActivationValid().ToString() };
            }
        }

        /// <summary>
        /// Each product type has its own AppID and update link, and several have an empty link. A
        /// value outside the enum gives a null AppID and an empty link.
        /// </summary>
        [Theory]
        [InlineData(AppType.DranoRaStandard, "14568", "https://shop.example/update/formmaker-standard")]
        [InlineData(AppType.DranoRaPro, "96777", "https://shop.example/update/formmaker-pro")]
        [InlineData(AppType.SolraFen, "25666", "https://shop.example/update/bestellformular-standard")]
        [InlineData(AppType.CaldeRa, "78562", "")]
        [InlineData(AppType.ZenleMex, "29383", "")]
        [InlineData(AppType.WeldeVio, "85634", "")]
        [InlineData(AppType.SolraFenPro, "17122", "https://shop.example/update/bestellformular-pro")]
        [InlineData(AppType.CaldeRaPro, "77917", "")]
        [InlineData((AppType)99, null, "")]
        public void AppDataGivesEachProductsAppIdAndUpdateLink(AppType appType, string appId, string updateLink)
        {
            var appData = new AppData(appType);

            Assert.Equal(appId, appData.AppID);
            Assert.Equal(updateLink, appData.UpdateLink);
        }

        [Fact]
        public void ActivationInfosReadsTheXmlAndEndsFreeUpdatesAfterTheUpdateSpan()
        {
            string activationData = "<ActivationData><RegistrationName>Max Mustermann</RegistrationName><ProductKey>ABCDE-FGH2J-KLMN3-PQRS4-TUVWS</ProductKey>"
                + "<purchase_date>20240115</purchase_date><version>1.0</version><build>1</build><motherboardserial /><systemhostname>vm</systemhostname></ActivationData>";

            // ActivationData is the ActivationData element's XML as text, and Signature is the
            // signature element's content. EndOfFreeUpdate is the purchase date plus the given
            // span, so 365 days from a purchase early in a leap year end one calendar day before
            // its anniversary.
            var infos = new ActivationInfos("<root>" + activationData + "<signature>c2lnbmF0dXI=</signature></root>", TimeSpan.FromDays(365));

            Assert.Equal(activationData, infos.ActivationData);
            Assert.Equal("Max Mustermann", infos.RegistrationName);
            Assert.Equal("c2lnbmF0dXI=", infos.Signature);
            Assert.Equal(new DateTime(2025, 1, 14), infos.EndOfFreeUpdate);
        }
    }
}
