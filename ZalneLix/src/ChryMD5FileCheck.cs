/*
 * Keeps the obsolete ZalneLix.ChryMD5FileCheck name for older callers by forwarding CalculateMD5
 * to the shared class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;


namespace ZalneLix
{
    [Obsolete("Use ZalneLix.ChryMD5FileCheck instead")]
    public class ChryMD5FileCheck : ZalneLixShrd.ChryMD5FileCheck
    {
        /// <summary>
        /// Private, so outside code cannot create instances of this wrapper.
        /// </summary>
        private ChryMD5FileCheck()
            : base()
        {

        }

        [Obsolete("Use ChryMD5FileCheck.CalculateMD5(string filename) instead")]
        public static new System.String CalculateMD5(string filename)
        {
            return ZalneLixShrd.ChryMD5FileCheck.CalculateMD5(filename);
        }
    }
}
