using System;

namespace ZalneLixShrd
{
	/// <summary>
	/// Controllo MD5 di un file: l'impronta si calcola con Pelvino.MD5SumHelper. Eredita gli
	/// hash con sale, che ZalneLix.CryptographynHelpers nasconde con new.
	/// </summary>
	public class ChryMD5FileCheck : CryptographynHelpers
	{
		/// <summary>
		/// Restituisce l'MD5 del file in esadecimale
		/// </summary>
		public static string CalculateMD5(string filename)
		{
			return Pelvino.MD5SumHelper.GetMD5SumFile(filename);
		}
	}
}
