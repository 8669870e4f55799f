using System;
using System.Collections;
using System.Collections.Generic;
using Aspose.Cells;
using FormulaTokens3;
using Resources2;
using Caches;
using ErrorValues;
using FunctionDispatch;
using AlternateDispatch;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		private static readonly Random sharedRandomGenerator = new Random();

		private object EvaluateFunction(FormulaNode node, Cell cell)
		{
			object result = null;
			// When this flag check is true, the whole dispatch is skipped, so result stays null
			// and the method returns null.
			if (FeatureFlags.iew(15008))
			{
			}
			else
			{
				string functionName;
				// The name table is built lazily on first use and then shared through a static
				// field, so later calls only do the lookup. It is not built while the node has no
				// name, because a null name never reaches the lookup below.
				if ((functionName = node.GetText()) != null && LookupCache.afqKyVRf03 == null)
				{
					// The capacity of 352 matches the number of entries. Each name maps to an
					// index from 0 to 351, and the switch below relies on those exact numbers, so
					// adding, removing or reordering an entry means renumbering the matching case
					// too.
					LookupCache.afqKyVRf03 = new Dictionary<string, int>(352)
					{
						{
							FeatureFlags.IUuZohKNx(328546),
							0
						},
						{
							FeatureFlags.IUuZohKNx(328556),
							1
						},
						{
							FeatureFlags.IUuZohKNx(328574),
							2
						},
						{
							FeatureFlags.IUuZohKNx(328594),
							3
						},
						{
							FeatureFlags.IUuZohKNx(328612),
							4
						},
						{
							FeatureFlags.IUuZohKNx(328622),
							5
						},
						{
							FeatureFlags.IUuZohKNx(328634),
							6
						},
						{
							FeatureFlags.IUuZohKNx(328648),
							7
						},
						{
							FeatureFlags.IUuZohKNx(328670),
							8
						},
						{
							FeatureFlags.IUuZohKNx(328690),
							9
						},
						{
							FeatureFlags.IUuZohKNx(328704),
							10
						},
						{
							FeatureFlags.IUuZohKNx(328716),
							11
						},
						{
							FeatureFlags.IUuZohKNx(328730),
							12
						},
						{
							FeatureFlags.IUuZohKNx(328742),
							13
						},
						{
							FeatureFlags.IUuZohKNx(328756),
							14
						},
						{
							FeatureFlags.IUuZohKNx(328770),
							15
						},
						{
							FeatureFlags.IUuZohKNx(328786),
							16
						},
						{
							FeatureFlags.IUuZohKNx(328804),
							17
						},
						{
							FeatureFlags.IUuZohKNx(328824),
							18
						},
						{
							FeatureFlags.IUuZohKNx(328846),
							19
						},
						{
							FeatureFlags.IUuZohKNx(328880),
							20
						},
						{
							FeatureFlags.IUuZohKNx(328904),
							21
						},
						{
							FeatureFlags.IUuZohKNx(328940),
							22
						},
						{
							FeatureFlags.IUuZohKNx(328958),
							23
						},
						{
							FeatureFlags.IUuZohKNx(328976),
							24
						},
						{
							FeatureFlags.IUuZohKNx(328994),
							25
						},
						{
							FeatureFlags.IUuZohKNx(329012),
							26
						},
						{
							FeatureFlags.IUuZohKNx(329030),
							27
						},
						{
							FeatureFlags.IUuZohKNx(329048),
							28
						},
						{
							FeatureFlags.IUuZohKNx(329066),
							29
						},
						{
							FeatureFlags.IUuZohKNx(329084),
							30
						},
						{
							FeatureFlags.IUuZohKNx(329102),
							31
						},
						{
							FeatureFlags.IUuZohKNx(329120),
							32
						},
						{
							FeatureFlags.IUuZohKNx(329140),
							33
						},
						{
							FeatureFlags.IUuZohKNx(329158),
							34
						},
						{
							FeatureFlags.IUuZohKNx(329180),
							35
						},
						{
							FeatureFlags.IUuZohKNx(329192),
							36
						},
						{
							FeatureFlags.IUuZohKNx(329210),
							37
						},
						{
							FeatureFlags.IUuZohKNx(329222),
							38
						},
						{
							FeatureFlags.IUuZohKNx(329240),
							39
						},
						{
							FeatureFlags.IUuZohKNx(329256),
							40
						},
						{
							FeatureFlags.IUuZohKNx(329274),
							41
						},
						{
							FeatureFlags.IUuZohKNx(329290),
							42
						},
						{
							FeatureFlags.IUuZohKNx(329304),
							43
						},
						{
							FeatureFlags.IUuZohKNx(329316),
							44
						},
						{
							FeatureFlags.IUuZohKNx(329332),
							45
						},
						{
							FeatureFlags.IUuZohKNx(329342),
							46
						},
						{
							FeatureFlags.IUuZohKNx(329360),
							47
						},
						{
							FeatureFlags.IUuZohKNx(329372),
							48
						},
						{
							FeatureFlags.IUuZohKNx(329388),
							49
						},
						{
							FeatureFlags.IUuZohKNx(329406),
							50
						},
						{
							FeatureFlags.IUuZohKNx(329432),
							51
						},
						{
							FeatureFlags.IUuZohKNx(329456),
							52
						},
						{
							FeatureFlags.IUuZohKNx(329474),
							53
						},
						{
							FeatureFlags.IUuZohKNx(329490),
							54
						},
						{
							FeatureFlags.IUuZohKNx(329500),
							55
						},
						{
							FeatureFlags.IUuZohKNx(329512),
							56
						},
						{
							FeatureFlags.IUuZohKNx(329526),
							57
						},
						{
							FeatureFlags.IUuZohKNx(329542),
							58
						},
						{
							FeatureFlags.IUuZohKNx(329566),
							59
						},
						{
							FeatureFlags.IUuZohKNx(329584),
							60
						},
						{
							FeatureFlags.IUuZohKNx(329604),
							61
						},
						{
							FeatureFlags.IUuZohKNx(329636),
							62
						},
						{
							FeatureFlags.IUuZohKNx(329658),
							63
						},
						{
							FeatureFlags.IUuZohKNx(329678),
							64
						},
						{
							FeatureFlags.IUuZohKNx(329702),
							65
						},
						{
							FeatureFlags.IUuZohKNx(329720),
							66
						},
						{
							FeatureFlags.IUuZohKNx(329738),
							67
						},
						{
							FeatureFlags.IUuZohKNx(329756),
							68
						},
						{
							FeatureFlags.IUuZohKNx(329774),
							69
						},
						{
							FeatureFlags.IUuZohKNx(329794),
							70
						},
						{
							FeatureFlags.IUuZohKNx(329808),
							71
						},
						{
							FeatureFlags.IUuZohKNx(329830),
							72
						},
						{
							FeatureFlags.IUuZohKNx(329848),
							73
						},
						{
							FeatureFlags.IUuZohKNx(329868),
							74
						},
						{
							FeatureFlags.IUuZohKNx(329884),
							75
						},
						{
							FeatureFlags.IUuZohKNx(329896),
							76
						},
						{
							FeatureFlags.IUuZohKNx(329908),
							77
						},
						{
							FeatureFlags.IUuZohKNx(329920),
							78
						},
						{
							FeatureFlags.IUuZohKNx(329940),
							79
						},
						{
							FeatureFlags.IUuZohKNx(329956),
							80
						},
						{
							FeatureFlags.IUuZohKNx(329974),
							81
						},
						{
							FeatureFlags.IUuZohKNx(329986),
							82
						},
						{
							FeatureFlags.IUuZohKNx(329998),
							83
						},
						{
							FeatureFlags.IUuZohKNx(330012),
							84
						},
						{
							FeatureFlags.IUuZohKNx(330034),
							85
						},
						{
							FeatureFlags.IUuZohKNx(330052),
							86
						},
						{
							FeatureFlags.IUuZohKNx(330064),
							87
						},
						{
							FeatureFlags.IUuZohKNx(330074),
							88
						},
						{
							FeatureFlags.IUuZohKNx(330092),
							89
						},
						{
							FeatureFlags.IUuZohKNx(330100),
							90
						},
						{
							FeatureFlags.IUuZohKNx(330118),
							91
						},
						{
							FeatureFlags.IUuZohKNx(330132),
							92
						},
						{
							FeatureFlags.IUuZohKNx(330146),
							93
						},
						{
							FeatureFlags.IUuZohKNx(330156),
							94
						},
						{
							FeatureFlags.IUuZohKNx(330168),
							95
						},
						{
							FeatureFlags.IUuZohKNx(330184),
							96
						},
						{
							FeatureFlags.IUuZohKNx(330204),
							97
						},
						{
							FeatureFlags.IUuZohKNx(330224),
							98
						},
						{
							FeatureFlags.IUuZohKNx(330244),
							99
						},
						{
							FeatureFlags.IUuZohKNx(330264),
							100
						},
						{
							FeatureFlags.IUuZohKNx(330278),
							101
						},
						{
							FeatureFlags.IUuZohKNx(330294),
							102
						},
						{
							FeatureFlags.IUuZohKNx(330312),
							103
						},
						{
							FeatureFlags.IUuZohKNx(330322),
							104
						},
						{
							FeatureFlags.IUuZohKNx(330334),
							105
						},
						{
							FeatureFlags.IUuZohKNx(330358),
							106
						},
						{
							FeatureFlags.IUuZohKNx(330372),
							107
						},
						{
							FeatureFlags.IUuZohKNx(330382),
							108
						},
						{
							FeatureFlags.IUuZohKNx(330404),
							109
						},
						{
							FeatureFlags.IUuZohKNx(330416),
							110
						},
						{
							FeatureFlags.IUuZohKNx(330428),
							111
						},
						{
							FeatureFlags.IUuZohKNx(330452),
							112
						},
						{
							FeatureFlags.IUuZohKNx(330466),
							113
						},
						{
							FeatureFlags.IUuZohKNx(330480),
							114
						},
						{
							FeatureFlags.IUuZohKNx(330502),
							115
						},
						{
							FeatureFlags.IUuZohKNx(330514),
							116
						},
						{
							FeatureFlags.IUuZohKNx(330528),
							117
						},
						{
							FeatureFlags.IUuZohKNx(330540),
							118
						},
						{
							FeatureFlags.IUuZohKNx(330556),
							119
						},
						{
							FeatureFlags.IUuZohKNx(330578),
							120
						},
						{
							FeatureFlags.IUuZohKNx(330592),
							121
						},
						{
							FeatureFlags.IUuZohKNx(330606),
							122
						},
						{
							FeatureFlags.IUuZohKNx(330626),
							123
						},
						{
							FeatureFlags.IUuZohKNx(330634),
							124
						},
						{
							FeatureFlags.IUuZohKNx(330658),
							125
						},
						{
							FeatureFlags.IUuZohKNx(330680),
							126
						},
						{
							FeatureFlags.IUuZohKNx(330700),
							127
						},
						{
							FeatureFlags.IUuZohKNx(330718),
							128
						},
						{
							FeatureFlags.IUuZohKNx(330728),
							129
						},
						{
							FeatureFlags.IUuZohKNx(330756),
							130
						},
						{
							FeatureFlags.IUuZohKNx(330774),
							131
						},
						{
							FeatureFlags.IUuZohKNx(330790),
							132
						},
						{
							FeatureFlags.IUuZohKNx(330806),
							133
						},
						{
							FeatureFlags.IUuZohKNx(330824),
							134
						},
						{
							FeatureFlags.IUuZohKNx(330842),
							135
						},
						{
							FeatureFlags.IUuZohKNx(330860),
							136
						},
						{
							FeatureFlags.IUuZohKNx(330878),
							137
						},
						{
							FeatureFlags.IUuZohKNx(330896),
							138
						},
						{
							FeatureFlags.IUuZohKNx(330918),
							139
						},
						{
							FeatureFlags.IUuZohKNx(330944),
							140
						},
						{
							FeatureFlags.IUuZohKNx(330952),
							141
						},
						{
							FeatureFlags.IUuZohKNx(330966),
							142
						},
						{
							FeatureFlags.IUuZohKNx(330988),
							143
						},
						{
							FeatureFlags.IUuZohKNx(331012),
							144
						},
						{
							FeatureFlags.IUuZohKNx(331038),
							145
						},
						{
							FeatureFlags.IUuZohKNx(331052),
							146
						},
						{
							FeatureFlags.IUuZohKNx(331066),
							147
						},
						{
							FeatureFlags.IUuZohKNx(331080),
							148
						},
						{
							FeatureFlags.IUuZohKNx(331092),
							149
						},
						{
							FeatureFlags.IUuZohKNx(331110),
							150
						},
						{
							FeatureFlags.IUuZohKNx(331126),
							151
						},
						{
							FeatureFlags.IUuZohKNx(331144),
							152
						},
						{
							FeatureFlags.IUuZohKNx(331160),
							153
						},
						{
							FeatureFlags.IUuZohKNx(331174),
							154
						},
						{
							FeatureFlags.IUuZohKNx(331190),
							155
						},
						{
							FeatureFlags.IUuZohKNx(331204),
							156
						},
						{
							FeatureFlags.IUuZohKNx(331226),
							157
						},
						{
							FeatureFlags.IUuZohKNx(331240),
							158
						},
						{
							FeatureFlags.IUuZohKNx(331254),
							159
						},
						{
							FeatureFlags.IUuZohKNx(331274),
							160
						},
						{
							FeatureFlags.IUuZohKNx(331284),
							161
						},
						{
							FeatureFlags.IUuZohKNx(331306),
							162
						},
						{
							FeatureFlags.IUuZohKNx(331324),
							163
						},
						{
							FeatureFlags.IUuZohKNx(331336),
							164
						},
						{
							FeatureFlags.IUuZohKNx(331346),
							165
						},
						{
							FeatureFlags.IUuZohKNx(331360),
							166
						},
						{
							FeatureFlags.IUuZohKNx(331376),
							167
						},
						{
							FeatureFlags.IUuZohKNx(331398),
							168
						},
						{
							FeatureFlags.IUuZohKNx(331416),
							169
						},
						{
							FeatureFlags.IUuZohKNx(331434),
							170
						},
						{
							FeatureFlags.IUuZohKNx(331464),
							171
						},
						{
							FeatureFlags.IUuZohKNx(331476),
							172
						},
						{
							FeatureFlags.IUuZohKNx(331498),
							173
						},
						{
							FeatureFlags.IUuZohKNx(331518),
							174
						},
						{
							FeatureFlags.IUuZohKNx(331536),
							175
						},
						{
							FeatureFlags.IUuZohKNx(331550),
							176
						},
						{
							FeatureFlags.IUuZohKNx(331564),
							177
						},
						{
							FeatureFlags.IUuZohKNx(331578),
							178
						},
						{
							FeatureFlags.IUuZohKNx(331594),
							179
						},
						{
							FeatureFlags.IUuZohKNx(331606),
							180
						},
						{
							FeatureFlags.IUuZohKNx(331620),
							181
						},
						{
							FeatureFlags.IUuZohKNx(331630),
							182
						},
						{
							FeatureFlags.IUuZohKNx(331642),
							183
						},
						{
							FeatureFlags.IUuZohKNx(331656),
							184
						},
						{
							FeatureFlags.IUuZohKNx(331666),
							185
						},
						{
							FeatureFlags.IUuZohKNx(331678),
							186
						},
						{
							FeatureFlags.IUuZohKNx(331694),
							187
						},
						{
							FeatureFlags.IUuZohKNx(331702),
							188
						},
						{
							FeatureFlags.IUuZohKNx(331712),
							189
						},
						{
							FeatureFlags.IUuZohKNx(331726),
							190
						},
						{
							FeatureFlags.IUuZohKNx(331742),
							191
						},
						{
							FeatureFlags.IUuZohKNx(331758),
							192
						},
						{
							FeatureFlags.IUuZohKNx(331784),
							193
						},
						{
							FeatureFlags.IUuZohKNx(331800),
							194
						},
						{
							FeatureFlags.IUuZohKNx(331814),
							195
						},
						{
							FeatureFlags.IUuZohKNx(331828),
							196
						},
						{
							FeatureFlags.IUuZohKNx(331838),
							197
						},
						{
							FeatureFlags.IUuZohKNx(331850),
							198
						},
						{
							FeatureFlags.IUuZohKNx(331870),
							199
						},
						{
							FeatureFlags.IUuZohKNx(331888),
							200
						},
						{
							FeatureFlags.IUuZohKNx(331910),
							201
						},
						{
							FeatureFlags.IUuZohKNx(331920),
							202
						},
						{
							FeatureFlags.IUuZohKNx(331932),
							203
						},
						{
							FeatureFlags.IUuZohKNx(331942),
							204
						},
						{
							FeatureFlags.IUuZohKNx(331954),
							205
						},
						{
							FeatureFlags.IUuZohKNx(331974),
							206
						},
						{
							FeatureFlags.IUuZohKNx(331986),
							207
						},
						{
							FeatureFlags.IUuZohKNx(332000),
							208
						},
						{
							FeatureFlags.IUuZohKNx(332010),
							209
						},
						{
							FeatureFlags.IUuZohKNx(332022),
							210
						},
						{
							FeatureFlags.IUuZohKNx(332036),
							211
						},
						{
							FeatureFlags.IUuZohKNx(332052),
							212
						},
						{
							FeatureFlags.IUuZohKNx(332068),
							213
						},
						{
							FeatureFlags.IUuZohKNx(332094),
							214
						},
						{
							FeatureFlags.IUuZohKNx(332100),
							215
						},
						{
							FeatureFlags.IUuZohKNx(332108),
							216
						},
						{
							FeatureFlags.IUuZohKNx(332136),
							217
						},
						{
							FeatureFlags.IUuZohKNx(332162),
							218
						},
						{
							FeatureFlags.IUuZohKNx(332198),
							219
						},
						{
							FeatureFlags.IUuZohKNx(332246),
							220
						},
						{
							FeatureFlags.IUuZohKNx(332256),
							221
						},
						{
							FeatureFlags.IUuZohKNx(332266),
							222
						},
						{
							FeatureFlags.IUuZohKNx(332284),
							223
						},
						{
							FeatureFlags.IUuZohKNx(332302),
							224
						},
						{
							FeatureFlags.IUuZohKNx(332322),
							225
						},
						{
							FeatureFlags.IUuZohKNx(332342),
							226
						},
						{
							FeatureFlags.IUuZohKNx(332364),
							227
						},
						{
							FeatureFlags.IUuZohKNx(332376),
							228
						},
						{
							FeatureFlags.IUuZohKNx(332386),
							229
						},
						{
							FeatureFlags.IUuZohKNx(332404),
							230
						},
						{
							FeatureFlags.IUuZohKNx(332422),
							231
						},
						{
							FeatureFlags.IUuZohKNx(332440),
							232
						},
						{
							FeatureFlags.IUuZohKNx(332450),
							233
						},
						{
							FeatureFlags.IUuZohKNx(332472),
							234
						},
						{
							FeatureFlags.IUuZohKNx(332494),
							235
						},
						{
							FeatureFlags.IUuZohKNx(332516),
							236
						},
						{
							FeatureFlags.IUuZohKNx(332538),
							237
						},
						{
							FeatureFlags.IUuZohKNx(332554),
							238
						},
						{
							FeatureFlags.IUuZohKNx(332562),
							239
						},
						{
							FeatureFlags.IUuZohKNx(332580),
							240
						},
						{
							FeatureFlags.IUuZohKNx(332606),
							241
						},
						{
							FeatureFlags.IUuZohKNx(332630),
							242
						},
						{
							FeatureFlags.IUuZohKNx(332646),
							243
						},
						{
							FeatureFlags.IUuZohKNx(332654),
							244
						},
						{
							FeatureFlags.IUuZohKNx(332672),
							245
						},
						{
							FeatureFlags.IUuZohKNx(332686),
							246
						},
						{
							FeatureFlags.IUuZohKNx(332700),
							247
						},
						{
							FeatureFlags.IUuZohKNx(332722),
							248
						},
						{
							FeatureFlags.IUuZohKNx(332742),
							249
						},
						{
							FeatureFlags.IUuZohKNx(332754),
							250
						},
						{
							FeatureFlags.IUuZohKNx(332772),
							251
						},
						{
							FeatureFlags.IUuZohKNx(332788),
							252
						},
						{
							FeatureFlags.IUuZohKNx(332798),
							253
						},
						{
							FeatureFlags.IUuZohKNx(332810),
							254
						},
						{
							FeatureFlags.IUuZohKNx(332818),
							255
						},
						{
							FeatureFlags.IUuZohKNx(332838),
							256
						},
						{
							FeatureFlags.IUuZohKNx(332858),
							257
						},
						{
							FeatureFlags.IUuZohKNx(332876),
							258
						},
						{
							FeatureFlags.IUuZohKNx(332888),
							259
						},
						{
							FeatureFlags.IUuZohKNx(332914),
							260
						},
						{
							FeatureFlags.IUuZohKNx(332926),
							261
						},
						{
							FeatureFlags.IUuZohKNx(332938),
							262
						},
						{
							FeatureFlags.IUuZohKNx(332958),
							263
						},
						{
							FeatureFlags.IUuZohKNx(332978),
							264
						},
						{
							FeatureFlags.IUuZohKNx(332996),
							265
						},
						{
							FeatureFlags.IUuZohKNx(333016),
							266
						},
						{
							FeatureFlags.IUuZohKNx(333028),
							267
						},
						{
							FeatureFlags.IUuZohKNx(333042),
							268
						},
						{
							FeatureFlags.IUuZohKNx(333058),
							269
						},
						{
							FeatureFlags.IUuZohKNx(333072),
							270
						},
						{
							FeatureFlags.IUuZohKNx(333086),
							271
						},
						{
							FeatureFlags.IUuZohKNx(333108),
							272
						},
						{
							FeatureFlags.IUuZohKNx(333126),
							273
						},
						{
							FeatureFlags.IUuZohKNx(333136),
							274
						},
						{
							FeatureFlags.IUuZohKNx(333152),
							275
						},
						{
							FeatureFlags.IUuZohKNx(333170),
							276
						},
						{
							FeatureFlags.IUuZohKNx(333192),
							277
						},
						{
							FeatureFlags.IUuZohKNx(333204),
							278
						},
						{
							FeatureFlags.IUuZohKNx(333214),
							279
						},
						{
							FeatureFlags.IUuZohKNx(333226),
							280
						},
						{
							FeatureFlags.IUuZohKNx(333238),
							281
						},
						{
							FeatureFlags.IUuZohKNx(333248),
							282
						},
						{
							FeatureFlags.IUuZohKNx(333262),
							283
						},
						{
							FeatureFlags.IUuZohKNx(333276),
							284
						},
						{
							FeatureFlags.IUuZohKNx(333288),
							285
						},
						{
							FeatureFlags.IUuZohKNx(333304),
							286
						},
						{
							FeatureFlags.IUuZohKNx(333330),
							287
						},
						{
							FeatureFlags.IUuZohKNx(333344),
							288
						},
						{
							FeatureFlags.IUuZohKNx(333360),
							289
						},
						{
							FeatureFlags.IUuZohKNx(333376),
							290
						},
						{
							FeatureFlags.IUuZohKNx(333394),
							291
						},
						{
							FeatureFlags.IUuZohKNx(333408),
							292
						},
						{
							FeatureFlags.IUuZohKNx(333432),
							293
						},
						{
							FeatureFlags.IUuZohKNx(333452),
							294
						},
						{
							FeatureFlags.IUuZohKNx(333462),
							295
						},
						{
							FeatureFlags.IUuZohKNx(333476),
							296
						},
						{
							FeatureFlags.IUuZohKNx(333492),
							297
						},
						{
							FeatureFlags.IUuZohKNx(333520),
							298
						},
						{
							FeatureFlags.IUuZohKNx(333544),
							299
						},
						{
							FeatureFlags.IUuZohKNx(333558),
							300
						},
						{
							FeatureFlags.IUuZohKNx(333578),
							301
						},
						{
							FeatureFlags.IUuZohKNx(333598),
							302
						},
						{
							FeatureFlags.IUuZohKNx(333616),
							303
						},
						{
							FeatureFlags.IUuZohKNx(333626),
							304
						},
						{
							FeatureFlags.IUuZohKNx(333632),
							305
						},
						{
							FeatureFlags.IUuZohKNx(333650),
							306
						},
						{
							FeatureFlags.IUuZohKNx(333674),
							307
						},
						{
							FeatureFlags.IUuZohKNx(333698),
							308
						},
						{
							FeatureFlags.IUuZohKNx(333708),
							309
						},
						{
							FeatureFlags.IUuZohKNx(333720),
							310
						},
						{
							FeatureFlags.IUuZohKNx(333734),
							311
						},
						{
							FeatureFlags.IUuZohKNx(333746),
							312
						},
						{
							FeatureFlags.IUuZohKNx(333758),
							313
						},
						{
							FeatureFlags.IUuZohKNx(333780),
							314
						},
						{
							FeatureFlags.IUuZohKNx(333792),
							315
						},
						{
							FeatureFlags.IUuZohKNx(333814),
							316
						},
						{
							FeatureFlags.IUuZohKNx(333826),
							317
						},
						{
							FeatureFlags.IUuZohKNx(333846),
							318
						},
						{
							FeatureFlags.IUuZohKNx(333860),
							319
						},
						{
							FeatureFlags.IUuZohKNx(333872),
							320
						},
						{
							FeatureFlags.IUuZohKNx(333886),
							321
						},
						{
							FeatureFlags.IUuZohKNx(333900),
							322
						},
						{
							FeatureFlags.IUuZohKNx(333914),
							323
						},
						{
							FeatureFlags.IUuZohKNx(333926),
							324
						},
						{
							FeatureFlags.IUuZohKNx(333942),
							325
						},
						{
							FeatureFlags.IUuZohKNx(333958),
							326
						},
						{
							FeatureFlags.IUuZohKNx(333970),
							327
						},
						{
							FeatureFlags.IUuZohKNx(333984),
							328
						},
						{
							FeatureFlags.IUuZohKNx(333998),
							329
						},
						{
							FeatureFlags.IUuZohKNx(334008),
							330
						},
						{
							FeatureFlags.IUuZohKNx(334020),
							331
						},
						{
							FeatureFlags.IUuZohKNx(334032),
							332
						},
						{
							FeatureFlags.IUuZohKNx(334046),
							333
						},
						{
							FeatureFlags.IUuZohKNx(334056),
							334
						},
						{
							FeatureFlags.IUuZohKNx(334074),
							335
						},
						{
							FeatureFlags.IUuZohKNx(334092),
							336
						},
						{
							FeatureFlags.IUuZohKNx(334110),
							337
						},
						{
							FeatureFlags.IUuZohKNx(334128),
							338
						},
						{
							FeatureFlags.IUuZohKNx(334156),
							339
						},
						{
							FeatureFlags.IUuZohKNx(334196),
							340
						},
						{
							FeatureFlags.IUuZohKNx(334208),
							341
						},
						{
							FeatureFlags.IUuZohKNx(334236),
							342
						},
						{
							FeatureFlags.IUuZohKNx(334248),
							343
						},
						{
							FeatureFlags.IUuZohKNx(334276),
							344
						},
						{
							FeatureFlags.IUuZohKNx(334288),
							345
						},
						{
							FeatureFlags.IUuZohKNx(334302),
							346
						},
						{
							FeatureFlags.IUuZohKNx(334324),
							347
						},
						{
							FeatureFlags.IUuZohKNx(334344),
							348
						},
						{
							FeatureFlags.IUuZohKNx(334370),
							349
						},
						{
							FeatureFlags.IUuZohKNx(334390),
							350
						},
						{
							FeatureFlags.IUuZohKNx(334408),
							351
						}
					};
				}
				// Receives the switch index for a known function name; it is only meaningful when
				// TryGetValue succeeds.
				int index;
				// The lookup uses the dictionary's default string comparer, so it is
				// case-sensitive. A null name or one not in the table falls through to the custom
				// handler.
				if (functionName != null && LookupCache.afqKyVRf03.TryGetValue(functionName, out index))
				{
					// Every index from 0 to 351 has a case that returns. Once a name is found,
					// control never reaches the custom handler or the result conversion at the end
					// of the method. Values from these routines are returned exactly as the
					// routine produced them.
					switch (index)
					{
					case 0:
						return Abs(node, cell);
					// Two names share one routine here. The routine must tell them apart from the
					// node itself if their results differ.
					case 1:
					case 2:
						return EvaluateNumericFunction(node, cell);
					case 3:
						return BuildAddress(node, cell);
					case 4:
						return EvaluateAnd(node, cell);
					case 5:
						return ArcCosine(node, cell);
					case 6:
						return Acosh(node, cell);
					// EvaluateFunction2 serves many unrelated names across this switch. It
					// receives only the node and cell, so any per-name behaviour must come from
					// the node.
					case 7:
					case 8:
						return EvaluateFunction2(node, cell);
					case 9:
						return CountOrValue(node, cell);
					case 10:
						return ArcSine(node, cell);
					case 11:
						return Asinh(node, cell);
					case 12:
						return Atan(node, cell);
					case 13:
						return Atan2(node, cell);
					case 14:
						return Atanh(node, cell);
					// The four flags select the variant of the statistic. Other cases pass (true,
					// true, true, false) or (false, false, true, false) to the same routine.
					case 15:
						return DistributionStatistic(node, cell, false, false, false, false);
					case 16:
					case 17:
						return EvaluateAverage(node, cell);
					case 18:
					case 19:
						return EvaluateConditionalAggregate(node, cell);
					case 20:
					case 21:
						return EvaluateSwitch(node, cell);
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 31:
						return EvaluateFunction2(node, cell);
					case 32:
						return EvaluateRateSeries(node, cell);
					case 33:
						return EvaluateNetPresentValue(node, cell);
					case 34:
						return EvaluateFourArgumentSeries(node, cell);
					case 35:
						return EvaluateCellFunction(node, cell);
					case 36:
						return EvaluateCeiling(node, cell);
					case 37:
						return EvaluateCharFunction(node, cell);
					case 38:
						return EvaluateCombinationPair(node, cell);
					case 39:
						return EvaluateTwoNumbers(node, cell);
					// The trailing integer selects the variant inside MatrixOperation. Cases 199
					// and 205 pass 1 and cases 40 and 207 pass 2.
					case 40:
						return MatrixOperation(node, cell, 2);
					case 41:
						return EvaluateChoose(node, cell);
					case 42:
						return CoerceValue(node, cell);
					case 43:
						return CharacterCode(node, cell);
					case 44:
					case 45:
						return EvaluateRowOrColumn(node, cell);
					case 46:
					case 47:
						return EvaluateArrayLength(node, cell);
					case 48:
						return EvaluateFunction2(node, cell);
					case 49:
						return ConvertToBase(node, cell);
					case 50:
						return EvaluateConcatenate2(node, cell);
					case 51:
						return EvaluateFunction2(node, cell);
					case 52:
						return FormatNumber(node, cell);
					case 53:
						return ComputeDeviationSum(node, cell);
					case 54:
						return EvaluateCos(node, cell);
					case 55:
						return HyperbolicCosine(node, cell);
					case 56:
						return EvaluateCountNumericValues(node, cell);
					case 57:
						return EvaluateCountAllValues(node, cell);
					case 58:
						return EvaluateIsBlank(node, cell);
					case 59:
						return EvaluateConditionalAggregate(node, cell);
					case 60:
					case 61:
						return EvaluateAverageIfs(node, cell);
					case 62:
					case 63:
					case 64:
					case 65:
					case 66:
					case 67:
					case 68:
					case 69:
						return EvaluateFunction2(node, cell);
					case 70:
						return EvaluateArrayFunction(node, cell, 2);
					case 71:
						return EvaluateFunction2(node, cell);
					case 72:
						return EvaluateDatabaseFunction(node, cell, true);
					case 73:
					case 74:
					case 75:
					case 76:
					case 77:
					case 78:
					case 79:
					case 80:
					case 81:
					case 82:
					case 83:
						return EvaluateDatabaseFunction(node, cell, false);
					case 84:
						return ToDateSerial(node, cell);
					case 85:
						return FormatValueWithPattern(node, cell);
					case 86:
						return CollectThreeArguments(node, cell);
					case 87:
						return EvaluateArrayValues(node, cell, 0);
					case 88:
						return CalculateYearFraction(node, cell);
					case 89:
						return SchedulePaymentCalc(node, cell);
					case 90:
					case 91:
						return EvaluateFunction2(node, cell);
					case 92:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 93:
						return EvaluateFourArgumentFunction(node, cell);
					case 94:
						return EvaluateFunction2(node, cell);
					case 95:
					case 96:
						return FormatFixed(node, cell);
					case 97:
					case 98:
						return EvaluateFunction2(node, cell);
					case 99:
						return EvaluateFunction2(node, cell);
					case 100:
						// The node's own function name is passed on, so one routine can serve this
						// entry. Cases 337 to 339 pass a fixed name from the string table instead.
						return wuY6f7wvZ(node, cell, node.GetText());
					case 101:
						return EvaluateFunction2(node, cell);
					case 102:
						return EvaluateDateOffset(node, cell);
					case 103:
					case 104:
						return EvaluateFunction2(node, cell);
					case 105:
						return RunFunctionByName(node, cell);
					case 106:
						return EvaluateComparison(node, cell);
					case 107:
						return Exp(node, cell);
					case 108:
						return EvaluateTwoValueTest(node, cell);
					case 109:
						return EvaluateFunction2(node, cell);
					case 110:
						return EvaluateFunction2(node, cell);
					case 111:
						return EvaluateFunction2(node, cell);
					// Answered directly with a constant, without looking at the arguments.
					case 112:
						return false;
					case 113:
						return EvaluateThreeNumbers(node, cell);
					case 114:
						return EvaluateCorrelation(node, cell);
					case 115:
						return FindOrSearch(node, cell, false);
					case 116:
						return FindOrSearch(node, cell, true);
					case 117:
						return EvaluateThreeNumbersAlternate(node, cell);
					case 118:
					case 119:
						return EvaluateFunction2(node, cell);
					case 120:
						return EvaluateFixed(node, cell);
					case 121:
						return EvaluateMod(node, cell);
					case 122:
						return EvaluateForecast(node, cell);
					case 123:
						return EvaluatePaymentSchedule(node, cell);
					case 124:
						return EvaluateRankFunction(node, cell);
					case 125:
						return EvaluateAnnuity(node, cell);
					case 126:
						return EvaluateThreeArgumentSeries(node, cell);
					case 127:
						return ComputeStatistic(node, cell);
					case 128:
						return ComputeStatistic(node, cell);
					case 129:
						return CreatePivotTable(node, cell);
					case 130:
						return EvaluateGeometricMean(node, cell);
					case 131:
						return EvaluateFunction2(node, cell);
					case 132:
						return EvaluateGrowth(node, cell);
					case 133:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 134:
					case 135:
					case 136:
						return EvaluateTextFunction(node, cell, 1);
					case 137:
						return FunctionDispatcher.hkkNedql1(this, node, cell);
					case 138:
						return EvaluateConcatenate(node, cell);
					case 139:
						return EvaluateFunction2(node, cell);
					case 140:
						return EvaluateArrayIf(node, cell);
					case 141:
					case 142:
					case 143:
					case 144:
					case 145:
						return EvaluateTextFunction(node, cell, 1);
					case 146:
						return EvaluateTextFunction(node, cell, 2);
					case 147:
					case 148:
					case 149:
					case 150:
					case 151:
					case 152:
					case 153:
					case 154:
						return EvaluateTextFunction(node, cell, 1);
					case 155:
						return EvaluateTextFunction(node, cell, 2);
					case 156:
					// The limit of 255 is passed to the list routine for both names that map here.
					case 157:
						return EvaluateListFunction(node, cell, 255);
					case 158:
						return EvaluateIndex(node, cell);
					case 159:
						return EvaluateNumericFlag(node, cell);
					case 160:
						return EvaluateDate(node, cell);
					case 161:
						return EvaluateArrayFunction(node, cell, 2);
					case 162:
						return EvaluateFunction2(node, cell);
					case 163:
						return EvaluateFinancialFunction(node, cell);
					case 164:
						return EvaluateInternalRate(node, cell);
					case 165:
						return IsErrorExceptNA(node, cell);
					case 166:
					case 167:
						return RunFunctionByName(node, cell);
					case 168:
						return EvaluateIsError(node, cell);
					case 169:
					case 170:
						return EvaluateIfErrorFallback(node, cell);
					case 171:
						return IsSpecificError(node, cell);
					case 172:
						return RunFunctionByName(node, cell);
					case 173:
						return IsNumeric(node, cell);
					case 174:
						return IsBlank(node, cell);
					case 175:
						return RunFunctionByName(node, cell);
					case 176:
						return EvaluateFunction2(node, cell);
					case 177:
						return IsReference(node, cell);
					case 178:
						return RunFunctionByName(node, cell);
					case 179:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 180:
						return KthLargestOrSmallest(node, cell, false);
					case 181:
						return ComputeStatistic(node, cell);
					case 182:
						return Left(node, cell, false);
					case 183:
						return Left(node, cell, true);
					case 184:
						return TextLengths(node, cell, false);
					case 185:
						return TextLengths(node, cell, true);
					case 186:
						return TrendProjection(node, cell);
					case 187:
						return Ln(node, cell);
					case 188:
						return EvaluateFunction2(node, cell);
					case 189:
						return Log10(node, cell);
					case 190:
						return LogarithmicRegression(node, cell);
					case 191:
					case 192:
						return EvaluateFunction2(node, cell);
					case 193:
						return EvaluateLookupValue(node, cell);
					case 194:
						return EvaluateChangeCase(node, cell, false);
					case 195:
						return EvaluateWithHelper(node, cell);
					case 196:
						return EvaluateMax(node, cell);
					case 197:
						return Max(node, cell);
					case 198:
						return ComputeMatrixOperation(node, cell);
					case 199:
						return MatrixOperation(node, cell, 1);
					case 200:
						return EvaluateFunction2(node, cell);
					case 201:
						return Mid(node, cell, false);
					case 202:
						return Mid(node, cell, true);
					case 203:
						return Min(node, cell);
					case 204:
						return MinOfRange(node, cell);
					case 205:
						return MatrixOperation(node, cell, 1);
					case 206:
						return EvaluateArrayFunction(node, cell, 1);
					case 207:
						return MatrixOperation(node, cell, 2);
					case 208:
						return Mod(node, cell);
					case 209:
						return CoerceNumber(node, cell);
					case 210:
						return EvaluateArrayValues(node, cell, 1);
					case 211:
						return ComputeStatistic(node, cell);
					case 212:
						return MRound(node, cell);
					case 213:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 214:
						return RunFunctionByName(node, cell);
					// Answered directly with the "not available" error value, whatever the
					// arguments are.
					case 215:
						return ErrorValues2.ErrorValue.NotAvailable;
					case 216:
						return EvaluateFunction2(node, cell);
					case 217:
						return dzm(node, cell);
					case 218:
					case 219:
						return dzm(node, cell);
					case 220:
						return EvaluateNot(node, cell);
					// Returns the current local date and time. The value changes on every
					// evaluation.
					case 221:
						return DateTime.Now;
					case 222:
						return EvaluateFunction2(node, cell);
					case 223:
						return EvaluateThreeArgFinancial(node, cell);
					case 224:
						return EvaluateNumericUnaryFinancial(node, cell);
					case 225:
						return EvaluateFourArgFinancial(node, cell);
					case 226:
						return EvaluateSingleNumericFinancial(node, cell);
					case 227:
						return EvaluateFivePointSum(node, cell);
					case 228:
						return EvaluateNetPresentValue2(node, cell);
					case 229:
					case 230:
					case 231:
					case 232:
						return EvaluateFunction2(node, cell);
					case 233:
					case 234:
					case 235:
					case 236:
						return EvaluateFunction2(node, cell);
					case 237:
						return EvaluateOffset(node, cell);
					case 238:
						return EvaluateAnd2(node, cell);
					case 239:
						return ComputeSumOfProducts(node, cell);
					case 240:
						return EvaluateArrayFunction(node, cell, 1);
					case 241:
						return CompareValues(node, cell);
					case 242:
						return EvaluateFunction2(node, cell);
					// Returns the double constant pi without reading any arguments.
					case 243:
						return 3.1415926535897931;
					case 244:
						return EvaluateIntegerWithFlag(node, cell);
					case 245:
						return EvaluateOperation(node, cell);
					case 246:
					case 247:
					case 248:
						return EvaluateFunction2(node, cell);
					case 249:
						return Forecast(node, cell);
					case 250:
						return Product(node, cell);
					case 251:
						return EvaluateProper(node, cell);
					case 252:
						return EvaluateFivePointRatio(node, cell);
					case 253:
						return ComputeInterestPeriod(node, cell);
					case 254:
						return EvaluateFivePointStatistic(node, cell);
					case 255:
						return EvaluateFunction2(node, cell);
					case 256:
						return CompareValues2(node, cell);
					case 257:
						return EvaluateFunction2(node, cell);
					// Draws from one shared Random for all calls and returns a value in the
					// range [0, 1).
					case 258:
						lock (sharedRandomGenerator)
						{
							return sharedRandomGenerator.NextDouble();
						}
					case 259:
						return EvaluateFunction2(node, cell);
					case 260:
						return Rank(node, cell);
					case 261:
						return Depreciation(node, cell);
					case 262:
						return EvaluateFunction2(node, cell);
					case 263:
						return LinearRegressionTable(node, cell);
					case 264:
						return EvaluateReplace(node, cell, false);
					case 265:
						return EvaluateReplace(node, cell, true);
					case 266:
						return EvaluateRepeat(node, cell);
					case 267:
						return Right(node, cell, false);
					case 268:
						return Right(node, cell, true);
					case 269:
						return EvaluateFunction2(node, cell);
					// The third argument selects the comparison mode: 0, -1 or 1 for the three
					// names that map to cases 270 to 272.
					case 270:
						return EvaluateComparison(node, cell, 0);
					case 271:
						return EvaluateComparison(node, cell, -1);
					case 272:
						return EvaluateComparison(node, cell, 1);
					case 273:
						return SumSquaredDifferences(node, cell);
					case 274:
						return EvaluateLookup(node, cell, false);
					case 275:
						return EvaluateLookup(node, cell, true);
					case 276:
						return EvaluateMatrixFunction(node, cell);
					case 277:
						return Sign(node, cell);
					case 278:
						return EvaluateSin(node, cell);
					case 279:
						return HyperbolicSine(node, cell);
					case 280:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 281:
						return EvaluateRatio(node, cell);
					case 282:
						return EvaluateArrayFunction(node, cell, 2);
					case 283:
						return KthLargestOrSmallest(node, cell, true);
					case 284:
						return Sqrt(node, cell);
					case 285:
						return EvaluateFunction2(node, cell);
					case 286:
						return EvaluateFunction2(node, cell);
					case 287:
						return EvaluateSampleStdDev(node, cell);
					case 288:
						return DistributionStatistic(node, cell, false, false, true, false);
					case 289:
						return EvaluatePopulationStdDev(node, cell);
					case 290:
						return DistributionStatistic(node, cell, false, false, true, false);
					case 291:
						return EvaluateArrayFunction(node, cell, 2);
					case 292:
						return SubstituteText(node, cell);
					case 293:
						return SubtotalAggregate(node, cell);
					case 294:
						return EvaluateSum(node, cell);
					case 295:
						return EvaluateConditionalAggregate(node, cell);
					case 296:
					case 297:
						return EvaluateCountIfs(node, cell);
					case 298:
						return CollectNumericMatrix(node, cell);
					case 299:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 300:
					case 301:
					case 302:
						return EvaluateArrayFunction(node, cell, 2);
					case 303:
						return EvaluateDepreciation(node, cell);
					case 304:
						return EvaluateTextArgument(node, cell);
					case 305:
					case 306:
					case 307:
						return EvaluateFunction2(node, cell);
					case 308:
						return Tan(node, cell);
					case 309:
						return Tanh(node, cell);
					case 310:
						return EvaluateCompoundGrowth(node, cell);
					case 311:
						return kfsmEr0s5(node, cell);
					case 312:
						return EvaluateTime(node, cell);
					case 313:
						return GetTimeFraction(node, cell);
					case 314:
						return EvaluatePowerPair(node, cell);
					case 315:
						return TransposeArray(node, cell);
					case 316:
						return EvaluateTrim(node, cell);
					case 317:
						return EvaluateArrayFunction(node, cell, 1);
					case 318:
						return EvaluateTrend(node, cell);
					// Answered directly with a constant, without looking at the arguments.
					case 319:
						return true;
					case 320:
						return EvaluateTruncate(node, cell);
					case 321:
						return TwoSampleTest(node, cell);
					// Returns today's date with the time part set to midnight, unlike case 221,
					// which keeps the time.
					case 322:
						return DateTime.Today;
					case 323:
						return RunFunctionByName(node, cell);
					// The trailing integer selects the operation inside EvaluateArrayValues. Cases
					// 87 and 210 pass 0 and 1, case 344 passes 2, and cases 324 to 326 pass 3 to
					// 5.
					case 324:
						return EvaluateArrayValues(node, cell, 3);
					case 325:
						return EvaluateArrayValues(node, cell, 4);
					case 326:
						return EvaluateArrayValues(node, cell, 5);
					case 327:
						return EvaluateChangeCase(node, cell, true);
					case 328:
						return EvaluateValue(node, cell);
					case 329:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 330:
						return DistributionStatistic(node, cell, false, false, true, false);
					case 331:
						return DistributionStatistic(node, cell, true, true, true, false);
					case 332:
						return DistributionStatistic(node, cell, false, false, true, false);
					case 333:
						return ExtendedFinancialCalc(node, cell);
					case 334:
						return AlternateDispatcher.yiPNpruUd(this, node, cell);
					case 335:
						return BryjXAn0l(node, cell);
					case 336:
						return EvaluateDateShift(node, cell);
					// Reuses the routine from case 100, but with a fixed name from the string
					// table instead of the node's name, so these entries behave as that named
					// function.
					case 337:
						return wuY6f7wvZ(node, cell, FeatureFlags.IUuZohKNx(334422));
					case 338:
					case 339:
						return wuY6f7wvZ(node, cell, FeatureFlags.IUuZohKNx(334440));
					case 340:
					case 341:
						return gsdWU3tHS(node, cell);
					case 342:
					case 343:
						return A9p5LLO1V(node, cell);
					case 344:
						return EvaluateArrayValues(node, cell, 2);
					case 345:
					case 346:
					case 347:
						return EvaluateFunction2(node, cell);
					case 348:
					case 349:
						return CNwb64xFk(node, cell);
					case 350:
						return EvaluateFunction2(node, cell);
					case 351:
						return EvaluateArrayFunction(node, cell, 1);
					}
				}
				// Names not in the table can only be resolved by a user-supplied handler. Without
				// one, the name is reported as the name error.
				if (customFunction == null)
				{
					return ErrorValues2.ErrorValue.Name;
				}
				// Collects the arguments that are passed to the handler directly. It is filled by
				// the call below, together with the value and area lists.
				ArrayList arguments = new ArrayList();
				// The handler receives its context as a positional list: the workbook, the value
				// taken from the cell, the cell itself, the argument values and the referred
				// areas. The handler depends on this order, so the Add calls must keep it.
				ArrayList context = new ArrayList();
				context.Add(Workbook);
				// This dereferences the cell, so the custom-handler path needs a non-null cell.
				context.Add(cell.GetCells().GetWorksheet());
				context.Add(cell);
				ArrayList argumentValues = new ArrayList();
				ReferredAreaCollection referredAreaCollection = new ReferredAreaCollection();
				// This fills the three collections in one pass. It must run before argumentValues
				// and referredAreaCollection are added, so the handler sees them populated.
				EvaluateCustomFunctionArguments(node, cell, arguments, argumentValues, referredAreaCollection);
				context.Add(argumentValues);
				context.Add(referredAreaCollection);
				// The handler gets the node's original function name, which may be null if the
				// name lookup was skipped.
				result = customFunction.CalculateCustomFunction(node.GetText(), arguments, context);
			}
			// Only a result from the custom handler, or the null left by the flag path, reaches
			// this point. A null result is returned as it is.
			if (result != null)
			{
				// A string from the handler may spell an error value. When the text parses as one,
				// the error value is returned instead of the text. Otherwise the string is kept
				// unchanged.
				if (result is string)
				{
					string text = (string)result;
					bool isError;
					ErrorValues2.ErrorValue errorValue = AlignmentConverter.nJoW9lfLY(text, out isError);
					if (isError)
					{
						return errorValue;
					}
				}
				else if (result is int)
				{
					// Integers are widened to double, so callers see a single numeric type. For
					// example, 3 becomes 3.0.
					result = (double)((int)result);
				}
				else if (result is object[])
				{
					// A jagged array is already treated as rows and passes through unchanged.
					if (!(result is object[][]))
					{
						// A flat array is wrapped as a single row, so {1, 2, 3} becomes {{1, 2,
						// 3}}, matching the row-of-rows shape used for jagged results.
						result = new object[]
						{
							result
						};
					}
				}
				else if (result is Range)
				{
					// A Range returned by the handler is resolved into values by evaluating its
					// area on the range's own worksheet, which may differ from the cell's sheet.
					Range range = (Range)result;
					CellArea cellArea = range.GetCellArea();
					// Array context is taken from the calling cell and is false when there is no
					// cell. The final true argument is fixed for this call.
					result = EvaluateFunction(node, range.Worksheet, cell, cellArea.StartRow, cellArea.EndRow, cellArea.StartColumn, cellArea.EndColumn, cell != null && cell.IsInArray, true);
				}
			}
			return result;
		}
	
		// The handlers below serve table positions whose functions the evaluator knows only by
		// hidden names: which function each is rests on a hidden name, so each gives the value of
		// a function the evaluator cannot evaluate (as EvaluateFunction does for an unknown name).

		private object dzm(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object kfsmEr0s5(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object BryjXAn0l(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object wuY6f7wvZ(FormulaNode node, Cell cell, string name)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object gsdWU3tHS(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object A9p5LLO1V(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}

		private object CNwb64xFk(FormulaNode node, Cell cell)
		{
			return ErrorValues2.ErrorValue.Name;
		}
}
}
