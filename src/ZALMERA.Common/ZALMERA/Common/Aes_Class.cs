using System;
using System.IO;
using System.Security.Cryptography;

namespace ZALMERA.Common
{
    public class Aes_Class
    {
        private static string Key;
        private static string InitializationVector;
        private static byte[] rgbKey;
        private static byte[] rgbIV;
        public static byte[] EncryptStringToBytes_Aes(string plainText)
        {
            rgbKey = Convert.FromBase64String(Key);
            rgbIV = Convert.FromBase64String(InitializationVector);
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            if (rgbKey == null || rgbKey.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            if (rgbIV == null || rgbIV.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            byte[] encrypted = null;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = rgbKey;
                aesAlg.IV = rgbIV;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return encrypted;
        }
        public static string DecryptStringFromBytes_Aes(byte[] cipherText)
        {
            string plaintext = null;
            rgbKey = Convert.FromBase64String(Key);
            rgbIV = Convert.FromBase64String(InitializationVector);
            if (cipherText == null || cipherText.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            if (rgbKey == null || rgbKey.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            if (rgbIV == null || rgbIV.Length <= 0)
            {
                throw new ArgumentNullException(GardaVia.SoS.Runtime.NativeMethods.b("u.͗\u0007mXS9#Ӄ\u0011K\n R\"s6E\u007f\u000f!<lv\u0000Ɔhk\u001bq]p/t\ufffdً\u0002%\u001c|\"֏(L\r¥≈&", 15, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF"));
            }
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = rgbKey;
                aesAlg.IV = rgbIV;
                try
                {
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    using (var msDecrypt = new MemoryStream(cipherText))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return plaintext;
        }
        static Aes_Class() {
            Key = GardaVia.SoS.Runtime.NativeMethods.b("aߑ1X Ϳ9͉']ק\"\u0011", 13, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF");
            InitializationVector = GardaVia.SoS.Runtime.NativeMethods.b("\ufff8VVQz\ufffdx!ޖv_FB\n3gݱ@)˔a\\RQ\"H\u0010OB52ߛ#\u001aȌ", 13, "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF");
        }
    }
}
