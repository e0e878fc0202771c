// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): the enumerations the add-in uses, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
	public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }

	public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }

	public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }

	public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDashDot = 4, xlDashDotDot = 5, xlDot = -4118, xlDouble = -4119, xlSlantDashDot = 13, xlLineStyleNone = -4142 }

	public enum XlFixedFormatType { xlTypePDF = 0, xlTypeXPS = 1 }

	public enum XlFixedFormatQuality { xlQualityStandard = 0, xlQualityMinimum = 1 }

	public enum XlFileFormat { xlCSV = 6, xlOpenXMLWorkbookMacroEnabled = 52, xlOpenXMLWorkbook = 51, xlWorkbookDefault = 51 }

	public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

	public enum XlRgbColor
	{
		rgbBlack = 0, rgbWhite = 16777215, rgbRed = 255, rgbGreen = 32768, rgbBlue = 16711680, rgbYellow = 65535,
		rgbLightGray = 13882323, rgbGray = 8421504, rgbDarkGray = 11119017, rgbOrange = 42495, rgbLightBlue = 15128749
	}
}
