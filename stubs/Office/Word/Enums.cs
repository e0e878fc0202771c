// Stands in for the Word object model (Microsoft.Office.Interop.Word): the enumerations the add-in uses, with Word's values.
namespace Microsoft.Office.Interop.Word
{
	public enum WdSelectionType { wdNoSelection = 0, wdSelectionIP = 1, wdSelectionNormal = 2, wdSelectionFrame = 3, wdSelectionColumn = 4, wdSelectionRow = 5, wdSelectionBlock = 6, wdSelectionInlineShape = 7, wdSelectionShape = 8 }

	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3, wdAlignParagraphDistribute = 4, wdAlignParagraphJustifyMed = 5, wdAlignParagraphJustifyHi = 7, wdAlignParagraphJustifyLow = 8, wdAlignParagraphThaiJustify = 9 }

	public enum WdSaveFormat { wdFormatDocument = 0, wdFormatTemplate = 1, wdFormatText = 2, wdFormatRTF = 6, wdFormatHTML = 8, wdFormatXMLDocument = 12, wdFormatXMLTemplate = 14, wdFormatDocumentDefault = 16, wdFormatPDF = 17, wdFormatXPS = 18 }

	public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1, wdPromptToSaveChanges = -2 }
}
