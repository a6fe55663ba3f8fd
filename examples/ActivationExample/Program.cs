/*
 * Does the host's part for the licence logic of the order-form product (SolraFen):
 *   ActivationExample.exe <folder of act.inc/reg.inc> [<registration name> <product key>]
 * Prints the licence state and, given name and key, asks the activation server (App.config points
 * at the refusing stand-in) and shows that the product stays unactivated.
 */
using System;
using System.IO;
using ZenneLia.LicenceLogic;

namespace ActivationExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 && args.Length != 3)
            {
                Console.WriteLine("usage: ActivationExample.exe <folder> [<registration name> <product key>]");
                return 2;
            }
            AppData appData = new AppData(AppType.SolraFen)
            {
                AppName = "Bestellformular",
                AppVersion = "1.0",
                AppBuild = "1",
                BuildDate = new DateTime(2026, 1, 1),
                UpdateTimeSpan = TimeSpan.FromDays(365),
                // LicenceChecker appends the file names directly, so the folder ends with a separator
                PathOfActivationKey = Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar
            };
            LicenceChecker licenceChecker = new LicenceChecker(appData);
            Console.WriteLine("AppID: " + appData.AppID);
            Console.WriteLine("IsActivationValid: " + licenceChecker.IsActivationValid());
            Console.WriteLine("IsRegisteredWithOldSerial: " + licenceChecker.IsRegisteredWithOldSerial());
            if (args.Length == 3)
            {
                string answer = licenceChecker.RunActivationAsync(args[1].Trim(), args[2]).Result;
                Console.WriteLine("Answer: " + answer);
                // the dialog saves act.inc only for an answer that decrypts; a refusal never does
                Console.WriteLine("IsActivationValid after activation: " + licenceChecker.IsActivationValid());
            }
            return 0;
        }
    }
}
