/*
 * Declares public enumerations for workbook, cell, style, filter and formatting settings. Each is
 * marked ComVisible so COM clients can see it. The enums hold no logic. Code that stores, casts or
 * compares their numeric values must follow the value patterns noted on each.
 */
using System;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	[ComVisible(true)]
	public enum CountryCode
	{
		Default = 0,
		USA = 1,
		Canada = 2,
		LatinAmeric = 3,
		Russia = 7,
		Egypt = 0x14,
		Greece = 0x1E,
		Netherlands = 0x1F,
		Belgium = 0x20,
		France = 0x21,
		Spain = 0x22,
		Hungary = 0x24,
		Italy = 0x27,
		Switzerland = 0x29,
		Austria = 0x2B,
		UnitedKingdom = 0x2C,
		Denmark = 0x2D,
		Sweden = 0x2E,
		Norway = 0x2F,
		Poland = 0x30,
		Germany = 0x31,
		Mexico = 0x34,
		Brazil = 0x37,
		Australia = 0x3D,
		NewZealand = 0x40,
		Thailand = 0x42,
		Japan = 0x51,
		SouthKorea = 0x52,
		VietNam = 0x54,
		China = 0x56,
		Turkey = 0x5A,
		India = 0x5B,
		Algeria = 0xD5,
		Morocco = 0xD8,
		Libya = 0xDA,
		Portugal = 0x15F,
		Iceland = 0x162,
		Finland = 0x166,
		Czech = 0x1A4,
		Taiwan = 0x376,
		Lebanon = 0x3C1,
		Jordan = 0x3C2,
		Syria = 0x3C3,
		Iraq = 0x3C4,
		Kuwait = 0x3C5,
		Saudi = 0x3C6,
		UnitedArabEmirates = 0x3CB,
		Israel = 0x3CC,
		Qatar = 0x3CE,
		Iran = 0x3D5
	}
	[ComVisible(true)]
	public enum CalcModeType
	{
		Automatic = 0,
		AutomaticExceptTable = 1,
		Manual = 2
	}
	[ComVisible(true)]
	public enum DirectoryType
	{
		Volume = 0,
		SameVolume = 1,
		DownDirectory = 2,
		UpDirectory = 3
	}
	[ComVisible(true)]
	public enum ErrorCheckType
	{
		Calc = 1,
		EmptyCellRef = 2,
		TextNumber = 4,
		InconsistRange = 8,
		InconsistFormula = 0x10,
		TextDate = 0x20,
		UnproctedFormula = 0x40,
		Validation = 0x80,
		CalculatedColumn = 0x81
	}
	[ComVisible(true)]
	public enum ConsolidationFunction
	{
		Sum = 0,
		Count = 1,
		Average = 2,
		Max = 3,
		Min = 4,
		Product = 5,
		CountNums = 6,
		StdDev = 7,
		StdDevp = 8,
		Var = 9,
		Varp = 10
	}
	[ComVisible(true)]
	public enum ColorType
	{
		Automatic = 0,
		AutomaticIndex = 1,
		RGB = 2,
		IndexedColor = 3,
		Theme = 4
	}
	[ComVisible(true)]
	public enum DataBarAxisPosition
	{
		DataBarAxisAutomatic = 0,
		DataBarAxisMidpoint = 1,
		DataBarAxisNone = 2
	}
	[ComVisible(true)]
	public enum DataBarFillType
	{
		DataBarFillSolid = 0,
		DataBarFillGradient = 1
	}
	[ComVisible(true)]
	public enum DataBarBorderType
	{
		DataBarBorderNone = 0,
		DataBarBorderSolid = 1
	}
	[ComVisible(true)]
	public enum DataBarNegativeColorType
	{
		DataBarColor = 0,
		DataBarSameAsPositive = 1
	}
	[ComVisible(true)]
	public enum DateTimeGroupingType
	{
		Day = 0,
		Hour = 1,
		Minute = 2,
		Month = 3,
		Second = 4,
		Year = 5
	}
	[ComVisible(true)]
	public enum DynamicFilterType
	{
		AboveAverage = 0,
		BelowAverage = 1,
		LastMonth = 2,
		LastQuarter = 3,
		LastWeek = 4,
		LastYear = 5,
		January = 6,
		October = 7,
		November = 8,
		December = 9,
		Februray = 10,
		March = 11,
		April = 12,
		May = 13,
		June = 14,
		July = 15,
		August = 16,
		September = 17,
		NextMonth = 18,
		NextQuarter = 19,
		NextWeek = 20,
		NextYear = 21,
		None = 22,
		Quarter1 = 23,
		Quarter2 = 24,
		Quarter3 = 25,
		Quarter4 = 26,
		ThisMonth = 27,
		ThisQuarter = 28,
		ThisWeek = 29,
		ThisYear = 30,
		Today = 31,
		Tomorrow = 32,
		YearToDate = 33,
		Yesterday = 34
	}
	[ComVisible(true)]
	public enum ContentDisposition
	{
		Inline = 0,
		Attachment = 1
	}
	[ComVisible(true)]
	public enum EncryptionType
	{
		XOR = 0,
		EnhancedCryptographicProviderV1 = 1,
		StrongCryptographicProvider = 2
	}
	[ComVisible(true)]
	public enum BackgroundType
	{
		DiagonalCrosshatch = 9,
		DiagonalStripe = 8,
		Gray6 = 0x12,
		Gray12 = 0x11,
		Gray25 = 4,
		Gray50 = 2,
		Gray75 = 3,
		HorizontalStripe = 5,
		None = 0,
		ReverseDiagonalStripe = 7,
		Solid = 1,
		ThickDiagonalCrosshatch = 10,
		ThinDiagonalCrosshatch = 0x10,
		ThinDiagonalStripe = 14,
		ThinHorizontalCrosshatch = 15,
		ThinHorizontalStripe = 11,
		ThinReverseDiagonalStripe = 13,
		ThinVerticalStripe = 12,
		VerticalStripe = 6
	}
	[ComVisible(true)]
	public enum CellBorderType
	{
		DashDot = 9,
		DashDotDot = 11,
		Dashed = 3,
		Dotted = 4,
		Double = 6,
		Hair = 7,
		MediumDashDot = 10,
		MediumDashDotDot = 12,
		MediumDashed = 8,
		None = 0,
		Medium = 2,
		SlantedDashDot = 13,
		Thick = 5,
		Thin = 1
	}
	[ComVisible(true)]
	public enum BorderType
	{
		BottomBorder = 8,
		DiagonalDown = 0x10,
		DiagonalUp = 0x20,
		LeftBorder = 1,
		RightBorder = 2,
		TopBorder = 4,
		/// <summary>
		/// Each value is a single bit of its own: the six sides 1 to 0x20, then the inner vertical
		/// and horizontal lines.
		/// </summary>
		Horizontal = 0x80,
		Vertical = 0x40
	}
	[ComVisible(true)]
	public enum DisplayDrawingObjects
	{
		DisplayShapes = 0,
		Placeholders = 1,
		Hide = 2
	}
	[ComVisible(true)]
	public enum CellValueType
	{
		IsBool = 0,
		IsDateTime = 1,
		IsError = 2,
		IsNull = 3,
		IsNumeric = 4,
		IsString = 5,
		IsUnknown = 6
	}
}
