using System;

namespace AldaNex
{
	/// <summary>
	/// This is a table-driven CRC-16 using 0xA001, the reflected form of 0x8005, with a starting
	/// value of 0 and no final XOR.
	/// </summary>
	public class Crc16
	{
		private ushort[] table = new ushort[256];

		/// <summary>
		/// builder for CHRc16 - calc new table
		/// </summary>
		public Crc16()
		{
			ushort value;
			ushort temp;

			// This is the official polynomial used by CRC16 on PC.
			// To replicate the same CRC16 that PC uses, you need 
			// to initialize value = 0x0000.
			for (ushort i = 0; i < table.Length; ++i)
			{
				value = 0;
				temp = i;
				for (byte j = 0; j < 8; ++j)
				{
					if (((value ^ temp) & 0x0001) != 0)
					{
						// Shifting right and XORing with 0xA001 processes the bits least
						// significant first, which matches the reflected polynomial.
						value = (ushort)((value >> 1) ^ 0xA001);
					}
					else
					{
						value >>= 1;
					}
					temp >>= 1;
				}
				// Each entry is the CRC of the single byte i from a zero start. For example,
				// table[0] is 0, because a zero byte with a zero start never sets bit 0.
				table[i] = value;
			}
		}

		/// <summary>
		/// calc check sum
		/// </summary>
		/// <param name="bytes">data array</param>
		/// <param name="start">start</param>
		/// <param name="length">len</param>
		/// <returns>ushort calc</returns>
		public ushort ComputeChecksum(byte[] bytes, int start, int length)
		{
			// When length is 0 the loop does not run and the result is 0. The caller must keep start +
			// length within the length of bytes.
			ushort crc = 0;
			for (int i = 0; i < length; ++i)
			{
				// The table index is the low byte of crc XORed with the next data byte; the high
				// byte of crc shifts down into the low byte.
				byte index = (byte)(crc ^ bytes[i + start]);
				crc = (ushort)((crc >> 8) ^ table[index]);
			}
			return crc;
		}

		/// <summary>
		/// send back a byte array from calc
		/// </summary>
		/// <param name="bytes">data</param>
		/// <param name="start">start</param>
		/// <param name="length">length</param>
		/// <returns>a array</returns>
		public byte[] ComputeChecksumBytes(byte[] bytes, int start, int length)
		{
			// BitConverter uses machine byte order, so on Windows x86 or x64 the low byte of the
			// CRC comes first in the array.
			return BitConverter.GetBytes(this.ComputeChecksum(bytes, start, length));
		}
	}
}
