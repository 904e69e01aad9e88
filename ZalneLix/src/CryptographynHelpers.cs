/*
 * Gives older callers the salt-generation and salted-hash helpers under the ZalneLix namespace.
 * The wrapper keeps no state, so its methods can be called in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace ZalneLix
{
    /// <summary>
    /// Kept for older callers: each static member hides the base member with new and forwards its
    /// arguments unchanged to ZalneLixShrd.CryptographynHelpers, so results match that class.
    /// </summary>
    [Obsolete("Use ZalneLix.ChryMD5FileCheck instead")]
    public class CryptographynHelpers : ZalneLixShrd.ChryMD5FileCheck
    {

        [Obsolete("Use ZalneLix.CryptographynHelpers.GenerateSalt() instead")]
        public static new System.Byte[] GenerateSalt()
        {
            return ZalneLixShrd.CryptographynHelpers.GenerateSalt();
        }

        /// <summary>
        /// The salt array is passed on unchanged, so the shared class decides what happens on null
        /// or empty input.
        /// </summary>
        [Obsolete("Use ZalneLix.CryptographynHelpers.SaltToBase64String(byte[] salt) instead")]
        public static new System.String SaltToBase64String(System.Byte[] salt)
        {
            return ZalneLixShrd.CryptographynHelpers.SaltToBase64String(salt);
        }

        [Obsolete("Use ZalneLix.CryptographynHelpers.GenerateSaltToBase64String() instead")]
        public static new System.String GenerateSaltToBase64String()
        {
            return ZalneLixShrd.CryptographynHelpers.GenerateSaltToBase64String();
        }

        /// <summary>
        /// Callers that leave out aspNetCompatibile get true, because the default comes from this
        /// signature. The value is always passed on explicitly, so the shared method's own default
        /// never applies.
        /// </summary>
        [Obsolete("Use ZalneLix.CryptographynHelpers.CalculateHashWithSalt(string input, string saltBsae64, ZalneLixShrd.CryptographynHelpers.HashAlgorithm_t hAlgorithm, bool aspNetCompatibile = true) instead")]
        public static new System.String CalculateHashWithSalt(System.String input, System.String saltBsae64, ZalneLixShrd.CryptographynHelpers.HashAlgorithm_t hAlgorithm, System.Boolean aspNetCompatibile = true)
        {
            return ZalneLixShrd.CryptographynHelpers.CalculateHashWithSalt(input, saltBsae64, hAlgorithm, aspNetCompatibile);
        }
    }
}
