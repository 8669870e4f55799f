using System;

using Runtime3;
using Biff2;
using TextCodec;
using Encoding2;
using Resources2;
using Pivot.Descriptors;

namespace DefinedNameRecords
{
	/// <summary>
	/// Record 2050 that carries a pivot descriptor's name.
	/// </summary>
	internal class DefinedNameRecord : BiffRecord
	{
		internal DefinedNameRecord()
		{
			Bootstrap.Initialize();
			method_2(2050);
		}

		internal void WriteBody(PivotDescriptor a)
		{
			if (!FeatureFlags.iew(17408))
			{
				string name = a.Name;
				// 20 fixed bytes plus the encoded name: 2 marker bytes, the header from offset 2
				// to 16, the length, and the 2 state bytes at the end.
				method_0((short)(20 + NumericText.xTttZGEnk(name)));
				base.bzz = new byte[t8kuVhJqd()];
				base.bzz[0] = 2;
				base.bzz[1] = 8;
				// The header is expected to be at most 14 bytes so that it ends before the length
				// at offset 16.
				Array.Copy(a.Header, 0, base.bzz, 2, a.Header.Length);
				Array.Copy(BitConverter.GetBytes((short)name.Length), 0, base.bzz, 16, 2);
				int num = 18;
				if (name.Length > 0)
				{
					num += ByteStringDecoder.kHk9ugXXT(base.bzz, num, name);
				}
				Array.Copy(BitConverter.GetBytes(a.state), 0, base.bzz, num, 2);
			}
		}
	}
}
