/*
 * Static helpers: one reads the AppPath value under the ShCti registry key, picking the native or
 * the Wow6432Node branch from the processor address width queried through WMI; two others turn
 * text into Base64 DES ciphertext and back, using a key cut from the first eight characters of a
 * string and a fixed IV. Failures do not throw: ReadRegcti shows a message box and returns an
 * empty string, and the cipher methods return the exception message in place of a result.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PRILELIN
{
    class ToolsForm
    {

        public ToolsForm()
        {

        }

        public static string ReadRegcti()
        {
            try
            {
                RegistryKey RootKey = null;
                // Detect32or64 runs the WMI query once per comparison; any other value, including
                // the empty string it returns on error, leaves RootKey null, so the next
                // OpenSubKey throws into the catch below.
                if (Detect32or64() == "32")
                {
                    RootKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", false);
                }
                else if (Detect32or64() == "64")
                {
                    RootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node", false);
                }
                using (RootKey)
                using (RegistryKey CtiKey = RootKey.OpenSubKey("ShCti", false))
                {
                    // A missing ShCti key gives a null CtiKey and lands in the catch; a missing
                    // AppPath value is returned as null, not as an empty string.
                    return (string)CtiKey.GetValue("AppPath");
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + "\n请先安装AOFAX话路监控程序！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }

        }
        /// <summary>
        /// 判斷是32位還是64位的操作系統
        /// </summary>
        /// <returns>return 32 or 64 依系統結果而定</returns>
        private static string Detect32or64()
        {
            try
            {
                //用AddressWidth屬性的原因：
                //在32Bit的OS上 AddressWidth 为 32 bits
                //在64Bit的OS上 AddressWidth 为 64 bits
                //相較於使用DataWidth屬性，若值為64時分不出是作業系統是64，還是處理器是64
                // 因為有32Bit的OS但硬體是64的機器所以是使用AddressWidth屬性

                string sAddressWidth = String.Empty;//可以分辦系統實際為 32 bit 或 64bit
                ConnectionOptions oConn = new ConnectionOptions();
                ManagementScope oMs = new ManagementScope(@"\\localhost", oConn);
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);

                // With several processors, the last one's AddressWidth wins.
                foreach (ManagementObject oReturn in oSearcher.Get())
                {
                    sAddressWidth = oReturn["AddressWidth"].ToString();
                }
                return sAddressWidth;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return String.Empty;
            }
        }

        /// <summary>
        /// DES 加密函数
        /// </summary>
        /// <param name="strText">要加密的字符串</param>
        /// <param name="strEncrKey">加密key 自行定义</param>
        /// <returns>加密后的字符串 , 发生异常时返回错误的原因</returns>
        public static String Encrypt(String strText, string strEncrKey)
        {
            //用于加密的密钥
            byte[] _Strkey = new byte[0];
            //用于加密的初始化向量
            byte[] _StrIV = new Byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };

            try
            {
                // Example: key "abcdefgh123" gives "abcdefgh", eight bytes as DES needs; a key
                // shorter than eight characters throws in Substring, and non-ASCII characters
                // encode to more than eight bytes, which the encryptor rejects; both end in the
                // catch.
                _Strkey = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

                byte[] Buffer = System.Text.Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream encStream = new CryptoStream(ms, DES.CreateEncryptor(_Strkey, _StrIV), CryptoStreamMode.Write);
                encStream.Write(Buffer, 0, Buffer.Length);
                // FlushFinalBlock pads the last block, so output is a multiple of eight bytes: 5
                // bytes of text give 8 bytes, or 12 Base64 characters; exactly 8 bytes give 16.
                encStream.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// DES 解密 
        /// </summary>
        /// <param name="strText">要解密的字符串 ,必须为Base64返回的字符串, 否则出错</param>
        /// <param name="sDecrKey">解密 key 同于加密的Key</param>
        /// <returns>解密后的字符串 , 发生异常时返回错误的原因</returns>
        public static string Decrypt(string strText, string sDecrKey)
        {
            //用于加密的密钥
            byte[] _Strkey = new byte[0];
            //用于加密的初始化向量
            byte[] _StrIV = new Byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
            Byte[] Buffer = new Byte[strText.Length];

            try
            {
                _Strkey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                // Text that is not Base64 throws here; a wrong key usually surfaces at
                // FlushFinalBlock as a padding error, and both return the message.
                Buffer = Convert.FromBase64String(strText);

                MemoryStream ms = new MemoryStream();
                CryptoStream encStream = new CryptoStream(ms, DES.CreateDecryptor(_Strkey, _StrIV), CryptoStreamMode.Write);
                encStream.Write(Buffer, 0, Buffer.Length);
                encStream.FlushFinalBlock();

                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

    }

}
