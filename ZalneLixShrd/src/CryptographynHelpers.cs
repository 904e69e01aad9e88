/*
 * Makes random salts as bytes or Base64 text, and hashes a password joined with a Base64 salt.
 * GenerateSaltToBase64String wraps GenerateSalt, and CalculateHashWithSalt decodes its salt
 * argument, so Base64 salt text from these methods can be passed straight back in. Every method is
 * static, and no state is shared.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZalneLixShrd
{
    public class CryptographynHelpers
    {
        public CryptographynHelpers()
        {
        }

        /// <summary>
        /// 生成一个随机salt
        /// </summary>
        public static byte[] GenerateSalt()
        {
            Random rand = new Random();
            // Salt length is 10 to 17 bytes because the upper bound of Random.Next is exclusive; a
            // 16-byte salt, for example, becomes 24 Base64 characters.
            byte[] salt = new byte[rand.Next(10, 18)];
            using (RNGCryptoServiceProvider gen = new RNGCryptoServiceProvider())
            {
                // Every byte of the salt is filled with a random nonzero value.
                gen.GetNonZeroBytes(salt);
            }
            return salt;
        }

        /// <summary>
        /// salt自字节数组转换到base64格式的字符串
        /// </summary>
        public static string SaltToBase64String(byte[] salt)
        {
            return Convert.ToBase64String(salt);
        }

        /// <summary>
        /// 生成一个随机salt base64格式的字符串
        /// </summary>
        public static string GenerateSaltToBase64String()
        {
            return Convert.ToBase64String(GenerateSalt());
        }

        /// <summary>
        /// 积累经验已验证的；通过密码计算hash+salt
        /// </summary>
        public static string CalculateHashWithSalt(string input, string saltBsae64, HashAlgorithm_t hAlgorithm, bool aspNetCompatibile = true)
        {
            HashAlgorithm ha;
            switch (hAlgorithm)
            {
                case HashAlgorithm_t.MD5:
                    ha = new MD5CryptoServiceProvider();
                    break;
                case HashAlgorithm_t.SHA1:
                    ha = new SHA1Managed();
                    break;
                case HashAlgorithm_t.SHA256:
                    ha = new SHA256Managed();
                    break;
                case HashAlgorithm_t.SHA384:
                    ha = new SHA384Managed();
                    break;
                case HashAlgorithm_t.SHA512:
                    ha = new SHA512Managed();
                    break;
                default:
                    // This throws for a value cast to the enum that is not one of its five
                    // members.
                    throw new ArgumentOutOfRangeException("hAlgorithm");
            }

            byte[] baPwd;
            // The flag sets both the encoding and the byte order: true puts the salt before UTF-16
            // little-endian password bytes, and false puts UTF-8 password bytes before the salt.
            // The two modes give different hashes, so checking a password must use the flag the
            // hash was made with.
            if (aspNetCompatibile)
            {
                baPwd = Encoding.Unicode.GetBytes(input);
            }
            else
            {
                baPwd = Encoding.UTF8.GetBytes(input);
            }

            // Text that is not valid Base64 throws a FormatException here.
            byte[] baSalt = Convert.FromBase64String(saltBsae64);
            byte[] baHash = new byte[baPwd.Length + baSalt.Length];
            if (aspNetCompatibile)
            {
                baSalt.CopyTo(baHash, 0);
                baPwd.CopyTo(baHash, baSalt.Length);
            }
            else
            {
                baPwd.CopyTo(baHash, 0);
                baSalt.CopyTo(baHash, baPwd.Length);
            }

            // The hash object is disposed after use; a SHA256 digest of 32 bytes returns as 44
            // Base64 characters.
            using (ha)
            {
                return Convert.ToBase64String(ha.ComputeHash(baHash));
            }
        }


        public enum HashAlgorithm_t
        {
            MD5,
            SHA1,
            SHA256,
            SHA384,
            SHA512
        }
    }
}
