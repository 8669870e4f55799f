/*
 * Decrypts an agile-encrypted compound file. The constructor reads the encryption descriptor and
 * turns the password into a spun SHA-1 hash kept in Salt. CheckVerifier and DecryptPayload both
 * derive their keys from that hash and only read the fields, so either may be called after
 * construction. DecryptPayload unwraps the package key, then decrypts the EncryptedPackage stream
 * in 4096-byte segments and returns it as a stream positioned at zero. VerifyPassword is static
 * and separate: it checks a password against a salted, spun hash with a named algorithm.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Aspose.Cells;
using CompoundFiles;

namespace Encryption
{
	internal class PasswordVerifier
	{
		/// <summary>
		/// The final spun password hash from the constructor, 20 bytes since it is SHA-1; both the
		/// verifier check and the package key come from it.
		/// </summary>
		internal byte[] Salt;
		CompoundFileHolder csm;
		/// <summary>
		/// The key data salt; DecryptPayload hashes its first 16 bytes with each segment index to
		/// get that segment's IV.
		/// </summary>
		byte[] iv;
		/// <summary>
		/// The encryptor's salt, used both to salt the password and as the CBC IV when decrypting
		/// the verifier and the encrypted key.
		/// </summary>
		byte[] key_salt;
		byte[] encrypted_verifier;
		byte[] encrypted_verifier_hash;
		byte[] encrypted_key;

		/// <summary>
		/// Reads the agile encryption info of the compound file ([MS-OFFCRYPTO] 2.3.4.10: the
		/// EncryptionInfo stream's version 4.4 and reserved field, eight bytes, then its XML
		/// descriptor): the key data's salt, which gives each block's IV, and the password key
		/// encryptor's salt, verifier input, verifier hash and encrypted key, all in base64. The
		/// password, hashed with the encryptor's salt and spun spinCount times (each round hashes
		/// the 4-byte little-endian round number followed by the previous hash), gives the hash
		/// that the checks and the key derivation start from.
		/// </summary>
		internal PasswordVerifier(CompoundFileHolder csm, string password)
		{
			this.csm = csm;
			byte[] info = csm.GetStorage().GetStream("EncryptionInfo").ToArray();
			System.Xml.XmlDocument descriptor = new System.Xml.XmlDocument();
			// The descriptor XML starts after the eight header bytes, so loading the whole stream
			// would fail.
			descriptor.Load(new MemoryStream(info, 8, info.Length - 8));
			// Only the first keyData and the first password encryptedKey element are read.
			System.Xml.XmlElement keyData = (System.Xml.XmlElement)descriptor.GetElementsByTagName("keyData", "http://schemas.microsoft.com/office/2006/encryption")[0];
			System.Xml.XmlElement key = (System.Xml.XmlElement)descriptor.GetElementsByTagName("encryptedKey", "http://schemas.microsoft.com/office/2006/keyEncryptor/password")[0];
			this.iv = Convert.FromBase64String(keyData.GetAttribute("saltValue"));
			this.key_salt = Convert.FromBase64String(key.GetAttribute("saltValue"));
			this.encrypted_verifier = Convert.FromBase64String(key.GetAttribute("encryptedVerifierHashInput"));
			this.encrypted_verifier_hash = Convert.FromBase64String(key.GetAttribute("encryptedVerifierHashValue"));
			this.encrypted_key = Convert.FromBase64String(key.GetAttribute("encryptedKeyValue"));

			SHA1 sha = new SHA1Managed();
			// A null password is hashed as the empty string, as UTF-16LE bytes.
			byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(password ?? "");
			byte[] round = new byte[this.key_salt.Length + passwordBytes.Length];
			System.Array.Copy(this.key_salt, round, this.key_salt.Length);
			System.Array.Copy(passwordBytes, 0, round, this.key_salt.Length, passwordBytes.Length);
			byte[] hash = sha.ComputeHash(round);
			round = new byte[4 + hash.Length];
			// If spinCount is 0 the hash stays SHA1(salt + password).
			int spinCount = int.Parse(key.GetAttribute("spinCount"));
			for (int i = 0; i < spinCount; i++)
			{
				// The round number comes before the previous hash here, which is the reverse of
				// the order in VerifyPassword.
				System.Array.Copy(BitConverter.GetBytes(i), round, 4);
				System.Array.Copy(hash, 0, round, 4, hash.Length);
				hash = sha.ComputeHash(round);
			}
			this.Salt = hash;
		}

		/// <summary>
		/// An unknown algorithm name returns false. The first digest's length must equal
		/// encrypted_hash's before spinning, so SHA256 needs a 32-byte hash. Each round then hashes
		/// the previous digest followed by the round number.
		/// </summary>
		internal static bool VerifyPassword(string data, string hashAlgorithm, byte[] encrypted_hash, byte[] salt, int spinCount)
		{
			byte[] data_unicode = System.Text.Encoding.Unicode.GetBytes(data);
			HashAlgorithm mh = null;

			switch(hashAlgorithm)
			{
				case "SHA1":
					mh = new SHA1Managed();
					break;
				case "SHA256":
					mh = new SHA256Managed();
					break;
				case "SHA512":
					mh = new SHA512Managed();
					break;
			}
			if (mh == null)
				return false;
			byte[] arr = new byte[salt.Length + data_unicode.Length];
			System.Array.Copy(salt, arr, salt.Length);
			System.Array.Copy(data_unicode, 0, arr, salt.Length, data_unicode.Length);
			byte[] result = mh.ComputeHash(arr);

			if (result.Length != encrypted_hash.Length)
				return false;

			byte[] iterator = new byte[result.Length + 4];
			for (int i = 0; i < spinCount; i++)
			{
				System.Array.Copy(result, iterator, result.Length);
				System.Array.Copy(BitConverter.GetBytes(i), 0, iterator, result.Length, 4);
				result = mh.ComputeHash(iterator);
			}

			// Lengths were checked equal above, so every byte is compared.
			bool eq = true;
			for (int i = 0; i < result.Length; i++)
			{
				if (result[i] != encrypted_hash[i])
				{
					eq = false;
					break;
				}
			}
			return eq;
		}
		/// <summary>
		/// Makes a 16-byte key from the first half of SHA1(blockData + fixed block) and decrypts
		/// encValue with AES-128-CBC. It returns the SHA-1 of the plaintext, 20 bytes.
		/// </summary>
		byte[] GetDecrypted_Encrypted_Key(byte[] blockData, byte[] ivData, byte[] encValue)
		{
			//Fixed block key appended to the hashed password
			byte[] IvDecryptedKey = new byte[] { 0x9c, 0xf4, 0x8a, 0x5C, 0x42, 0x7a, 0xb8, 0x34 };

			SHA1CryptoServiceProvider shaM = new SHA1CryptoServiceProvider();

			//Get a hash of the concatenation of the hashed key and a known block
			byte[] keyBlocked = new byte[blockData.Length + IvDecryptedKey.Length];
			System.Array.Copy(blockData, keyBlocked, blockData.Length);
			System.Array.Copy(IvDecryptedKey, 0, keyBlocked, blockData.Length, IvDecryptedKey.Length);
			byte[] newKey = new byte[16];
			System.Array.Copy(shaM.ComputeHash(keyBlocked), newKey, 16);
						
			
			byte[] arrResult = new byte[encValue.Length];
			

			RijndaelManaged cipher = new RijndaelManaged();

			//Decrypt the value using the derived key and the given initialization vector.
			cipher.BlockSize = 128; cipher.KeySize = 128;
			cipher.Mode = CipherMode.CBC;
			// Zeros padding means nothing is stripped or checked after decryption.
			cipher.Padding = PaddingMode.Zeros;
			cipher.IV = ivData;
			cipher.Key = newKey;

			ICryptoTransform iCryptTransform = cipher.CreateDecryptor();
			
			MemoryStream ms = new MemoryStream(encValue);
			CryptoStream cs = new CryptoStream(ms, iCryptTransform, CryptoStreamMode.Read);

			// One Read of the full length; the output buffer already matches encValue's size.
			cs.Read(arrResult, 0, encValue.Length);

			cs.Close();
			return shaM.ComputeHash(arrResult);
		}

		/// <summary>
		/// Same key derivation with a different fixed block, but this encrypts instead. The value
		/// is zero-extended to 32 bytes, so a 20-byte hash becomes two AES blocks, and the 32-byte
		/// ciphertext is returned.
		/// </summary>
		byte[] GetEncrypt_DecryptKey(byte[] blockData, byte[] ivData, byte[] value)
		{
			//Fixed block key appended to the hashed password
			byte[] IvDecryptedKey = new byte[] { 0xf0, 0x88, 0x13, 0x1e, 0x6F, 0x4B, 0x30, 0x66 };

			SHA1CryptoServiceProvider shaM = new SHA1CryptoServiceProvider();

			//Get a hash of the concatenation of the hashed key and a known block
			byte[] keyBlocked = new byte[blockData.Length + IvDecryptedKey.Length];
			System.Array.Copy(blockData, keyBlocked, blockData.Length);
			System.Array.Copy(IvDecryptedKey, 0, keyBlocked, blockData.Length, IvDecryptedKey.Length);
			byte[] newKey = new byte[16];
			System.Array.Copy(shaM.ComputeHash(keyBlocked), newKey, 16);


			byte[] arrPlainText = new byte[32];
			byte[] arrResult = new byte[32];
			System.Array.Copy(value, arrPlainText, value.Length);
			//Encrypt the value
			RijndaelManaged _KEncrypting = new RijndaelManaged();

			_KEncrypting.BlockSize = 128;
			_KEncrypting.KeySize = 128;
			_KEncrypting.Mode = CipherMode.CBC;
			_KEncrypting.Padding = PaddingMode.Zeros;
			_KEncrypting.IV = ivData;
			_KEncrypting.Key = newKey;

			ICryptoTransform iCryptTransform = _KEncrypting.CreateEncryptor();

			// The ciphertext fits this fixed 32-byte buffer because 32 is a multiple of the block
			// size, so Zeros padding adds no block.
			MemoryStream ms = new MemoryStream(arrResult);
			CryptoStream cs = new CryptoStream(ms, iCryptTransform, CryptoStreamMode.Write);

			cs.Write(arrPlainText, 0, arrPlainText.Length);

			cs.Close();

			return arrResult;
		}
       
		/// <summary>
		/// The fixed eight bytes appended to Salt when deriving the key that unwraps the package
		/// key.
		/// </summary>
		static byte[] kValueIV = new byte[] { 20, 110, 11, 231, 171, 172, 208, 214 };

		/// <summary>
		/// Decrypts the verifier input and hashes it, re-encrypts that hash, and compares the 32
		/// result bytes with the stored verifier hash.
		/// </summary>
		internal bool CheckVerifier()
		{
			byte[] blockData = this.GetDecrypted_Encrypted_Key(this.Salt, this.key_salt, this.encrypted_verifier);

			byte[] val = this.GetEncrypt_DecryptKey(this.Salt, this.key_salt, blockData);

			bool eq = true;
			for (int i = 0; i < val.Length; i++)
			{
				if (val[i] != this.encrypted_verifier_hash[i])
				{
					eq = false;
					break;
				}
			}
			return eq;
		}
		internal Stream DecryptPayload()
		{
			SHA1CryptoServiceProvider shaM = new SHA1CryptoServiceProvider();

			// 28 bytes: the 20-byte Salt followed by kValueIV; the first 16 bytes of its SHA-1
			// become the AES-128 key.
			byte[] keyValueSalt = new byte[28];
			System.Array.Copy(Salt, keyValueSalt, 20);
			System.Array.Copy(kValueIV, 0, keyValueSalt, 20, 8);
			byte[] result = shaM.ComputeHash(keyValueSalt);
			keyValueSalt = new byte[16];
			System.Array.Copy(result, keyValueSalt, 16);

			//Decrypt the secret key
			byte[] decrypted = new byte[16];

			RijndaelManaged cipher = new RijndaelManaged();

			cipher.BlockSize = 128;
			cipher.KeySize = 128;
			cipher.Mode = CipherMode.CBC;
			cipher.Padding = PaddingMode.Zeros;

			cipher.IV = key_salt;
			cipher.Key = keyValueSalt;
			ICryptoTransform iCryptTransform = cipher.CreateDecryptor();

			MemoryStream ms = new MemoryStream(encrypted_key);
			CryptoStream cs = new CryptoStream(ms, iCryptTransform, CryptoStreamMode.Read);

			// The first 16 decrypted bytes are the AES-128 package key.
			cs.Read(decrypted, 0, 16);
			cs.Close();


			MemoryStream oledata = csm.GetStorage().GetStream("EncryptedPackage");

			long remaining_len = oledata.Length;
			long pos = (long)0;

			MemoryStream resultContent = new MemoryStream((int)oledata.Length);

			byte[] d = new byte[4096];
			byte[] data = new byte[4096];

			//Decrypt the package in blocks of 4096 bytes, skipping the 8-byte size header.
			byte[] size_header = new byte[8];
			oledata.Position = 0;
			oledata.Read(size_header, 0, 8);
			// The header holds the plaintext size as a little-endian Int64; it is used to trim the
			// output at the end.
			long package_size = BitConverter.ToInt64(size_header, 0);
			oledata.Position = 8;
			keyValueSalt = new byte[20];
			byte[] iv_current = new byte[16];

			try
			{
				// pos counts ciphertext bytes after the header. A stream of 8 + 5000 bytes gives
				// segment 0 with 4096 bytes and segment 1 with 904 bytes.
				while (pos < remaining_len - 8)
				{
					//create valid iv for each block
					System.Array.Copy(this.iv, keyValueSalt, 16);
					// The segment index is a long, but only its low four bytes follow the 16 salt
					// bytes in the 20-byte IV input.
					System.Array.Copy(BitConverter.GetBytes(pos / 4096), 0, keyValueSalt, 16, 4);
					System.Array.Copy(shaM.ComputeHash(keyValueSalt), iv_current, 16);
					cipher.IV = iv_current;
					cipher.Key = decrypted;

					// The IV changes every segment, so a new decryptor is created each time.
					iCryptTransform = cipher.CreateDecryptor();

					int i = oledata.Read(d, 0, 4096);
					ms = new MemoryStream(d);
					cs = new CryptoStream(ms, iCryptTransform, CryptoStreamMode.Read);

					// Only i bytes are decrypted, so stale bytes past i in d from the previous
					// segment are never used.
					cs.Read(data, 0, i);

					resultContent.Write(data, 0, i);

					cs.Close();

					pos += i;
				}
			}
			catch (System.Exception)
			{
				// Any failure while decrypting is reported as invalid data.
				throw new CellsException(ExceptionType.InvalidData, "Resulting package is invalid.");
			}
			// Cuts the zero-filled tail of the last block down to the declared size; a negative or
			// larger size leaves the length as it is.
			if (package_size >= 0 && package_size < resultContent.Length)
				resultContent.SetLength(package_size);
			resultContent.Position = 0;

			return resultContent;
		}
	}
  
}
