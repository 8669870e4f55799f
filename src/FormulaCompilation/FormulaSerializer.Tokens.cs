/*
 * Turns one parsed formula node into its binary token bytes, which it stores on the node through
 * SetRawData, and returns the token classes to use for the node's arguments. BuildTokens first
 * branches on the node kind: custom functions, array constants and operands get fixed byte
 * layouts. Every other name is looked up in a lazily built table of known function names, whose
 * cases check the argument count with RequireArgumentCount or LimitArgumentCount and hand off to
 * EncodeNameToken, EncodeFunctionCall or EncodeArrayHeader. Names missing from the table go to
 * EncodeOtherFunctionCall or EncodeOperand. Array constants append data to pendingChunks and grow
 * extraLength, and two functions raise pendingPrefix, so these fields carry state from one call to
 * the next. The other helpers parse A1 reference ends, classify reference text, and encode defined
 * names with class bits taken from ClassBits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aspose.Cells;
using Resources2;
using ResultClasses;
using FormulaErrorTokens;
using Caches;

namespace FormulaCompilation
{
	internal partial class FormulaSerializer
	{
		/// <summary>
		/// Encodes one node in place and returns the classes its arguments should be compiled with.
		/// tokenClass is the class the caller wants for this node, and context is only passed on to
		/// the function encoders. Argument-count failures surface as a CellsException of type
		/// Formula, thrown by RequireArgumentCount or LimitArgumentCount. Callers should read the
		/// node's bytes through method_9 after this returns.
		/// </summary>
		private FormulaTokenClasses.TokenClass[] BuildTokens(FormulaTokens3.FormulaNode node, FormulaTokenClasses.TokenClass tokenClass, FormulaParseContexts.ParseContext context)
		{
			string FormulaString;
			FormulaString = node.GetText();

			// A node with no text gets the fixed ParseErrors.ecb bytes, whatever its kind, and the
			// kind switch below is skipped.
			if (FormulaString == null)
			{
				node.SetRawData(ParseErrors.ecb);
				return BuiltInFunctionInfo.uhlvpC0ok;
			}

			switch (node.GetState())
			{
				// The argument count is taken as 0 when the node has no argument list. The limit
				// of 254 keeps count + 1 within one byte: 254 arguments give 255, and 255
				// arguments would not fit.
				case FormulaNodeKinds.TokenKind.CustomFunction:
					int ctokens = node.method_7() == null ? 0 : node.method_7().Count;
					if (ctokens > 254)
					{
						throw new CellsException(ExceptionType.Formula, CachedText);
					}

					// The four-byte token starts as all zeros. Bytes 0 to 2 are set below, so byte
					// 3 stays 0.
					node.SetRawData(new byte[4]);
					// The lead bytes are 0x02 combined with the ClassBits values: 34 = 0x22
					// (reference), 66 = 0x42 (value), 98 = 0x62 (array). This matches the
					// variable-count form in EncodeOtherFunctionCall. Any other class leaves byte
					// 0 at zero.
					switch (tokenClass)
					{
						case FormulaTokenClasses.TokenClass.Reference:
							node.method_9()[0] = 34;
							break;
						case FormulaTokenClasses.TokenClass.Value:
							node.method_9()[0] = 66;
							break;
						case FormulaTokenClasses.TokenClass.Array:
							node.method_9()[0] = 98;
							break;
					}

					// The stored count is one more than the argument count, so a call with 3
					// arguments stores 4.
					node.method_9()[1] = (byte)(ctokens + 1);
					node.method_9()[2] = byte.MaxValue;
					return BuiltInFunctionInfo.uhlvpC0ok;

				// An array constant must carry at least one child. The first child is not a node
				// but the payload itself: null, or a jagged array of element nodes.
				case FormulaNodeKinds.TokenKind.ArrayConstant:
					if (node.method_7() == null || node.method_7().Count == 0)
					{
						throw new CellsException(ExceptionType.Formula, CachedText);
					}
					object firstArgument;
					firstArgument = node.method_7()[0];

					// A null payload gives a 15-byte token with lead 96 (0x60, the array class
					// bits) and an all-zero 8-byte chunk. That chunk has the same size as the
					// header written below, so it reads as zero columns and zero rows.
					if (firstArgument == null)
					{
						node.SetRawData(new byte[15]);
						node.method_9()[0] = 96;
						// extraLength must grow by exactly the size of each chunk added to
						// pendingChunks, so the two stay in step.
						this.extraLength = this.extraLength + 8;
						this.pendingChunks.Add(new byte[8]);
						return BuiltInFunctionInfo.eww;
					}

					if (firstArgument is FormulaTokens3.FormulaNode[][])
					{
						FormulaTokens3.FormulaNode[][] rows = (FormulaTokens3.FormulaNode[][])firstArgument;
						// Only byte 0 of the 15-byte token is set here. The remaining bytes stay
						// zero.
						node.SetRawData(new byte[15]);

						// A value-class request gives lead 64 (0x40). Any other request, reference
						// included, gives 96 (0x60).
						if (tokenClass == FormulaTokenClasses.TokenClass.Value)
						{
							node.method_9()[0] = 64;
						}
						else
						{
							node.method_9()[0] = 96;
						}

						// Each element is first encoded by EncodeValue, which leaves its bytes in
						// the element's method_9. Those buffers are collected in row-major order,
						// and their lengths are summed after the 8 header bytes.
						ArrayList arrayList = new ArrayList();
						int totalLength = 8;

						for (int row = 0; row < rows.Length; row++)
						{
							int column = 0;

							while (column < rows[row].Length)
							{
								FormulaTokens3.FormulaNode item = rows[row][column];
								this.EncodeValue(item);
								arrayList.Add(item.method_9());
								totalLength += item.method_9().Length;
								column++;
							}
						}

						// The chunk is added to pendingChunks before it is filled. It is the same
						// array object, so the copies below still reach the queued chunk.
						byte[] chunk = new byte[totalLength];
						this.pendingChunks.Add(chunk);
						this.extraLength = this.extraLength + totalLength;
						// Header layout: bytes 0 to 3 hold the column count and bytes 4 to 7 the
						// row count, both in BitConverter byte order. The column count comes from
						// the first row only. For example, 2 rows of 3 elements write 3 and then
						// 2, followed by the six element buffers.
						Array.Copy(BitConverter.GetBytes(rows[0].Length), 0, chunk, 0, 4);
						Array.Copy(BitConverter.GetBytes(rows.Length), 0, chunk, 4, 4);
						int offset = 8;

						// Element buffers are packed back to back starting at offset 8. Because
						// totalLength was summed from the same buffers, the last copy ends exactly
						// at the end of the chunk.
						for (int index = 0; index < arrayList.Count; index++)
						{
							byte[] buffer = (byte[])arrayList[index];
							Array.Copy(buffer, 0, chunk, offset, buffer.Length);
							offset += buffer.Length;
						}
					}

					// A payload that is neither null nor a jagged node array sets no bytes on the
					// node here, yet still returns eww.
					return BuiltInFunctionInfo.eww;

				case FormulaNodeKinds.TokenKind.Operand:
					// The operand keyword table has 12 entries. It is built on first use and kept
					// in the static LookupCache field, so later calls reuse it.
					if (LookupCache.hdGKMHkDHy == null)
					{
						Dictionary<string, int> dictionary4 = new Dictionary<string, int>(12);
						dictionary4.Add("", 0);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393208), 1);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393216), 2);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393232), 3);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393250), 4);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393268), 5);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393282), 6);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393298), 7);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393312), 8);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393324), 9);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393338), 10);
						dictionary4.Add(FeatureFlags.IUuZohKNx(393350), 11);
						LookupCache.hdGKMHkDHy = dictionary4;
					}

					int num;

					// The text is upper-cased before the lookup, so a key only matches when it is
					// stored in upper-case form. Text that is not found falls through to
					// EncodeOperand.
					if (LookupCache.hdGKMHkDHy.TryGetValue(FormulaString.ToUpper(), out num))
					{
						// Cases 0 to 8 return soP3LMELq, cases 9 and 10 return uhlvpC0ok, and case
						// 11 returns a one-element array holding the caller's own class.
						switch (num)
						{
							// Keys 0 and 1 produce the same three bytes, 23, 0, 0.
							case 0:
							case 1:
								node.SetRawData(new byte[] { 23, 0, 0 });
								return BuiltInFunctionInfo.soP3LMELq;

							// Cases 2 to 8 share lead byte 28 and differ only in the second byte:
							// 0, 7, 15, 23, 29, 36 and 42 in turn.
							case 2:
								node.SetRawData(new byte[] { 28, 0 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 3:
								node.SetRawData(new byte[] { 28, 7 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 4:
								node.SetRawData(new byte[] { 28, 15 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 5:
								node.SetRawData(new byte[] { 28, 23 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 6:
								node.SetRawData(new byte[] { 28, 29 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 7:
								node.SetRawData(new byte[] { 28, 36 });
								return BuiltInFunctionInfo.soP3LMELq;

							case 8:
								node.SetRawData(new byte[] { 28, 42 });
								return BuiltInFunctionInfo.soP3LMELq;

							// Cases 9 and 10 use lead byte 29, with second byte 0 or 1.
							case 9:
								node.SetRawData(new byte[] { 29, 0 });
								return BuiltInFunctionInfo.uhlvpC0ok;

							case 10:
								node.SetRawData(new byte[] { 29, 1 });
								return BuiltInFunctionInfo.uhlvpC0ok;

							case 11:
								// Case 11 is a one-byte token. It passes the caller's class on as
								// the class of its only argument slot.
								node.SetRawData(new byte[1] { 21 });
								return new FormulaTokenClasses.TokenClass[1] { tokenClass };
						}
					}

					// Operand text that is not a listed keyword is encoded by EncodeOperand, and
					// the result is uhlvpC0ok.
					this.EncodeOperand(node, tokenClass);
					return BuiltInFunctionInfo.uhlvpC0ok;
			}

			// Named nodes that are not custom functions, array constants or operands reach this
			// point. The 263-entry function table is built on first use and cached in LookupCache.
			// Each case number in the switch below is the value stored under one name.
			if (LookupCache.SFqKE4GEx7 == null)
			{
				Dictionary<string, int> functions = new Dictionary<string, int>(263);
				functions.Add(FeatureFlags.IUuZohKNx(393358), 0);
				functions.Add(FeatureFlags.IUuZohKNx(393364), 1);
				functions.Add(FeatureFlags.IUuZohKNx(393370), 2);
				functions.Add(FeatureFlags.IUuZohKNx(393376), 3);
				functions.Add(FeatureFlags.IUuZohKNx(393382), 4);
				functions.Add(FeatureFlags.IUuZohKNx(393388), 5);
				functions.Add(FeatureFlags.IUuZohKNx(393394), 6);
				functions.Add(FeatureFlags.IUuZohKNx(393400), 7);
				functions.Add(FeatureFlags.IUuZohKNx(393406), 8);
				functions.Add(FeatureFlags.IUuZohKNx(393412), 9);
				functions.Add(FeatureFlags.IUuZohKNx(393418), 10);
				functions.Add(FeatureFlags.IUuZohKNx(393426), 11);
				functions.Add(FeatureFlags.IUuZohKNx(393432), 12);
				functions.Add(FeatureFlags.IUuZohKNx(393438), 13);
				functions.Add(FeatureFlags.IUuZohKNx(393446), 14);
				functions.Add(FeatureFlags.IUuZohKNx(393454), 15);
				functions.Add(FeatureFlags.IUuZohKNx(393460), 16);
				functions.Add(FeatureFlags.IUuZohKNx(393468), 17);
				functions.Add(FeatureFlags.IUuZohKNx(393478), 18);
				functions.Add(FeatureFlags.IUuZohKNx(393490), 19);
				functions.Add(FeatureFlags.IUuZohKNx(393504), 20);
				functions.Add(FeatureFlags.IUuZohKNx(393522), 21);
				functions.Add(FeatureFlags.IUuZohKNx(393532), 22);
				functions.Add(FeatureFlags.IUuZohKNx(393544), 23);
				functions.Add(FeatureFlags.IUuZohKNx(393558), 24);
				functions.Add(FeatureFlags.IUuZohKNx(393568), 25);
				functions.Add(FeatureFlags.IUuZohKNx(393584), 26);
				functions.Add(FeatureFlags.IUuZohKNx(393596), 27);
				functions.Add(FeatureFlags.IUuZohKNx(393610), 28);
				functions.Add(FeatureFlags.IUuZohKNx(393624), 29);
				functions.Add(FeatureFlags.IUuZohKNx(393640), 30);
				functions.Add(FeatureFlags.IUuZohKNx(393658), 31);
				functions.Add(FeatureFlags.IUuZohKNx(393678), 32);
				functions.Add(FeatureFlags.IUuZohKNx(393698), 33);
				functions.Add(FeatureFlags.IUuZohKNx(393716), 34);
				functions.Add(FeatureFlags.IUuZohKNx(393738), 35);
				functions.Add(FeatureFlags.IUuZohKNx(393750), 36);
				functions.Add(FeatureFlags.IUuZohKNx(393768), 37);
				functions.Add(FeatureFlags.IUuZohKNx(393780), 38);
				functions.Add(FeatureFlags.IUuZohKNx(393798), 39);
				functions.Add(FeatureFlags.IUuZohKNx(393814), 40);
				functions.Add(FeatureFlags.IUuZohKNx(393832), 41);
				functions.Add(FeatureFlags.IUuZohKNx(393848), 42);
				functions.Add(FeatureFlags.IUuZohKNx(393862), 43);
				functions.Add(FeatureFlags.IUuZohKNx(393874), 44);
				functions.Add(FeatureFlags.IUuZohKNx(393890), 45);
				functions.Add(FeatureFlags.IUuZohKNx(393908), 46);
				functions.Add(FeatureFlags.IUuZohKNx(393924), 47);
				functions.Add(FeatureFlags.IUuZohKNx(393950), 48);
				functions.Add(FeatureFlags.IUuZohKNx(393974), 49);
				functions.Add(FeatureFlags.IUuZohKNx(393990), 50);
				functions.Add(FeatureFlags.IUuZohKNx(394000), 51);
				functions.Add(FeatureFlags.IUuZohKNx(394012), 52);
				functions.Add(FeatureFlags.IUuZohKNx(394026), 53);
				functions.Add(FeatureFlags.IUuZohKNx(394042), 54);
				functions.Add(FeatureFlags.IUuZohKNx(394066), 55);
				functions.Add(FeatureFlags.IUuZohKNx(394084), 56);
				functions.Add(FeatureFlags.IUuZohKNx(394098), 57);
				functions.Add(FeatureFlags.IUuZohKNx(394120), 58);
				functions.Add(FeatureFlags.IUuZohKNx(394132), 59);
				functions.Add(FeatureFlags.IUuZohKNx(394150), 60);
				functions.Add(FeatureFlags.IUuZohKNx(394174), 61);
				functions.Add(FeatureFlags.IUuZohKNx(394196), 62);
				functions.Add(FeatureFlags.IUuZohKNx(394216), 63);
				functions.Add(FeatureFlags.IUuZohKNx(394234), 64);
				functions.Add(FeatureFlags.IUuZohKNx(394250), 65);
				functions.Add(FeatureFlags.IUuZohKNx(394268), 66);
				functions.Add(FeatureFlags.IUuZohKNx(394278), 67);
				functions.Add(FeatureFlags.IUuZohKNx(394286), 68);
				functions.Add(FeatureFlags.IUuZohKNx(394296), 69);
				functions.Add(FeatureFlags.IUuZohKNx(394308), 70);
				functions.Add(FeatureFlags.IUuZohKNx(394326), 71);
				functions.Add(FeatureFlags.IUuZohKNx(394340), 72);
				functions.Add(FeatureFlags.IUuZohKNx(394352), 73);
				functions.Add(FeatureFlags.IUuZohKNx(394364), 74);
				functions.Add(FeatureFlags.IUuZohKNx(394380), 75);
				functions.Add(FeatureFlags.IUuZohKNx(394400), 76);
				functions.Add(FeatureFlags.IUuZohKNx(394416), 77);
				functions.Add(FeatureFlags.IUuZohKNx(394434), 78);
				functions.Add(FeatureFlags.IUuZohKNx(394446), 79);
				functions.Add(FeatureFlags.IUuZohKNx(394458), 80);
				functions.Add(FeatureFlags.IUuZohKNx(394472), 81);
				functions.Add(FeatureFlags.IUuZohKNx(394496), 82);
				functions.Add(FeatureFlags.IUuZohKNx(394508), 83);
				functions.Add(FeatureFlags.IUuZohKNx(394522), 84);
				functions.Add(FeatureFlags.IUuZohKNx(394532), 85);
				functions.Add(FeatureFlags.IUuZohKNx(394554), 86);
				functions.Add(FeatureFlags.IUuZohKNx(394566), 87);
				functions.Add(FeatureFlags.IUuZohKNx(394580), 88);
				functions.Add(FeatureFlags.IUuZohKNx(394594), 89);
				functions.Add(FeatureFlags.IUuZohKNx(394606), 90);
				functions.Add(FeatureFlags.IUuZohKNx(394618), 91);
				functions.Add(FeatureFlags.IUuZohKNx(394632), 92);
				functions.Add(FeatureFlags.IUuZohKNx(394646), 93);
				functions.Add(FeatureFlags.IUuZohKNx(394660), 94);
				functions.Add(FeatureFlags.IUuZohKNx(394680), 95);
				functions.Add(FeatureFlags.IUuZohKNx(394702), 96);
				functions.Add(FeatureFlags.IUuZohKNx(394716), 97);
				functions.Add(FeatureFlags.IUuZohKNx(394724), 98);
				functions.Add(FeatureFlags.IUuZohKNx(394746), 99);
				functions.Add(FeatureFlags.IUuZohKNx(394766), 100);
				functions.Add(FeatureFlags.IUuZohKNx(394784), 101);
				functions.Add(FeatureFlags.IUuZohKNx(394802), 102);
				functions.Add(FeatureFlags.IUuZohKNx(394830), 103);
				functions.Add(FeatureFlags.IUuZohKNx(394848), 104);
				functions.Add(FeatureFlags.IUuZohKNx(394866), 105);
				functions.Add(FeatureFlags.IUuZohKNx(394878), 106);
				functions.Add(FeatureFlags.IUuZohKNx(394900), 107);
				functions.Add(FeatureFlags.IUuZohKNx(394926), 108);
				functions.Add(FeatureFlags.IUuZohKNx(394934), 109);
				functions.Add(FeatureFlags.IUuZohKNx(394948), 110);
				functions.Add(FeatureFlags.IUuZohKNx(394968), 111);
				functions.Add(FeatureFlags.IUuZohKNx(394980), 112);
				functions.Add(FeatureFlags.IUuZohKNx(394990), 113);
				functions.Add(FeatureFlags.IUuZohKNx(395012), 114);
				functions.Add(FeatureFlags.IUuZohKNx(395024), 115);
				functions.Add(FeatureFlags.IUuZohKNx(395034), 116);
				functions.Add(FeatureFlags.IUuZohKNx(395052), 117);
				functions.Add(FeatureFlags.IUuZohKNx(395066), 118);
				functions.Add(FeatureFlags.IUuZohKNx(395088), 119);
				functions.Add(FeatureFlags.IUuZohKNx(395106), 120);
				functions.Add(FeatureFlags.IUuZohKNx(395118), 121);
				functions.Add(FeatureFlags.IUuZohKNx(395140), 122);
				functions.Add(FeatureFlags.IUuZohKNx(395160), 123);
				functions.Add(FeatureFlags.IUuZohKNx(395174), 124);
				functions.Add(FeatureFlags.IUuZohKNx(395188), 125);
				functions.Add(FeatureFlags.IUuZohKNx(395204), 126);
				functions.Add(FeatureFlags.IUuZohKNx(395216), 127);
				functions.Add(FeatureFlags.IUuZohKNx(395230), 128);
				functions.Add(FeatureFlags.IUuZohKNx(395242), 129);
				functions.Add(FeatureFlags.IUuZohKNx(395256), 130);
				functions.Add(FeatureFlags.IUuZohKNx(395266), 131);
				functions.Add(FeatureFlags.IUuZohKNx(395278), 132);
				functions.Add(FeatureFlags.IUuZohKNx(395294), 133);
				functions.Add(FeatureFlags.IUuZohKNx(395302), 134);
				functions.Add(FeatureFlags.IUuZohKNx(395312), 135);
				functions.Add(FeatureFlags.IUuZohKNx(395326), 136);
				functions.Add(FeatureFlags.IUuZohKNx(395352), 137);
				functions.Add(FeatureFlags.IUuZohKNx(395368), 138);
				functions.Add(FeatureFlags.IUuZohKNx(395384), 139);
				functions.Add(FeatureFlags.IUuZohKNx(395412), 140);
				functions.Add(FeatureFlags.IUuZohKNx(395428), 141);
				functions.Add(FeatureFlags.IUuZohKNx(395442), 142);
				functions.Add(FeatureFlags.IUuZohKNx(395456), 143);
				functions.Add(FeatureFlags.IUuZohKNx(395466), 144);
				functions.Add(FeatureFlags.IUuZohKNx(395478), 145);
				functions.Add(FeatureFlags.IUuZohKNx(395494), 146);
				functions.Add(FeatureFlags.IUuZohKNx(395512), 147);
				functions.Add(FeatureFlags.IUuZohKNx(395532), 148);
				functions.Add(FeatureFlags.IUuZohKNx(395542), 149);
				functions.Add(FeatureFlags.IUuZohKNx(395554), 150);
				functions.Add(FeatureFlags.IUuZohKNx(395564), 151);
				functions.Add(FeatureFlags.IUuZohKNx(395576), 152);
				functions.Add(FeatureFlags.IUuZohKNx(395592), 153);
				functions.Add(FeatureFlags.IUuZohKNx(395604), 154);
				functions.Add(FeatureFlags.IUuZohKNx(395618), 155);
				functions.Add(FeatureFlags.IUuZohKNx(395628), 156);
				functions.Add(FeatureFlags.IUuZohKNx(395640), 157);
				functions.Add(FeatureFlags.IUuZohKNx(395654), 158);
				functions.Add(FeatureFlags.IUuZohKNx(395660), 159);
				functions.Add(FeatureFlags.IUuZohKNx(395668), 160);
				functions.Add(FeatureFlags.IUuZohKNx(395688), 161);
				functions.Add(FeatureFlags.IUuZohKNx(395710), 162);
				functions.Add(FeatureFlags.IUuZohKNx(395728), 163);
				functions.Add(FeatureFlags.IUuZohKNx(395748), 164);
				functions.Add(FeatureFlags.IUuZohKNx(395758), 165);
				functions.Add(FeatureFlags.IUuZohKNx(395768), 166);
				functions.Add(FeatureFlags.IUuZohKNx(395796), 167);
				functions.Add(FeatureFlags.IUuZohKNx(395808), 168);
				functions.Add(FeatureFlags.IUuZohKNx(395818), 169);
				functions.Add(FeatureFlags.IUuZohKNx(395828), 170);
				functions.Add(FeatureFlags.IUuZohKNx(395844), 171);
				functions.Add(FeatureFlags.IUuZohKNx(395852), 172);
				functions.Add(FeatureFlags.IUuZohKNx(395870), 173);
				functions.Add(FeatureFlags.IUuZohKNx(395894), 174);
				functions.Add(FeatureFlags.IUuZohKNx(395920), 175);
				functions.Add(FeatureFlags.IUuZohKNx(395936), 176);
				functions.Add(FeatureFlags.IUuZohKNx(395956), 177);
				functions.Add(FeatureFlags.IUuZohKNx(395964), 178);
				functions.Add(FeatureFlags.IUuZohKNx(395974), 179);
				functions.Add(FeatureFlags.IUuZohKNx(395992), 180);
				functions.Add(FeatureFlags.IUuZohKNx(396006), 181);
				functions.Add(FeatureFlags.IUuZohKNx(396018), 182);
				functions.Add(FeatureFlags.IUuZohKNx(396030), 183);
				functions.Add(FeatureFlags.IUuZohKNx(396048), 184);
				functions.Add(FeatureFlags.IUuZohKNx(396064), 185);
				functions.Add(FeatureFlags.IUuZohKNx(396072), 186);
				functions.Add(FeatureFlags.IUuZohKNx(396092), 187);
				functions.Add(FeatureFlags.IUuZohKNx(396110), 188);
				functions.Add(FeatureFlags.IUuZohKNx(396122), 189);
				functions.Add(FeatureFlags.IUuZohKNx(396134), 190);
				functions.Add(FeatureFlags.IUuZohKNx(396146), 191);
				functions.Add(FeatureFlags.IUuZohKNx(396164), 192);
				functions.Add(FeatureFlags.IUuZohKNx(396184), 193);
				functions.Add(FeatureFlags.IUuZohKNx(396196), 194);
				functions.Add(FeatureFlags.IUuZohKNx(396210), 195);
				functions.Add(FeatureFlags.IUuZohKNx(396226), 196);
				functions.Add(FeatureFlags.IUuZohKNx(396240), 197);
				functions.Add(FeatureFlags.IUuZohKNx(396254), 198);
				functions.Add(FeatureFlags.IUuZohKNx(396276), 199);
				functions.Add(FeatureFlags.IUuZohKNx(396294), 200);
				functions.Add(FeatureFlags.IUuZohKNx(396304), 201);
				functions.Add(FeatureFlags.IUuZohKNx(396316), 202);
				functions.Add(FeatureFlags.IUuZohKNx(396326), 203);
				functions.Add(FeatureFlags.IUuZohKNx(396342), 204);
				functions.Add(FeatureFlags.IUuZohKNx(396360), 205);
				functions.Add(FeatureFlags.IUuZohKNx(396376), 206);
				functions.Add(FeatureFlags.IUuZohKNx(396388), 207);
				functions.Add(FeatureFlags.IUuZohKNx(396398), 208);
				functions.Add(FeatureFlags.IUuZohKNx(396410), 209);
				functions.Add(FeatureFlags.IUuZohKNx(396422), 210);
				functions.Add(FeatureFlags.IUuZohKNx(396432), 211);
				functions.Add(FeatureFlags.IUuZohKNx(396446), 212);
				functions.Add(FeatureFlags.IUuZohKNx(396458), 213);
				functions.Add(FeatureFlags.IUuZohKNx(396484), 214);
				functions.Add(FeatureFlags.IUuZohKNx(396498), 215);
				functions.Add(FeatureFlags.IUuZohKNx(396516), 216);
				functions.Add(FeatureFlags.IUuZohKNx(396546), 217);
				functions.Add(FeatureFlags.IUuZohKNx(396562), 218);
				functions.Add(FeatureFlags.IUuZohKNx(396578), 219);
				functions.Add(FeatureFlags.IUuZohKNx(396596), 220);
				functions.Add(FeatureFlags.IUuZohKNx(396626), 221);
				functions.Add(FeatureFlags.IUuZohKNx(396644), 222);
				functions.Add(FeatureFlags.IUuZohKNx(396658), 223);
				functions.Add(FeatureFlags.IUuZohKNx(396682), 224);
				functions.Add(FeatureFlags.IUuZohKNx(396702), 225);
				functions.Add(FeatureFlags.IUuZohKNx(396712), 226);
				functions.Add(FeatureFlags.IUuZohKNx(396736), 227);
				functions.Add(FeatureFlags.IUuZohKNx(396750), 228);
				functions.Add(FeatureFlags.IUuZohKNx(396764), 229);
				functions.Add(FeatureFlags.IUuZohKNx(396784), 230);
				functions.Add(FeatureFlags.IUuZohKNx(396804), 231);
				functions.Add(FeatureFlags.IUuZohKNx(396822), 232);
				functions.Add(FeatureFlags.IUuZohKNx(396832), 233);
				functions.Add(FeatureFlags.IUuZohKNx(396838), 234);
				functions.Add(FeatureFlags.IUuZohKNx(396848), 235);
				functions.Add(FeatureFlags.IUuZohKNx(396860), 236);
				functions.Add(FeatureFlags.IUuZohKNx(396874), 237);
				functions.Add(FeatureFlags.IUuZohKNx(396886), 238);
				functions.Add(FeatureFlags.IUuZohKNx(396898), 239);
				functions.Add(FeatureFlags.IUuZohKNx(396920), 240);
				functions.Add(FeatureFlags.IUuZohKNx(396932), 241);
				functions.Add(FeatureFlags.IUuZohKNx(396946), 242);
				functions.Add(FeatureFlags.IUuZohKNx(396968), 243);
				functions.Add(FeatureFlags.IUuZohKNx(396982), 244);
				functions.Add(FeatureFlags.IUuZohKNx(396994), 245);
				functions.Add(FeatureFlags.IUuZohKNx(397014), 246);
				functions.Add(FeatureFlags.IUuZohKNx(397026), 247);
				functions.Add(FeatureFlags.IUuZohKNx(397040), 248);
				functions.Add(FeatureFlags.IUuZohKNx(397054), 249);
				functions.Add(FeatureFlags.IUuZohKNx(397066), 250);
				functions.Add(FeatureFlags.IUuZohKNx(397080), 251);
				functions.Add(FeatureFlags.IUuZohKNx(397094), 252);
				functions.Add(FeatureFlags.IUuZohKNx(397104), 253);
				functions.Add(FeatureFlags.IUuZohKNx(397116), 254);
				functions.Add(FeatureFlags.IUuZohKNx(397128), 255);
				functions.Add(FeatureFlags.IUuZohKNx(397142), 256);
				functions.Add(FeatureFlags.IUuZohKNx(397152), 257);
				functions.Add(FeatureFlags.IUuZohKNx(397170), 258);
				functions.Add(FeatureFlags.IUuZohKNx(397188), 259);
				functions.Add(FeatureFlags.IUuZohKNx(397206), 260);
				functions.Add(FeatureFlags.IUuZohKNx(397226), 261);
				functions.Add(FeatureFlags.IUuZohKNx(397238), 262);
				LookupCache.SFqKE4GEx7 = functions;
			}

			int functionIndex;

			// Unlike the operand table, this lookup uses the text exactly as given. The dictionary
			// uses the default comparer, which is case-sensitive.
			if (LookupCache.SFqKE4GEx7.TryGetValue(FormulaString, out functionIndex))
			{
				switch (functionIndex)
				{
					case 0:
						// RequireArgumentCount throws before any bytes are written, so a node with
						// the wrong count keeps whatever raw data it had. Here exactly two
						// arguments are required.
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.BIjIZYHjf);
						return BuiltInFunctionInfo.uhlvpC0ok;
					case 1:
						this.RequireArgumentCount(node, 1, 2);
						// One or two arguments are allowed, and the fixed byte set is chosen by
						// the count. The earlier check guarantees that one of the two branches
						// runs.
						if (node.method_7().Count == 1) node.SetRawData(ParseErrors.yiPNpruUd);
						if (node.method_7().Count == 2) node.SetRawData(ParseErrors.RplDdZxkL);
						return BuiltInFunctionInfo.soP3LMELq;
					case 2:
						this.RequireArgumentCount(node, 1, 2);
						if (node.method_7().Count == 1) node.SetRawData(ParseErrors.cnsZcMBPg);
						if (node.method_7().Count == 2) node.SetRawData(ParseErrors.TqnLV8mgd);
						return BuiltInFunctionInfo.soP3LMELq;
					case 3:
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.s1fPpbdWP);
						return BuiltInFunctionInfo.soP3LMELq;
					case 4:
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.ecc);
						return BuiltInFunctionInfo.soP3LMELq;
					case 5:
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.kiiAC0Sph);
						return BuiltInFunctionInfo.soP3LMELq;
					case 6:
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.ouvpceFSG);
						return BuiltInFunctionInfo.soP3LMELq;
					case 7:
						// Cases 7 and 9 to 16 write fixed bytes without checking the argument
						// count at all.
						node.SetRawData(ParseErrors.ecd);
						return BuiltInFunctionInfo.uhlvpC0ok;
					case 8:
						this.RequireArgumentCount(node, 2, 2);
						node.SetRawData(ParseErrors.yRW7yXp8E);
						return BuiltInFunctionInfo.uhlvpC0ok;
					case 9:
						node.SetRawData(ParseErrors.jKcuwmi8H);
						return BuiltInFunctionInfo.soP3LMELq;
					case 10:
						node.SetRawData(ParseErrors.sWWc4RHLu);
						// Case 10 hands the caller's class on unchanged instead of returning a
						// shared array.
						return new FormulaTokenClasses.TokenClass[] { tokenClass };
					case 11:
						node.SetRawData(ParseErrors.jZlBgfoLE);
						return BuiltInFunctionInfo.soP3LMELq;
					case 12:
						node.SetRawData(ParseErrors.fnSycucEF);
						return BuiltInFunctionInfo.soP3LMELq;
					case 13:
						node.SetRawData(ParseErrors.LhGR9RDWT);
						return BuiltInFunctionInfo.soP3LMELq;
					case 14:
						node.SetRawData(ParseErrors.j6MTLMWvB);
						return BuiltInFunctionInfo.soP3LMELq;
					case 15:
						node.SetRawData(ParseErrors.nHuMPmw9M);
						return BuiltInFunctionInfo.soP3LMELq;
					case 16:
						node.SetRawData(ParseErrors.nNBtVlBlx);
						return BuiltInFunctionInfo.soP3LMELq;
					case 17:
						this.RequireArgumentCount(node, 1, 1);
						// Most fixed-count names go to EncodeNameToken and most variable-count
						// names to EncodeFunctionCall, each with its own number. A few cases break
						// this pattern, such as cases 20, 25 and 133.
						return this.EncodeNameToken(node, 24, tokenClass, context);
					case 18:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 99, tokenClass, context);
					case 19:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 233, tokenClass, context);
					case 20:
						// Case 20 checks no argument count before encoding the call.
						return this.EncodeFunctionCall(node, 219, tokenClass, context);
					case 21:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 214, tokenClass, context);
					case 22:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 98, tokenClass, context);
					case 23:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 232, tokenClass, context);
					case 24:
						// An upper bound of int.MaxValue means only the minimum is enforced. With
						// min 1, one argument or more passes, and a missing list still throws.
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 36, tokenClass, context);
					case 25:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeFunctionCall(node, 18, tokenClass, context);
					case 26:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 18, tokenClass, context);
					case 27:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 97, tokenClass, context);
					case 28:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 234, tokenClass, context);
					case 29:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 269, tokenClass, context);
					case 30:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 5, tokenClass, context);
					case 31:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 361, tokenClass, context);
					case 32:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 270, tokenClass, context);
					case 33:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 272, tokenClass, context);
					case 34:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 273, tokenClass, context);
					case 35:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 125, tokenClass, context);
					case 36:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 288, tokenClass, context);
					case 37:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 111, tokenClass, context);
					case 38:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 274, tokenClass, context);
					case 39:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 275, tokenClass, context);
					case 40:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 306, tokenClass, context);
					case 41:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 100, tokenClass, context);
					case 42:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 162, tokenClass, context);
					case 43:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 121, tokenClass, context);
					case 44:
						// LimitArgumentCount lets a node with no argument list through. Here a
						// list, when present, may hold zero or one argument.
						this.LimitArgumentCount(node, 0, 1);
						return this.EncodeFunctionCall(node, 9, tokenClass, context);
					case 45:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 77, tokenClass, context);
					case 46:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 276, tokenClass, context);
					case 47:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 336, tokenClass, context);
					case 48:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 277, tokenClass, context);
					case 49:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 307, tokenClass, context);
					case 50:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 16, tokenClass, context);
					case 51:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 230, tokenClass, context);
					case 52:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 0, tokenClass, context);
					case 53:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 169, tokenClass, context);
					case 54:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 347, tokenClass, context);
					case 55:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 346, tokenClass, context);
					case 56:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 308, tokenClass, context);
					case 57:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 278, tokenClass, context);
					case 58:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 65, tokenClass, context);
					case 59:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 351, tokenClass, context);
					case 60:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 352, tokenClass, context);
					case 61:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 140, tokenClass, context);
					case 62:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 42, tokenClass, context);
					case 63:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 220, tokenClass, context);
					case 64:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 40, tokenClass, context);
					case 65:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 199, tokenClass, context);
					case 66:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 67, tokenClass, context);
					case 67:
						this.RequireArgumentCount(node, 4, 5);
						return this.EncodeFunctionCall(node, 247, tokenClass, context);
					case 68:
						this.RequireArgumentCount(node, 4, 5);
						return this.EncodeFunctionCall(node, 144, tokenClass, context);
					case 69:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 235, tokenClass, context);
					case 70:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 343, tokenClass, context);
					case 71:
						// With min 0 and max int.MaxValue, the only failure is a node with no
						// argument list.
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 318, tokenClass, context);
					case 72:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 44, tokenClass, context);
					case 73:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 43, tokenClass, context);
					case 74:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 204, tokenClass, context);
					case 75:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 189, tokenClass, context);
					case 76:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 45, tokenClass, context);
					case 77:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 195, tokenClass, context);
					case 78:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 41, tokenClass, context);
					case 79:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 47, tokenClass, context);
					case 80:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 196, tokenClass, context);
					case 81:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 261, tokenClass, context);
					case 82:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 279, tokenClass, context);
					case 83:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 117, tokenClass, context);
					case 84:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 21, tokenClass, context);
					case 85:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 280, tokenClass, context);
					case 86:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 184, tokenClass, context);
					case 87:
						this.LimitArgumentCount(node, 0, 0);
						// LimitArgumentCount(node, 0, 0) accepts either no list or an empty list.
						// Any argument at all throws.
						return this.EncodeNameToken(node, 35, tokenClass, context);
					case 88:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 281, tokenClass, context);
					case 89:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 282, tokenClass, context);
					case 90:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 124, tokenClass, context);
					case 91:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 205, tokenClass, context);
					case 92:
						this.RequireArgumentCount(node, 1, 3);
						return this.EncodeFunctionCall(node, 14, tokenClass, context);
					case 93:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 285, tokenClass, context);
					case 94:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 309, tokenClass, context);
					case 95:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 252, tokenClass, context);
					case 96:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 310, tokenClass, context);
					case 97:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 57, tokenClass, context);
					case 98:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 286, tokenClass, context);
					case 99:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 287, tokenClass, context);
					case 100:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 271, tokenClass, context);
					case 101:
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 319, tokenClass, context);
					case 102:
						this.RequireArgumentCount(node, 2, int.MaxValue);
						return this.EncodeFunctionCall(node, 358, tokenClass, context);
					case 103:
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 320, tokenClass, context);
					case 104:
						this.RequireArgumentCount(node, 3, 4);
						return this.EncodeFunctionCall(node, 101, tokenClass, context);
					case 105:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 71, tokenClass, context);
					case 106:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 359, tokenClass, context);
					case 107:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 289, tokenClass, context);
					case 108:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 1, tokenClass, context);
					case 109:
						this.RequireArgumentCount(node, 2, 4);
						return this.EncodeFunctionCall(node, 29, tokenClass, context);
					case 110:
						this.RequireArgumentCount(node, 1, 2);
						// The flag is raised only after EncodeFunctionCall returns, so it stays
						// unset when the encoding throws. It remains set for later calls on this
						// serializer.
						FormulaTokenClasses.TokenClass[] prefixedTokens = this.EncodeFunctionCall(node, 148, tokenClass, context);
						this.pendingPrefix = true;
						return prefixedTokens;
					case 111:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeFunctionCall(node, 244, tokenClass, context);
					case 112:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 25, tokenClass, context);
					case 113:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 311, tokenClass, context);
					case 114:
						this.RequireArgumentCount(node, 4, 6);
						return this.EncodeFunctionCall(node, 167, tokenClass, context);
					case 115:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 62, tokenClass, context);
					case 116:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 129, tokenClass, context);
					case 117:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 126, tokenClass, context);
					case 118:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 198, tokenClass, context);
					case 119:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 3, tokenClass, context);
					case 120:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 2, tokenClass, context);
					case 121:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 190, tokenClass, context);
					case 122:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 128, tokenClass, context);
					case 123:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 350, tokenClass, context);
					case 124:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 105, tokenClass, context);
					case 125:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 127, tokenClass, context);
					case 126:
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 322, tokenClass, context);
					case 127:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 325, tokenClass, context);
					case 128:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 115, tokenClass, context);
					case 129:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 208, tokenClass, context);
					case 130:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 32, tokenClass, context);
					case 131:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 211, tokenClass, context);
					case 132:
						this.RequireArgumentCount(node, 1, 4);
						return this.EncodeFunctionCall(node, 49, tokenClass, context);
					case 133:
						// Cases 133, 158 and 159 encode a name token without any argument-count
						// check.
						return this.EncodeNameToken(node, 22, tokenClass, context);
					case 134:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 109, tokenClass, context);
					case 135:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 23, tokenClass, context);
					case 136:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 290, tokenClass, context);
					case 137:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 291, tokenClass, context);
					case 138:
						this.RequireArgumentCount(node, 1, 4);
						return this.EncodeFunctionCall(node, 51, tokenClass, context);
					case 139:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 292, tokenClass, context);
					case 140:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 28, tokenClass, context);
					case 141:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 112, tokenClass, context);
					case 142:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 64, tokenClass, context);
					case 143:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 7, tokenClass, context);
					case 144:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 362, tokenClass, context);
					case 145:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 227, tokenClass, context);
					case 146:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeFunctionCall(node, 163, tokenClass, context);
					case 147:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeFunctionCall(node, 164, tokenClass, context);
					case 148:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 31, tokenClass, context);
					case 149:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 210, tokenClass, context);
					case 150:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 6, tokenClass, context);
					case 151:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 363, tokenClass, context);
					case 152:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 72, tokenClass, context);
					case 153:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 61, tokenClass, context);
					case 154:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 165, tokenClass, context);
					case 155:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 39, tokenClass, context);
					case 156:
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 330, tokenClass, context);
					case 157:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 68, tokenClass, context);
					case 158:
						return this.EncodeNameToken(node, 131, tokenClass, context);
					case 159:
						return this.EncodeNameToken(node, 10, tokenClass, context);
					case 160:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 293, tokenClass, context);
					case 161:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 294, tokenClass, context);
					case 162:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 295, tokenClass, context);
					case 163:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 296, tokenClass, context);
					case 164:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 38, tokenClass, context);
					case 165:
						this.LimitArgumentCount(node, 0, 0);
						return this.EncodeNameToken(node, 74, tokenClass, context);
					case 166:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 353, tokenClass, context);
					case 167:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 58, tokenClass, context);
					case 168:
						this.RequireArgumentCount(node, 2, int.MaxValue);
						return this.EncodeFunctionCall(node, 11, tokenClass, context);
					case 169:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 298, tokenClass, context);
					case 170:
						this.RequireArgumentCount(node, 3, 5);
						// Same ordering as case 110: pendingPrefix is set only once the call has
						// been encoded.
						FormulaTokenClasses.TokenClass[] markedTokens = this.EncodeFunctionCall(node, 78, tokenClass, context);
						this.pendingPrefix = true;
						return markedTokens;
					case 171:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 37, tokenClass, context);
					case 172:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 312, tokenClass, context);
					case 173:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 328, tokenClass, context);
					case 174:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 329, tokenClass, context);
					case 175:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 299, tokenClass, context);
					case 176:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 360, tokenClass, context);
					case 177:
						this.LimitArgumentCount(node, 0, 0);
						return this.EncodeNameToken(node, 19, tokenClass, context);
					case 178:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 59, tokenClass, context);
					case 179:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 300, tokenClass, context);
					case 180:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 337, tokenClass, context);
					case 181:
						this.RequireArgumentCount(node, 4, 6);
						return this.EncodeFunctionCall(node, 168, tokenClass, context);
					case 182:
						this.RequireArgumentCount(node, 3, 4);
						return this.EncodeFunctionCall(node, 317, tokenClass, context);
					case 183:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 183, tokenClass, context);
					case 184:
						this.LimitArgumentCount(node, 1, 1);
						// Case 184 uses LimitArgumentCount, so a missing list passes, but a list
						// must hold exactly one argument.
						return this.EncodeNameToken(node, 114, tokenClass, context);
					case 185:
						this.RequireArgumentCount(node, 3, 5);
						return this.EncodeFunctionCall(node, 56, tokenClass, context);
					case 186:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 327, tokenClass, context);
					case 187:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 342, tokenClass, context);
					case 188:
						this.LimitArgumentCount(node, 0, 0);
						return this.EncodeNameToken(node, 63, tokenClass, context);
					case 189:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 216, tokenClass, context);
					case 190:
						this.RequireArgumentCount(node, 3, 6);
						return this.EncodeFunctionCall(node, 60, tokenClass, context);
					case 191:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 119, tokenClass, context);
					case 192:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 207, tokenClass, context);
					case 193:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 30, tokenClass, context);
					case 194:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 116, tokenClass, context);
					case 195:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 209, tokenClass, context);
					case 196:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 354, tokenClass, context);
					case 197:
						// The first check only rejects a node with no argument list. A single
						// argument is then padded with a default operand, and the second check
						// demands exactly two. Trace: one argument becomes two and passes; zero or
						// three arguments stay as they are and throw.
						this.RequireArgumentCount(node, 0, int.MaxValue);
						if (node.method_7().Count == 1)
						{
							AddDefaultArgument(node, FeatureFlags.IUuZohKNx(397252));
						}
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 27, tokenClass, context);
					case 198:
						// Same padding pattern as case 197, with a different default text.
						this.RequireArgumentCount(node, 0, int.MaxValue);
						if (node.method_7().Count == 1)
						{
							AddDefaultArgument(node, FeatureFlags.IUuZohKNx(397258));
						}
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 213, tokenClass, context);
					case 199:
						// Same padding pattern as case 197, with a third default text.
						this.RequireArgumentCount(node, 0, int.MaxValue);
						if (node.method_7().Count == 1)
						{
							AddDefaultArgument(node, FeatureFlags.IUuZohKNx(397264));
						}
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 212, tokenClass, context);
					case 200:
						this.LimitArgumentCount(node, 0, 1);
						return this.EncodeFunctionCall(node, 8, tokenClass, context);
					case 201:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 76, tokenClass, context);
					case 202:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 313, tokenClass, context);
					case 203:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 82, tokenClass, context);
					case 204:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 206, tokenClass, context);
					case 205:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 73, tokenClass, context);
					case 206:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 26, tokenClass, context);
					case 207:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 15, tokenClass, context);
					case 208:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 229, tokenClass, context);
					case 209:
						this.RequireArgumentCount(node, 0, int.MaxValue);
						return this.EncodeFunctionCall(node, 323, tokenClass, context);
					case 210:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 142, tokenClass, context);
					case 211:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 326, tokenClass, context);
					case 212:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 20, tokenClass, context);
					case 213:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 297, tokenClass, context);
					case 214:
					case 215:
					case 216:
						// Cases 214 to 216 are three names that share one encoding.
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 12, tokenClass, context);
					case 217:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 366, tokenClass, context);
					case 218:
					case 219:
					case 220:
						// Cases 218 to 220 likewise share one encoding.
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 193, tokenClass, context);
					case 221:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 364, tokenClass, context);
					case 222:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 314, tokenClass, context);
					case 223:
						this.RequireArgumentCount(node, 3, 4);
						return this.EncodeFunctionCall(node, 120, tokenClass, context);
					case 224:
						this.RequireArgumentCount(node, 2, int.MaxValue);
						return this.EncodeFunctionCall(node, 344, tokenClass, context);
					case 225:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						// Case 225 is encoded by EncodeArrayHeader rather than as a name or call
						// token, and the context is not passed to it.
						return this.EncodeArrayHeader(node, tokenClass);
					case 226:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 228, tokenClass, context);
					case 227:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 345, tokenClass, context);
					case 228:
						// Up to 30 arguments are allowed, and a node with no list passes.
						this.LimitArgumentCount(node, 0, 30);
						return this.EncodeFunctionCall(node, 321, tokenClass, context);
					case 229:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 304, tokenClass, context);
					case 230:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 305, tokenClass, context);
					case 231:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 303, tokenClass, context);
					case 232:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 143, tokenClass, context);
					case 233:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 130, tokenClass, context);
					case 234:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 17, tokenClass, context);
					case 235:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 231, tokenClass, context);
					case 236:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 301, tokenClass, context);
					case 237:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 48, tokenClass, context);
					case 238:
						this.RequireArgumentCount(node, 3, 3);
						return this.EncodeNameToken(node, 66, tokenClass, context);
					case 239:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 141, tokenClass, context);
					case 240:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 332, tokenClass, context);
					case 241:
						this.LimitArgumentCount(node, 0, 0);
						return this.EncodeNameToken(node, 221, tokenClass, context);
					case 242:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 83, tokenClass, context);
					case 243:
						this.RequireArgumentCount(node, 1, 4);
						return this.EncodeFunctionCall(node, 50, tokenClass, context);
					case 244:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 118, tokenClass, context);
					case 245:
						this.RequireArgumentCount(node, 2, 2);
						return this.EncodeNameToken(node, 331, tokenClass, context);
					case 246:
						this.LimitArgumentCount(node, 0, 0);
						return this.EncodeNameToken(node, 34, tokenClass, context);
					case 247:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 197, tokenClass, context);
					case 248:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeNameToken(node, 316, tokenClass, context);
					case 249:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 86, tokenClass, context);
					case 250:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 113, tokenClass, context);
					case 251:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 33, tokenClass, context);
					case 252:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 46, tokenClass, context);
					case 253:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 367, tokenClass, context);
					case 254:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 194, tokenClass, context);
					case 255:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 365, tokenClass, context);
					case 256:
						this.RequireArgumentCount(node, 1, int.MaxValue);
						return this.EncodeFunctionCall(node, 222, tokenClass, context);
					case 257:
						this.RequireArgumentCount(node, 3, 4);
						return this.EncodeFunctionCall(node, 102, tokenClass, context);
					case 258:
						this.RequireArgumentCount(node, 1, 2);
						return this.EncodeFunctionCall(node, 70, tokenClass, context);
					case 259:
						this.RequireArgumentCount(node, 4, 4);
						return this.EncodeFunctionCall(node, 302, tokenClass, context);
					case 260:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 215, tokenClass, context);
					case 261:
						this.RequireArgumentCount(node, 1, 1);
						return this.EncodeNameToken(node, 69, tokenClass, context);
					case 262:
						this.RequireArgumentCount(node, 2, 3);
						return this.EncodeFunctionCall(node, 324, tokenClass, context);
				}
			}

			// Names the table lacks come here. Function nodes go to EncodeOtherFunctionCall, and
			// any other kind is written by EncodeOperand and returns soP3LMELq.
			if (node.GetState() == FormulaNodeKinds.TokenKind.Function || node.GetState() == FormulaNodeKinds.TokenKind.CustomFunction)
			{
				return this.EncodeOtherFunctionCall(node, tokenClass, context);
			}

			this.EncodeOperand(node, tokenClass);
			return BuiltInFunctionInfo.soP3LMELq;
		}

		/// <summary>
		/// The bounds are inclusive. A node with no argument list always throws, even when min is
		/// 0.
		/// </summary>
		private void RequireArgumentCount(FormulaTokens3.FormulaNode node, int min, int max)
		{
			if (node.method_7() == null || node.method_7().Count < min || node.method_7().Count > max)
			{
				throw new CellsException(ExceptionType.Formula, CachedText);
			}
		}

		/// <summary>
		/// Same bounds as RequireArgumentCount, except that a node with no argument list passes.
		/// Only a list that is present has its count checked.
		/// </summary>
		private void LimitArgumentCount(FormulaTokens3.FormulaNode node, int min, int max)
		{
			if (node.method_7() != null && (node.method_7().Count < min || node.method_7().Count > max))
			{
				throw new CellsException(ExceptionType.Formula, CachedText);
			}
		}

		/// <summary>
		/// Builds an Operand node holding the given text and attaches it to node through AddChild.
		/// The callers rely on this raising the argument count from one to two.
		/// </summary>
		private static void AddDefaultArgument(FormulaTokens3.FormulaNode node, string text)
		{
			FormulaTokens3.FormulaNode argument = new FormulaTokens3.FormulaNode();
			argument.SetText(text);
			argument.SetState(FormulaNodeKinds.TokenKind.Operand);
			node.AddChild(argument);
		}

		/// <summary>
		/// True when the text is not quoted and holds '|', the form of a reference into an
		/// external application.
		/// </summary>
		private static bool IsExternalApplicationReference(string text)
		{
			// Empty text gives false. A leading quote also gives false even when a '|' follows
			// later, so "'a|b'" is not matched while "a|b" is.
			return text.Length > 0 && text[0] != '\'' && text.IndexOf('|') != -1;
		}

		/// <summary>
		/// True when the text is a structured reference, held in brackets.
		/// </summary>
		private static bool IsStructuredReference(string text)
		{
			// A single "[" gives false, because its first and last characters are the same
			// bracket. "[]" gives true.
			return text.Length > 0 && text[0] == '[' && text[text.Length - 1] == ']';
		}

		/// <summary>
		/// Scans from the end: a '!' before any ':' means the text is one reference with a sheet
		/// part; a ':' first means a chain of references. Text with neither counts as one.
		/// </summary>
		private static bool IsSingleReference(string text)
		{
			// Traces: "Sheet1!A1" meets '!' first and gives true; "A1:B2" meets ':' and gives
			// false; "Sheet1!A1:B2" also meets ':' first and gives false; "A1" gives true.
			for (int i = text.Length - 1; i >= 0; i--)
			{
				if (text[i] == ':')
				{
					return false;
				}
				if (text[i] == '!')
				{
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Parses one end of a reference in A1 style: a cell ("D1", "$D$1") gives true; a lone
		/// row ("5") or column ("D") sets wholeRows or wholeColumns and gives allowPart. The row
		/// and column come back 0-based; a '$' before the row sets rowAbsolute and one before the
		/// column sets columnAbsolute.
		/// </summary>
		internal static bool ParseReferenceEnd(string text, out int row, out int column, bool allowPart, ref bool rowAbsolute, ref bool columnAbsolute, ref bool wholeRows, ref bool wholeColumns)
		{
			// The out values are zeroed before any early return, so a failed parse leaves row and
			// column at 0. The ref flags are left untouched on failure.
			row = 0;
			column = 0;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			int i = 0;
			// A leading '$' is recorded before it is known what follows. With letters after it, it
			// marks the column. With only digits after it, it is later applied to the row.
			bool columnMark = false;
			if (text[i] == '$')
			{
				columnMark = true;
				i++;
			}
			int letters = 0;
			int columnValue = 0;
			// char.IsLetter admits letters outside A to Z. After upper-casing, those are rejected
			// by the range check.
			while (i < text.Length && char.IsLetter(text[i]))
			{
				char c = char.ToUpperInvariant(text[i]);
				if (c < 'A' || c > 'Z')
				{
					return false;
				}
				// Column letters are read as 1-based base 26. For example, "AB" gives 1 × 26 + 2 =
				// 28, which becomes column 27 once made 0-based.
				columnValue = columnValue * 26 + (c - 'A' + 1);
				letters++;
				i++;
			}
			bool rowMark = false;
			// A '$' between the letters and the digits marks the row as absolute. A second '$'
			// with no letters before it, as in "$$5", fails.
			if (i < text.Length && text[i] == '$')
			{
				if (letters == 0)
				{
					return false;
				}
				rowMark = true;
				i++;
			}
			int digits = 0;
			long rowValue = 0;
			while (i < text.Length && char.IsDigit(text[i]))
			{
				rowValue = rowValue * 10 + (text[i] - '0');
				digits++;
				i++;
				// Reading stops with failure at the 8th digit. This keeps rowValue small, and any
				// 7-digit value above 1048576 is rejected by the range check below.
				if (digits > 7)
				{
					return false;
				}
			}
			// Leftover characters, such as "5$" or "A1B", fail. So does text with neither letters
			// nor digits, such as a lone "$".
			if (i != text.Length || (letters == 0 && digits == 0))
			{
				return false;
			}
			// The column may have at most three letters and at most 16384: "XFD" = 24 × 676 + 6 ×
			// 26 + 4 = 16384 passes, while "XFE" fails. Rows run from 1 to 1048576, so "A0" fails.
			if (letters > 3 || columnValue > 16384 || (digits > 0 && (rowValue < 1 || rowValue > 1048576)))
			{
				return false;
			}
			if (letters == 0)
			{
				// A lone row such as "5" or "$5"; the '$' then stands before the row.
				wholeRows = true;
				rowAbsolute = columnMark;
				row = (int)rowValue - 1;
				// wholeRows and the row are set even when allowPart is false, and the result then
				// reports failure. For example, "$5" gives row 4 with rowAbsolute true.
				return allowPart;
			}
			// A lone column such as "$D" sets wholeColumns and columnAbsolute and gives column 3.
			// Like the lone-row case, it succeeds only when allowPart is true.
			if (digits == 0)
			{
				wholeColumns = true;
				columnAbsolute = columnMark;
				column = columnValue - 1;
				return allowPart;
			}
			// A full cell sets both absolute flags. For example, "$D$1" gives row 0 and column 3,
			// both absolute, and "D1" gives the same position with both flags false.
			rowAbsolute = rowMark;
			columnAbsolute = columnMark;
			row = (int)rowValue - 1;
			column = columnValue - 1;
			return true;
		}

		/// <summary>
		/// Encodes a name that is not found in another workbook's sheets as an external name of
		/// that link, as the reference helper does.
		/// </summary>
		private byte[] EncodeExternalName(Aspose.Cells.WorksheetCollection sheets, int linkIndex, int externIndex, int sheetIndex, string name, FormulaNodeKinds.TokenKind kind, FormulaTokenClasses.TokenClass tokenClass)
		{
			// The arguments are passed on unchanged to
			// CellReferenceHelper.BuildCellReferenceBytes, and its bytes are returned as they are.
			return CellReferenceParsing.CellReferenceHelper.BuildCellReferenceBytes(sheets, linkIndex, externIndex, sheetIndex, name, kind, tokenClass);
		}

		/// <summary>
		/// Encodes a defined name: a field or name of the pivot table or formula being compiled,
		/// or a name of the workbook, written as a 7-byte external form when it is reached
		/// through a link and as a 5-byte local form otherwise. The indexes are stored 1-based.
		/// </summary>
		private byte[] EncodeDefinedName(FormulaTokens3.FormulaNode node, string name, FormulaTokenClasses.TokenClass tokenClass)
		{
			try
			{
				// When method_2 yields a pivot table data object or a calculated item formula, the
				// name is resolved against that owner and not against the workbook's names.
				object owner = this.worksheets.method_2();
				if (owner != null)
				{
					int index = -1;
					if (owner is Pivot.Cache.PivotTableData)
					{
						index = ((Pivot.Cache.PivotTableData)owner).GetFieldIndex(name);
					}
					else if (owner is Formulas.CalculatedItemFormula)
					{
						index = ((Formulas.CalculatedItemFormula)owner).ResolveNameIndex(name);
					}
					if (owner is Pivot.Cache.PivotTableData || owner is Formulas.CalculatedItemFormula)
					{
						// An owner that cannot resolve the name throws a PivotTable-type
						// exception. The catch below rethrows CellsException unchanged, so the
						// type is kept.
						if (index == -1)
						{
							throw new CellsException(ExceptionType.PivotTable, CachedText);
						}
						// The owner form is six bytes: 0x18, 0x1d, then the index in four bytes.
						// Unlike the name tokens below, this index is stored as found, without
						// adding 1.
						byte[] field = new byte[6];
						field[0] = 0x18;
						field[1] = 0x1d;
						Array.Copy(BitConverter.GetBytes(index), 0, field, 2, 4);
						return field;
					}
				}
				// A const_3 node is switched to const_5 before the lookup, so both kinds pass true
				// as the third argument of f60nenXeL.
				if (node.GetState() == FormulaNodeKinds.TokenKind.const_3)
				{
					node.SetState(FormulaNodeKinds.TokenKind.const_5);
				}
				// Without a current cell, the sheet index passed to the lookup is -1.
				int sheetIndex = this.cell == null ? -1 : this.cell.GetCells().GetWorksheet().Index;
				// found[0] selects the form of the token: -1 gives the local form, and any other
				// value is stored as the leading index of the external form. found[1] is the name
				// index, stored with 1 added.
				int[] found = this.worksheets.Names.f60nenXeL(sheetIndex, name, node.GetState() == FormulaNodeKinds.TokenKind.const_5, true);
				byte[] token;
				if (found[0] != -1)
				{
					// For example, with found = {2, 4} and the value class, the lead byte is 0x19
					// | 0x40 = 0x59, bytes 1 to 2 hold 2, and bytes 3 to 6 hold 5.
					token = new byte[7];
					Array.Copy(BitConverter.GetBytes((ushort)found[0]), 0, token, 1, 2);
					Array.Copy(BitConverter.GetBytes(found[1] + 1), 0, token, 3, 4);
					token[0] = (byte)(0x19 | ClassBits(tokenClass));
				}
				else
				{
					// For example, with found[1] = 0 and the reference class, the lead byte is
					// 0x03 | 0x20 = 0x23 and bytes 1 to 4 hold 1.
					token = new byte[5];
					Array.Copy(BitConverter.GetBytes(found[1] + 1), 0, token, 1, 4);
					token[0] = (byte)(0x03 | ClassBits(tokenClass));
				}
				return token;
			}
			catch (CellsException)
			{
				throw;
			}
			catch (Exception)
			{
				throw new CellsException(ExceptionType.Formula, CachedText);
			}
		}

		/// <summary>
		/// The class bits of a token: 0x20 for references, 0x40 for values, 0x60 for arrays.
		/// </summary>
		private static int ClassBits(FormulaTokenClasses.TokenClass tokenClass)
		{
			// Any class other than Reference or Array, including Value, gets 0x40. The bits are
			// ORed into the low lead codes used in this file.
			switch (tokenClass)
			{
				case FormulaTokenClasses.TokenClass.Reference:
					return 0x20;
				case FormulaTokenClasses.TokenClass.Array:
					return 0x60;
				default:
					return 0x40;
			}
		}

		/// <summary>
		/// Encodes a call of a function that the serializer's own table does not hold: a
		/// registered built-in becomes a function token (with its argument count when that
		/// varies), and any other name is written as a call of the defined name of that name.
		/// </summary>
		private FormulaTokenClasses.TokenClass[] EncodeOtherFunctionCall(FormulaTokens3.FormulaNode node, FormulaTokenClasses.TokenClass tokenClass, FormulaParseContexts.ParseContext context)
		{
			string functionName = node.GetText();
			// The lookup uses the node's text together with the parse context.
			BuiltInFunctionInfo info = BuiltInFunctionInfo.a5GSiQIxO(functionName, context);
			// When no entry is found, or its EYiP5KyOP is 0xff, the call is written as a
			// defined-name token. TypedName is used when it is not null, and the node's kind is
			// set to const_5 before EncodeDefinedName runs.
			if (info == null || info.EYiP5KyOP == 0xff)
			{
				node.SetState(FormulaNodeKinds.TokenKind.const_5);
				node.SetRawData(this.EncodeDefinedName(node, node.TypedName ?? functionName, tokenClass));
				return BuiltInFunctionInfo.uhlvpC0ok;
			}
			// When JIhYoaMJN and iTRpWyws2 differ, a four-byte form is written: lead 0x02 | class,
			// then the argument count, then the first two bytes of EYiP5KyOP. The count stays 0
			// when the node has no argument list.
			if (info.JIhYoaMJN != info.iTRpWyws2)
			{
				node.SetRawData(new byte[4]);
				node.method_9()[0] = (byte)(0x02 | ClassBits(tokenClass));
				if (node.method_7() != null)
				{
					node.method_9()[1] = (byte)node.method_7().Count;
				}
				Array.Copy(BitConverter.GetBytes(info.EYiP5KyOP), 0, node.method_9(), 2, 2);
			}
			else
			{
				// When JIhYoaMJN and iTRpWyws2 are equal, no count is stored, and the token is
				// three bytes: lead 0x01 | class, then the first two bytes of EYiP5KyOP.
				node.SetRawData(new byte[3]);
				FormulaTokenClasses.TokenClass resultClass = tokenClass;
				// A value-class request turns into the array class when the entry's P6Dj1TbrM is
				// Array and the node has a parent. A top-level node keeps the value class.
				if (tokenClass == FormulaTokenClasses.TokenClass.Value && info.P6Dj1TbrM == FormulaTokenClasses.TokenClass.Array && node.GetParent() != null)
				{
					resultClass = FormulaTokenClasses.TokenClass.Array;
				}
				// HasOptionA is checked last, so when it is true the reference class wins over
				// both the request and the array promotion.
				if (this.HasOptionA())
				{
					resultClass = FormulaTokenClasses.TokenClass.Reference;
				}
				node.method_9()[0] = (byte)(0x01 | ClassBits(resultClass));
				Array.Copy(BitConverter.GetBytes(info.EYiP5KyOP), 0, node.method_9(), 1, 2);
			}
			// Both encoded forms return the entry's ewv as the argument classes. Only the
			// defined-name path returns the shared uhlvpC0ok.
			return info.ewv;
		}
	}
}
