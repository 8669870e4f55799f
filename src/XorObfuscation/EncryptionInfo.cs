namespace XorObfuscation
{
	/// <summary>
	/// The XOR obfuscation data of a workbook: the 16-bit key and password verifier that the file
	/// keeps, and the 16-byte array that the data is obfuscated with, all worked out from the
	/// password (the first of the binary workbook's password methods).
	/// </summary>
	internal class EncryptionInfo
	{
		// The key of a password of n characters starts from the n-th value.
		private static readonly ushort[] InitialCodes = new ushort[]
		{
			0xE1F0, 0x1D0F, 0xCC9C, 0x84C0, 0x110C, 0x0E10, 0xF1CE, 0x313E,
			0x1872, 0xE139, 0xD40F, 0x84F9, 0x280C, 0xA96A, 0x4EC3
		};

		// The first of the seven key values of each character position; the others follow by
		// doubling within 16 bits with the feedback 0x1021.
		private static readonly ushort[] PositionCodes = new ushort[]
		{
			0xAEFC, 0x7B61, 0x4563, 0x0375, 0xD849, 0x6F45, 0xEB23, 0x47D3,
			0xB861, 0x45A0, 0xAA51, 0x76B4, 0x3730, 0x3331, 0x1021
		};

		private static readonly byte[] PadBytes = new byte[]
		{
			0xBB, 0xFF, 0xFF, 0xBA, 0xFF, 0xFF, 0xB9, 0x80, 0x00, 0xBE, 0x0F, 0x00, 0xBF, 0x0F, 0x00
		};

		private byte[] xorArray;

		internal EncryptionInfo(string password)
		{
			this.xorArray = CreateXorArray(password);
		}

		// The password as one byte a character (the low byte, or the high byte when the low one
		// is zero), at most 15 characters.
		private static byte[] GetPasswordBytes(string password)
		{
			int length = System.Math.Min(password.Length, 15);
			byte[] bytes = new byte[length];
			for (int i = 0; i < length; i++)
			{
				int c = password[i];
				bytes[i] = (byte)((c & 0xFF) != 0 ? c & 0xFF : (c >> 8) & 0xFF);
			}
			return bytes;
		}

		private static ushort GetMatrixValue(int index)
		{
			int value = PositionCodes[index / 7];
			for (int i = index % 7; i > 0; i--)
			{
				value <<= 1;
				if ((value & 0x10000) != 0)
				{
					value = (value & 0xFFFF) ^ 0x1021;
				}
			}
			return (ushort)value;
		}

		/// <summary>
		/// The 16-bit key of the password.
		/// </summary>
		internal static ushort GetXorKey(string password)
		{
			byte[] bytes = GetPasswordBytes(password);
			if (bytes.Length == 0)
			{
				return 0;
			}
			int key = InitialCodes[bytes.Length - 1];
			int element = 104;
			for (int i = bytes.Length - 1; i >= 0; i--)
			{
				int c = bytes[i];
				for (int bit = 0; bit < 7; bit++)
				{
					if ((c & 0x40) != 0)
					{
						key ^= GetMatrixValue(element);
					}
					c <<= 1;
					element--;
				}
			}
			return (ushort)key;
		}

		/// <summary>
		/// The 16-bit verifier of the password.
		/// </summary>
		internal static ushort GetPasswordVerifier(string password)
		{
			byte[] bytes = GetPasswordBytes(password);
			int verifier = 0;
			for (int i = bytes.Length; i >= 0; i--)
			{
				int b = i == 0 ? bytes.Length : bytes[i - 1];
				int high = (verifier & 0x4000) == 0 ? 0 : 1;
				verifier = (((verifier << 1) & 0x7FFF) | high) ^ b;
			}
			return (ushort)(verifier ^ 0xCE4B);
		}

		/// <summary>
		/// Whether the password gives the verifier and the key that the file keeps.
		/// </summary>
		internal static bool Kt9uFefHx(string password, ushort verifier, ushort key)
		{
			return GetPasswordVerifier(password) == verifier && GetXorKey(password) == key;
		}

		/// <summary>
		/// Obfuscates count bytes of a record's data from offset, which stand at the given stream
		/// position, and gives them back: each byte is rotated left by 5 bits and XORed with the
		/// array, whose index starts at the position plus the count (the end of the record's
		/// data), modulo 16, and moves on with each byte.
		/// </summary>
		internal byte[] Encrypt(byte[] data, int offset, ushort count, uint position)
		{
			byte[] result = new byte[count];
			int index = (int)((position + count) % 16);
			for (int i = 0; i < count; i++)
			{
				int value = data[offset + i];
				value = ((value << 5) | (value >> 3)) & 0xFF;
				result[i] = (byte)(value ^ this.xorArray[index]);
				index = (index + 1) % 16;
			}
			return result;
		}

		/// <summary>
		/// The other way round: each byte is XORed with the array and rotated right by 5 bits.
		/// </summary>
		internal byte[] ip9ZaRLsu(byte[] data, int offset, ushort count, uint position)
		{
			byte[] result = new byte[count];
			int index = (int)((position + count) % 16);
			for (int i = 0; i < count; i++)
			{
				int value = (data[offset + i] ^ this.xorArray[index]) & 0xFF;
				result[i] = (byte)(((value >> 5) | (value << 3)) & 0xFF);
				index = (index + 1) % 16;
			}
			return result;
		}

		private static byte XorRor(byte value, int key)
		{
			int x = (value ^ key) & 0xFF;
			return (byte)(((x >> 1) | (x << 7)) & 0xFF);
		}

		private static byte[] CreateXorArray(string password)
		{
			byte[] bytes = GetPasswordBytes(password);
			byte[] result = new byte[16];
			if (bytes.Length == 0)
			{
				return result;
			}
			int key = GetXorKey(password);
			int index = bytes.Length;
			if (index % 2 == 1)
			{
				result[index] = XorRor(PadBytes[0], key >> 8);
				index--;
				result[index] = XorRor(bytes[bytes.Length - 1], key & 0xFF);
			}
			while (index > 0)
			{
				index--;
				result[index] = XorRor(bytes[index], key >> 8);
				index--;
				result[index] = XorRor(bytes[index], key & 0xFF);
			}
			index = 15;
			int pad = 15 - bytes.Length;
			while (pad > 0)
			{
				result[index] = XorRor(PadBytes[pad], key >> 8);
				index--;
				pad--;
				result[index] = XorRor(PadBytes[pad], key & 0xFF);
				index--;
				pad--;
			}
			return result;
		}
	}
}
