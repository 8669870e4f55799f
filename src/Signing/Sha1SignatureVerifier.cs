/*
 * Checks a signature over data using two key arrays. VerifyCore converts the signature, runs it
 * through DualKeyTransform and builds an expected padded block from the data with
 * EncodeDigestInfo. It then passes these bytes through PaddingState and VerificationContext.
 * Mismatches are passed to IntegrityChecker.smethod_2 with a code instead of being returned.
 */
using System;
using System.IO;

namespace Signing
{
	internal class Sha1SignatureVerifier
	{
		private byte[] firstKey;

		private byte[] secondKey;

		internal Sha1SignatureVerifier(byte[] first, byte[] second)
		{
			firstKey = first;
			secondKey = second;
		}

		internal void Verify(byte[] data, byte[] signature)
		{
			VerifyCore(firstKey, secondKey, data, signature);
		}

		private static void VerifyCore(byte[] first, byte[] second, byte[] data, byte[] signature)
		{
			// The signature must be exactly as long as the first key array; otherwise smethod_2 is
			// called with code 1.
			if (signature.Length != first.Length)
			{
				yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_2(1);
			}
			byte[] signatureBlock = BqvabE8gW1wwagKvlN2.CipherHelper.yncNhKjth(signature);
			KeyPairs.DualKeyTransform transform = new KeyPairs.DualKeyTransform(first, second);
			byte[] decrypted = BqvabE8gW1wwagKvlN2.CipherHelper.HZTuntEqm(transform, signatureBlock);
			byte[] padded = BqvabE8gW1wwagKvlN2.CipherHelper.jqeZhmqaS(decrypted, transform.GetFirst().yncNhKjth() >> 3);
			// The expected block is built to the same length as padded so the two line up index by
			// index.
			byte[] expected = EncodeDigestInfo(data, padded.Length);
			Padding.PaddingState paddingState = new Padding.PaddingState(decrypted);
			paddingState.Prepare(signatureBlock.Length, expected.Length, false);
			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(decrypted, 0, decrypted.Length);
			// WriteBlock stores expected as the words that Finish later compares against.
			paddingState.WriteBlock(memoryStream, expected, signatureBlock.Length);
			if (paddingState.IsExtended())
			{
				signatureBlock[0] = 0;
				signatureBlock[1] = 17;
			}
			Verification.VerificationContext context = new Verification.VerificationContext(paddingState, padded, true, paddingState.IsExtended());
			int[] words = new int[decrypted.Length];
			Array.Copy(decrypted, 0, words, 0, decrypted.Length);
			context.Bind(words, paddingState);
			context.Check(null, true);
			// Finish compares the tail of padded with expected, calling smethod_2 with 128 on each
			// differing byte.
			context.Finish(true);
			paddingState.SetExtended(true);
			string text = "0000ffff";
			context.Check(text, false);
			context.AppendText(decrypted, "0001");
		}

		/// <summary>
		/// Builds a block of the given length: 0x00, 0x01, a run of 0xFF bytes, 0x00, then a fixed
		/// 15-byte prefix and the 20-byte SHA-1 digest.
		/// </summary>
		internal static byte[] EncodeDigestInfo(byte[] data, int length)
		{
			Hashing.Sha1Hasher hasher = new Hashing.Sha1Hasher();
			byte[] digest = hasher.ComputeHash(data);
			MemoryStream memoryStream = new MemoryStream();
			byte[] array = new byte[15]
			{
				48,
				33,
				48,
				9,
				6,
				5,
				43,
				14,
				3,
				2,
				26,
				5,
				0,
				4,
				20
			};
			memoryStream.Write(array, 0, array.Length);
			memoryStream.Write(digest, 0, digest.Length);
			// Prefix and digest take 35 bytes, and 11 more are required, so any length under 46
			// calls smethod_2 with 11.
			if ((long)length < memoryStream.Length + 11)
			{
				yBujJZ8PuBb2BX6RX1V.IntegrityChecker.smethod_2(11);
			}
			MemoryStream memoryStream2 = new MemoryStream();
			memoryStream2.WriteByte(0);
			memoryStream2.WriteByte(1);
			// For length 128 the 0xFF run is 128 - 35 - 3 = 90 bytes, giving 3 + 90 + 35 = 128 in
			// total.
			int count = length - (int)memoryStream.Length - 3;
			for (int i = 0; i < count; i++)
			{
				memoryStream2.WriteByte(byte.MaxValue);
			}
			memoryStream2.WriteByte(0);
			memoryStream.WriteTo(memoryStream2);
			return memoryStream2.ToArray();
		}
	}
}
