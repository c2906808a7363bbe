/*
 * Provides two reversible text encodings plus small string and number helpers. ValrizaEncryption
 * reverses the text and shifts each character code by its position and an integer password. It
 * writes each result as binary digits read as a decimal number and joins them with dots.
 * ValrizaDecode undoes these steps in reverse order, so both calls must get the same password.
 * AesEncryption and AesDecrypt are a separate pair that derive key and IV from the shared password
 * field and a fixed salt, and exchange Base64 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SanalTahta
{
    public class Valriza
    {
        public static string password = "<ENCRYPTION_PASSWORD>";
        public static string key = "<ENCRYPTION_KEY>";
        public static string ValrizaEncryption(string extToBeEncrypted, int password)
        {
            string newText = "";
            extToBeEncrypted = invertText(extToBeEncrypted);
            for (int i = 0; i < extToBeEncrypted.Length; i++)
            {
                // Each code becomes code + index + password, so 'A' (65) at index 0 with password
                // 0 gives 1000001; every token, including the last, ends with a dot.
                newText = newText + decimalBaseBinaryConversion((charToAscii( extToBeEncrypted[i]) + i +  password)) + ".";
            }
            return newText;
        }

        public static string ValrizaDecode(string decryptText, int password)
        {
            string[] numbers = decryptText.Split('.');
            string decodedText = "";
            // Splitting on the trailing dot leaves an empty last element, which the Length - 1
            // bound skips; subtracting the index mirrors the addition in ValrizaEncryption.
            for (int i = 0; i < numbers.Length - 1; i++)
            {
                decodedText += asciiToChar((int)(binaryBaseToDecimalConversion(Convert.ToDouble(numbers[i].ToString()))) - (int)(i) - (int)(password)).ToString();
            }
            decodedText = invertText(decodedText);
            return decodedText;
        }
        public static int decimalBaseBinaryConversion(int number1)
        {

            int number2 = Convert.ToInt32(number1);
            int temp, i;
            string s = "";
            // Collects remainders from least to most significant bit by prepending them, so 5
            // yields "101", which is then parsed as the decimal integer 101.
            for (i = 0; number2 > 0; i++)
            {
                temp = number2 % 2;
                number2 = number2 - temp;
                number2 = number2 / 2;
                s = Convert.ToString(temp) + s;
            }

            return Convert.ToInt32(s);
        }
        public static double binaryBaseToDecimalConversion(double number1)
        {
            // Treats each decimal digit of the value as a bit; reversing the text puts the least
            // significant digit first, so position i is weighted by 2^i, turning 1000001 back into
            // 65.
            string number2 = number1.ToString();
            number2 = invertText(number2);
            double unitValue = 0;
            for (int i = 0; i < number2.Length; i++)
            {
                if (i == 0)
                {
                    unitValue = Convert.ToDouble(number2[i].ToString());
                }
                if (i > 0)
                {
                    unitValue += (Convert.ToDouble(number2[i].ToString()) * takeBase(2, i));
                }
            }
            return unitValue;
        }
        public static string invertText(string text)
        {
            string text2 = "";
            for (int i = 0; i <= text.Length - 1; i++)
            {
                text2 = text[i].ToString() + text2;
            }
            return text2;
        }
        public static bool isDecimal(string number)
        {
            try
            {
                double number1 = Convert.ToDouble(number);
                return true;
            }
            catch
            {

                return false;
            }
        }
        public static char asciiToChar(double ascii)
        {
            Char d = (char)ascii;
            return d;
        }
        public static int charToAscii(char character)
        {
            int c = character;
            return c;
        }
        public static bool isNumeric(string value)
        {
            Boolean numeric = true;
            for (int i = 0; i < value.Length; i++)
            {
                // Only characters with codes 48 to 57, the ASCII digits, count as numeric; an
                // empty string returns true.
                if (charToAscii(value[i]) > 57 || charToAscii(value[i]) < 48)
                {
                    numeric = false;
                }
            }
            return numeric;
        }
        public static bool search(string text, string searchText)
        {
            if (text.Contains(searchText))
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        public static int takeBase(int taban, int us)
        {
            int sonuc = 1;
            // Uses repeated multiplication; an exponent of zero or less returns 1.
            for (int i = 0; i < us; i++)
            {
                sonuc *= taban;
            }
            return sonuc;
        }
        public static string AesEncryption(string simpleText)
        {
            string salt = "<ENCRYPTION_SALT>";
            string encryptedString = "";
            byte[] clearBytes = Encoding.ASCII.GetBytes(simpleText);
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes(salt));

            SymmetricAlgorithm alg = new RijndaelManaged();

            // Key is derived before IV from the same Rfc2898DeriveBytes instance, so AesDecrypt
            // must request them in the same order and sizes to get matching values.
            alg.Key = pdb.GetBytes(alg.KeySize / 8);
            alg.IV = pdb.GetBytes(alg.BlockSize / 8);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(clearBytes, 0, clearBytes.Length);
            // Closing the CryptoStream flushes the final padded block into ms before its bytes are
            // read.
            cs.Close();

            encryptedString = Convert.ToBase64String(ms.ToArray());
            ms.Close();

            return encryptedString;
        }

        public static string AesDecrypt(string encryptionText)
        {
            string salt = "<ENCRYPTION_SALT>";
            string decryptedData = "";
            byte[] clearBytes = Convert.FromBase64String(encryptionText);
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes(salt));

            SymmetricAlgorithm alg = new RijndaelManaged();

            alg.Key = pdb.GetBytes(alg.KeySize / 8);
            alg.IV = pdb.GetBytes(alg.BlockSize / 8);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(clearBytes, 0, clearBytes.Length);
            cs.Close();

            // Plain text goes through ASCII on both sides, so characters outside ASCII do not come
            // back unchanged after a round trip.
            decryptedData = Encoding.ASCII.GetString(ms.ToArray());
            ms.Close();

            return decryptedData;
        }
         
    }
}
