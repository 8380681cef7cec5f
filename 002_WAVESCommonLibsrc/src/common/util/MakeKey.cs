/*
 * Reads machine identifiers — the "Wi-Fi" adapter MAC, the CPU id, the Windows install date and
 * the C: volume serial — and hashes text with SHA-512 into uppercase hex. Each getter queries the
 * system on every call and holds no state. On Windows the CPU, install date and volume serial come
 * from WMI queries, while GetCpuID falls back to /etc/machine-id elsewhere.
 */
using log4net;
using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Management;

namespace WAVESCommonLib.src.common.util
{
    public static class MakeKey
    {
        /// <summary>
        /// GetLocalPhysicalAddressJoinString
        /// </summary>
        /// <returns></returns>
        public static string GetLocalPhysicalAddressJoinString()
        {
            // Only adapters named exactly "Wi-Fi" count, and their addresses are joined with no
            // separator; with none, the result is an empty string.
            string localMac = "";
            try
            {
                NetworkInterface[] nic = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface ni in nic)
                {
                    if ("Wi-Fi".Equals(ni.Name.ToString()))
                    {
                        // PhysicalAddress.ToString gives the hex digits with no dashes or colons.
                        localMac = localMac + ni.GetPhysicalAddress().ToString();
                    }
                }
                return localMac;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// CPUID取得
        /// </summary>
        /// <returns></returns>
        public static string GetCpuID()
        {
            ManagementObjectSearcher mos = null;
            ManagementObjectCollection moc6 = null;
            string cpuId = null;
            // WMI exists only on Windows; elsewhere this machine's id stands in for the CPU id.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Trim removes the trailing newline the file ends with, so the value is the bare
                // id.
                return System.IO.File.ReadAllText("/etc/machine-id").Trim();
            }
            try
            {
                // CPUの情報
                mos = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                moc6 = mos.Get();
                // With several processors, the last non-null ProcessorId wins; if none has one,
                // null is returned.
                foreach (ManagementObject mo6 in moc6)
                {
                    if (mo6["ProcessorId"] != null)
                    {
                        cpuId = mo6["ProcessorId"].ToString();
                    }
                }
                // 終了
                mos.Dispose();
                return cpuId;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Windowsインストール日取得
        /// </summary>
        /// <returns></returns>
        public static string getWindowsInstallDate()
        {
            string windowsInstallDate = "";
            try
            {
                ManagementClass Win32_OperatingSystem = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection mObject = Win32_OperatingSystem.GetInstances();
                foreach (ManagementObject obj in mObject)
                {
                    // InstallDate is WMI's CIM datetime text, returned as-is; if there are several
                    // instances, the last one wins.
                    windowsInstallDate = obj["InstallDate"].ToString();
                    obj.Dispose();
                }
                mObject.Dispose();
                Win32_OperatingSystem.Dispose();
                return windowsInstallDate;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ボリュームシリアルナンバー取得
        /// </summary>
        /// <returns></returns>
        public static string getVolumeSerialNumber()
        {
            try
            {
                // Only drive C: is queried, whatever drive the program runs from.
                ManagementObject disk = new ManagementObject(@"Win32_LogicalDisk=""C:""");
                return disk.Properties["VolumeSerialNumber"].Value.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// SHA512ハッシュ取得
        /// </summary>
        /// <returns></returns>
        public static string getHash(string text)
        {
            // Each hash byte becomes two uppercase hex digits, so the result is always 128
            // characters.
            StringBuilder hashValue = new StringBuilder();
            try
            {
                // UTF-8 bytes make the hash independent of the current culture or code page.
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                SHA512CryptoServiceProvider hash = new SHA512CryptoServiceProvider();

                byte[] hashBytes = hash.ComputeHash(bytes);
                hash.Clear();

                foreach (byte val in hashBytes)
                {
                    hashValue.Append(val.ToString("X2"));
                }
                return hashValue.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
