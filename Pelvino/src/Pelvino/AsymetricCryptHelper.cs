/*
 * Generates RSA key pairs into text files and encrypts or decrypts strings with them, splitting
 * the data into RSA-sized blocks. A key file holds a first line "keyStrength:<bits>" followed by
 * the key's XML. The With-Key methods strip that line, parse the bit count and pass it with the
 * XML to EncryptString or DecryptString, and the With-FileKey methods read the file first. The
 * block arithmetic in both directions depends on that bit count, so the header must match the real
 * key size. Encryption uses OAEP padding and reverses each encrypted block's bytes, and decryption
 * undoes both steps.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Pelvino
{
   public class AsymetricCryptHelper
   {
      /// <summary>
      /// Overwrites the file, and a null content leaves it empty; any exception is swallowed and
      /// reported as false.
      /// </summary>
      private static bool SaveFile(string fileName, string content)
      {
         StreamWriter sWriter = null;
         try
         {
            sWriter = new StreamWriter(fileName, false);
            if (content != null) sWriter.Write(content);
            return true;
         }
         catch
         {
         }
         finally
         {
            if (sWriter != null)
            {
               sWriter.Close();
               sWriter.Dispose();
            }
         }
         return false;
      }

      /// <summary>
      /// Uses a 1024-bit key and discards the success flag returned by the other overload.
      /// </summary>
      public static void GeneratePublicAndPrivateKey(string publicKeyFile, string privateKeyFile)
      {
         GeneratePublicAndPrivateKey(1024, publicKeyFile, privateKeyFile);
      }

      /// <summary>
      /// The arguments are path stems, and the extensions are added here. The .prv file (private
      /// and public parameters) is written first, and the .pbk file (public only) is written only
      /// if that succeeded. The method returns true only when both files were written.
      /// </summary>
      public static bool GeneratePublicAndPrivateKey(int strength, string publicKeyPathNoExt, string privateKeyFileNoExt)
      {
         bool sopResult = false;

         //Sets up the RSA algorithm 
         RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(strength);
         string privateKey = @"keyStrength:" + strength.ToString() + @"" + Environment.NewLine + RSA.ToXmlString(true);
         string publicKey = @"keyStrength:" + strength.ToString() + @"" + Environment.NewLine + RSA.ToXmlString(false);
         if (SaveFile(privateKeyFileNoExt + @".prv", privateKey))
            sopResult = SaveFile(publicKeyPathNoExt + @".pbk", publicKey);

         return sopResult;
      }

      public static string EncryptWithKey(string strToCrypt, string fileString)
      {
         // The header is everything up to and including the first Environment.NewLine, so the text
         // must use this platform's line ending; "keyStrength:1024" plus a newline yields 1024 and
         // leaves only the XML.
         string keyStrength = fileString.Substring(0, fileString.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
         fileString = fileString.Replace(keyStrength, string.Empty);
         int stregth = Convert.ToInt32(keyStrength.Replace(@"keyStrength:", string.Empty).Replace(Environment.NewLine, string.Empty));
         return EncryptString(strToCrypt, stregth, fileString);
      }

      public static string EncryptWithFileKey(string strToCrypt, string publicKeyPath)
      {
         StreamReader Key = null;
         try
         {
            // The reader detects the encoding from a byte-order mark and otherwise reads UTF-8.
            Key = new StreamReader(publicKeyPath, true);
            string xmlKey = Key.ReadToEnd();
            return EncryptWithKey(strToCrypt, xmlKey);
         }
         finally
         {
            if (Key != null)
            {
               Key.Close();
               Key.Dispose();
            }
         }
      }

      /// <summary>
      /// Decryption needs the private parameters, so fileString must come from a .prv file; the
      /// text of a .pbk file cannot decrypt.
      /// </summary>
      public static string DecryptWithKey(string strToDecrypt, string fileString)
      {
         string keyStrength = fileString.Substring(0, fileString.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
         fileString = fileString.Replace(keyStrength, string.Empty);
         int stregth = Convert.ToInt32(keyStrength.Replace(@"keyStrength:", string.Empty).Replace(Environment.NewLine, string.Empty));
         return DecryptString(strToDecrypt, stregth, fileString);
      }

      /// <summary>
      /// The file at publicKeyPath must hold the private parameters (a .prv file) for decryption to
      /// succeed.
      /// </summary>
      public static string DecryptWithFileKey(string strToDecrypt, string publicKeyPath)
      {
         StreamReader Key = null;
         try
         {
            Key = new StreamReader(publicKeyPath, true);
            string xmlKey = Key.ReadToEnd();
            return DecryptWithKey(strToDecrypt, xmlKey);
         }
         finally
         {
            if (Key != null)
            {
               Key.Close();
               Key.Dispose();
            }
         }
      }

      /// <summary>
      /// UTF-32 gives four bytes per character. A block holds keySize/8 minus 42 bytes, the OAEP
      /// SHA-1 overhead, so 1024 bits gives 128 - 42 = 86. The loop runs totalBlocks + 1 times: 200
      /// bytes become blocks of 86, 86 and 28, while exactly 172 bytes give 86, 86 and an empty
      /// final block that is still encrypted. The size given to the constructor is replaced by the
      /// key from FromXmlString, so dwKeySize only drives this arithmetic.
      /// </summary>
      public static string EncryptString(string inputString, int dwKeySize, string xmlString)
      {
         int j;
         byte[] bytesBlock;

         // create RSA object from system.security.cryptography namespace 
         RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);

         //set RSA object with xml string 
         rsaCryptoServiceProvider.FromXmlString(xmlString);

         // calculate block size
         int blockSize = dwKeySize / 8;

         // read string into a byte array
         byte[] bytes = Encoding.UTF32.GetBytes(inputString);

         // set the length of output buffer 
         int maxLength = blockSize - 42;

         // set the length of buffer 
         int totalLength = bytes.Length;

         // calc. total buffer 
         int totalBlocks = totalLength / maxLength;

         // declare string builder for storing output 
         StringBuilder encryptedDate = new StringBuilder();

         // loop thru and encrypt each block 
         for (j = 0; j <= totalBlocks; j++)
         {
            // Takes a full block, or whatever remains on the last pass.
            bytesBlock = new byte[totalLength - maxLength * j > maxLength ? maxLength : totalLength - maxLength * j];
            Buffer.BlockCopy(bytes, maxLength * j, bytesBlock, 0, bytesBlock.Length);
            // Each ciphertext is keySize/8 bytes whatever the input length (128 for 1024 bits) and
            // is stored byte-reversed. The Base64 pieces are joined with no separator, and
            // DecryptString relies on their fixed length to split them.
            byte[] encryptedBytes = rsaCryptoServiceProvider.Encrypt(bytesBlock, true); Array.Reverse(encryptedBytes);
            encryptedDate.Append(Convert.ToBase64String(encryptedBytes));
         }
         return encryptedDate.ToString();
      }

      /// <summary>
      /// One block's Base64 length is ceil(keySize/8 / 3) * 4, so 1024 bits gives 128 bytes and 172
      /// characters, and 2048 gives 256 bytes and 344. Whole blocks of that length are cut from the
      /// input, and any shorter tail is ignored. Each block is un-reversed, OAEP-decrypted and
      /// appended, and the joined bytes are read back as UTF-32. dwKeySize must equal the value
      /// used to encrypt.
      /// </summary>
      public static string DecryptString(string inputString, int dwKeySize, string xmlString)
      {
         int i;

         // create RSACryptoServiceProvider object 
         RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);

         //set RSA object with xml string     
         rsaCryptoServiceProvider.FromXmlString(xmlString);

         // calculate block size
         int blockSize = (((dwKeySize / 8) % 3 != 0) ? (((dwKeySize / 8) / 3) * 4 + 4) : (((dwKeySize / 8) / 3) * 4));

         // calc total blocks
         int totalBlocks = inputString.Length / blockSize;

         // create array list for output list 
         ArrayList arrayList = new ArrayList();

         // loop thru each
         for (i = 0; i < totalBlocks; i++)
         {
            byte[] cryptByte = Convert.FromBase64String(inputString.Substring(blockSize * i, blockSize));
            Array.Reverse(cryptByte);
            arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(cryptByte, true));
         }
         // Input shorter than one block yields no bytes and therefore an empty string.
         return Encoding.UTF32.GetString(arrayList.ToArray(Type.GetType(@"System.Byte")) as byte[]);
      }
   }
}
