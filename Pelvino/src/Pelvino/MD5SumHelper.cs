/*
 * Computes MD5 digests of files, byte arrays and strings and returns each as 32-character
 * lowercase hex. GetMD5 loads the whole file into memory before hashing, while GetMD5SumFile
 * hashes from an open stream. For the same file, both give the same text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Pelvino {
    public class MD5SumHelper {

      /// <summary>
      /// Reads the whole file into one buffer whose size comes from the file's length.
      /// </summary>
      private static byte[] ReadFile(string sFileName)
      {
         FileStream fs = null;
         byte[] sBuffer = null;

         using (fs = File.OpenRead(sFileName))
         {
            sBuffer = new byte[fs.Length];
            fs.Position = 0;
            fs.Read(sBuffer, 0, sBuffer.Length);
         }
         return sBuffer;
      }

      /// <summary>
      /// Writes two lowercase hex digits per byte, so 0x0A becomes "0a" and a 16-byte digest
      /// becomes 32 characters.
      /// </summary>
      public static string ToHexa(byte[] data)
      {
         StringBuilder sb = new StringBuilder();
         for (int i = 0; i < data.Length; i++)
            sb.AppendFormat("{0:x2}", data[i]);
         return sb.ToString();
      }

      public static string GetMD5(string sFileName)
      {
         return ToHexa(MD5.Create().ComputeHash(ReadFile(sFileName)));
      }

      public static string GetMD5SumByteArray(byte[] md5SumMe)
      {
         MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();

         byte[] bytes = md5CryptoServiceProvider.ComputeHash(md5SumMe);
         StringBuilder sb = new StringBuilder(bytes.Length * 2);

         //Convert each byte in byte array to hex data, and append each to string 
         foreach (byte b in bytes)
         {
            sb.Append(b.ToString("x2"));
         }
         return sb.ToString();
      }

      /// <summary>
      /// ASCII encoding turns every non-ASCII character into '?', so strings that differ only in
      /// such characters hash alike.
      /// </summary>
      public static string GetMD5SumString(string md5SumMe)
      {
         return GetMD5SumByteArray(Encoding.ASCII.GetBytes(md5SumMe));
      }

      public static string GetMD5SumFile(string fileName)
      {
         // Initialize MD5 object from system.security.cryptography library  
         MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();

         using (FileStream fileStream = File.OpenRead(fileName))
         {
            byte[] bytes = md5CryptoServiceProvider.ComputeHash(fileStream);
            StringBuilder stringBuilder = new StringBuilder(bytes.Length * 2);

            //Convert each byte in byte array to hex data, and append each to string 
            foreach (byte b in bytes)
            {
               stringBuilder.Append(b.ToString("x2"));
            }
            return stringBuilder.ToString();
         }
      }
   }
}
