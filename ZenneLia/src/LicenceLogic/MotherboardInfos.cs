/*
 * Identifies the machine for the activation server: the serial number of the main board, as far as
 * the machine reports one, and the host name. Both are never null.
 */
using System;
using System.Management;

namespace ZenneLia.LicenceLogic
{
    public static class MotherboardInfos
    {
        /// <summary>
        /// Seriennummer des Mainboards (WMI); leer, wenn keine gemeldet wird oder WMI fehlt (Mono)
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                try
                {
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
                    {
                        foreach (ManagementBaseObject board in searcher.Get())
                        {
                            object serial = board["SerialNumber"];
                            if (serial != null)
                            {
                                return serial.ToString().Trim();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // kein WMI, z. B. NotImplementedException unter Mono
                }
                return "";
            }
        }

        /// <summary>
        /// Name des Rechners
        /// </summary>
        public static string SystemName
        {
            get { return Environment.MachineName ?? ""; }
        }
    }
}
