/*
 * Wraps two key arrays as BlockSequence values and runs input data through dpa with Second and
 * First, returning the bytes from HZTuntEqm.
 */
namespace KeyPairs
{
	internal class DualKeyTransform
	{
		internal gDxCJU8lmsqbDKaReIO.BlockSequence First;

		internal gDxCJU8lmsqbDKaReIO.BlockSequence Second;

		public DualKeyTransform(byte[] first, byte[] second)
		{
			First = new gDxCJU8lmsqbDKaReIO.BlockSequence(first);
			Second = new gDxCJU8lmsqbDKaReIO.BlockSequence(second);
		}

		public byte[] Transform(byte[] data)
		{
			gDxCJU8lmsqbDKaReIO.BlockSequence input = new gDxCJU8lmsqbDKaReIO.BlockSequence(data);
			gDxCJU8lmsqbDKaReIO.BlockSequence output = input.dpa(Second, First);
			byte[] result = output.HZTuntEqm();
			// REQKTnRcQ is called on both temporaries only after the result bytes have been taken
			// out.
			input.REQKTnRcQ();
			output.REQKTnRcQ();
			return result;
		}

		public gDxCJU8lmsqbDKaReIO.BlockSequence GetFirst()
		{
			return First;
		}
	}
}
