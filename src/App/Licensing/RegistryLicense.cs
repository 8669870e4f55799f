/*
 * Stores license data as values under the machine-wide registry key SOFTWARE\root\company\product,
 * where the company and product parts come from the WinForms Application attributes.
 * EnsureRegistryKeys creates that key path. IsRegistered then reports true, and Get, ReadValue and
 * WriteValue can use the key. Those three open the product key and use it directly, so the key
 * must exist before they are called. GetHardwareId reads a processor id through WMI, and
 * VerifyCode checks a code against such an id.
 */
using System;
using Microsoft.Win32;
using System.Management;
namespace App.Licensing
{
    class RegistryLicense
    {
        /// <summary>
        /// Top-level key segment, fixed by the constructor.
        /// </summary>
        private string _rootName;
        private string _companyName;
        private string _productName;
        private string _cpuID;
        public void EnsureRegistryKeys()
        {
            RegistryKey hk = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}\{1}", _rootName, _companyName));
            if (hk == null)//说明没有该节点
            {
                Registry.LocalMachine.CreateSubKey(string.Format(@"SOFTWARE\{0}\{1}", _rootName, _companyName));//创建名称为companyname的节点
            }
            hk = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}\{1}\{2}", _rootName, _companyName, _productName));
            if (hk == null)
            {
                Registry.LocalMachine.CreateSubKey(string.Format(@"SOFTWARE\{0}\{1}\{2}", _rootName, _companyName, _productName));
            }
        }

        /// <summary>
        /// Tests only that the product key exists, not any value inside it, so it returns true
        /// after EnsureRegistryKeys runs.
        /// </summary>
        public bool IsRegistered()
        {
            RegistryKey hk = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}\{1}\{2}", _rootName, _companyName, _productName));
            if (hk == null)
            {
                return false;
            }
            return true;
        }

        public string Get(string item)
        {
            return ReadValue(item, "");
        }

        /// <summary>
        /// Returns dvalue when the value name is absent; any stored type is turned into text by
        /// ToString, so a DWORD 5 comes back as "5".
        /// </summary>
        public string ReadValue(string item, string dvalue)
        {
            RegistryKey hk = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}\{1}\{2}", _rootName, _companyName, _productName));
            Object temp = hk.GetValue(item);
            if (temp != null)
            {
                return temp.ToString();
            }
            else
            {
                return dvalue;
            }
        }
        public void WriteValue(string item, string value)
        {
            // The true argument opens the key writable; because value is a string, SetValue stores
            // it as a string value.
            RegistryKey hk = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}\{1}\{2}", _rootName, _companyName, _productName), true);
            hk.SetValue(item, value);
        }
        public string GetHardwareId()
        {
            try
            {
                // The format string has no placeholder, so the WMI class name stays exactly as
                // written.
                ManagementClass mm = new ManagementClass(string.Format(@"win32_Processor", _cpuID));
                ManagementObjectCollection moc = mm.GetInstances();
                string strID = null;
                // Takes only the first processor instance; with no instances the method returns
                // null.
                foreach (ManagementObject mo in moc)
                {
                    strID = mo.Properties[string.Format(@"ProcessorId", _cpuID)].Value.ToString();
                    break;
                }
                return strID;
            }
            catch
            {
                // Any failure, such as a WMI error or a null ProcessorId value, yields this fixed
                // id instead.
                return "eb-1ff951be-1ff2b005-0ff003ef";
            }
        }
        /// <summary>
        /// Adds 4*i to the character code at each position i and joins the decimal results, then
        /// compares the result with cpuid. For "AB", 65+0 and 66+4 give "6570"; an empty pass
        /// matches only an empty cpuid.
        /// </summary>
        public bool VerifyCode(string pass, string cpuid)
        {
            string s = pass;
            string temp = "";
            for (int i = 0; i < s.Length; i++)
            {
                temp += ((Convert.ToChar(s.Substring(i, 1)) + (i * 4))).ToString();
            }
            return temp == cpuid;
        }
        /// <summary>
        /// The root name and _cpuID are fixed here; the company and product parts come from the
        /// assembly attributes.
        /// </summary>
        public RegistryLicense()
        {
            _rootName = "CALLENIA";
            _companyName = System.Windows.Forms.Application.CompanyName;
            _productName = System.Windows.Forms.Application.ProductName;
            _cpuID = "042112070042112070042112070";
        }
    }
}
