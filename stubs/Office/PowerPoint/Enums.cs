// Stands in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint): the enumerations the add-in uses, with Office's values.
namespace Microsoft.Office.Interop.PowerPoint
{
	/// <summary>
	/// Only some of PowerPoint's members are listed for several of these enums; PpSlideLayout, for
	/// one, has many more layouts in PowerPoint.
	/// </summary>
	public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }

	public enum PpViewType
	{
		ppViewSlide = 1, ppViewSlideMaster = 2, ppViewNotesPage = 3, ppViewHandoutMaster = 4, ppViewNotesMaster = 5,
		ppViewOutline = 6, ppViewSlideSorter = 7, ppViewTitleMaster = 8, ppViewNormal = 9, ppViewPrintPreview = 10,
		ppViewThumbnails = 11, ppViewMasterThumbnails = 12
	}

	public enum PpWindowState { ppWindowNormal = 1, ppWindowMinimized = 2, ppWindowMaximized = 3 }

	public enum PpSaveAsFileType
	{
		ppSaveAsPresentation = 1, ppSaveAsTemplate = 5, ppSaveAsRTF = 6, ppSaveAsShow = 7, ppSaveAsDefault = 11,
		ppSaveAsGIF = 16, ppSaveAsJPG = 17, ppSaveAsPNG = 18, ppSaveAsBMP = 19, ppSaveAsTIF = 21, ppSaveAsEMF = 23,
		ppSaveAsOpenXMLPresentation = 24, ppSaveAsOpenXMLTemplate = 26, ppSaveAsOpenXMLShow = 28, ppSaveAsPDF = 32,
		ppSaveAsXPS = 33, ppSaveAsWMV = 37, ppSaveAsMP4 = 39
	}

	public enum PpSlideLayout
	{
		ppLayoutMixed = -2, ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutTwoColumnText = 3, ppLayoutTable = 4,
		ppLayoutChart = 8, ppLayoutTitleOnly = 11, ppLayoutBlank = 12, ppLayoutSectionHeader = 33, ppLayoutCustom = 32
	}

	public enum PpPasteDataType
	{
		ppPasteDefault = 0, ppPasteBitmap = 1, ppPasteEnhancedMetafile = 2, ppPasteMetafilePicture = 3, ppPasteGIF = 4,
		ppPasteJPG = 5, ppPastePNG = 6, ppPasteText = 7, ppPasteHTML = 8, ppPasteRTF = 9, ppPasteOLEObject = 10, ppPasteShape = 11
	}

	public enum PpShapeFormat { ppShapeFormatGIF = 0, ppShapeFormatJPG = 1, ppShapeFormatPNG = 2, ppShapeFormatBMP = 3, ppShapeFormatWMF = 4, ppShapeFormatEMF = 5, ppShapeFormatSVG = 6 }

	public enum PpExportMode { ppRelativeToSlide = 1, ppClipRelativeToSlide = 2, ppScaleToFit = 3, ppScaleXY = 4 }

	public enum PpMediaTaskStatus { ppMediaTaskStatusNone = 0, ppMediaTaskStatusInProgress = 1, ppMediaTaskStatusQueued = 2, ppMediaTaskStatusDone = 3, ppMediaTaskStatusFailed = 4 }

	public enum PpBorderType { ppBorderTop = 1, ppBorderLeft = 2, ppBorderBottom = 3, ppBorderRight = 4, ppBorderDiagonalDown = 5, ppBorderDiagonalUp = 6 }

	public enum PpAutoSize { ppAutoSizeMixed = -2, ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }

	public enum PpBulletType { ppBulletMixed = -2, ppBulletNone = 0, ppBulletUnnumbered = 1, ppBulletNumbered = 2, ppBulletPicture = 3 }

	public enum PpParagraphAlignment
	{
		ppAlignmentMixed = -2, ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3, ppAlignJustify = 4,
		ppAlignDistribute = 5, ppAlignThaiDistribute = 6, ppAlignJustifyLow = 7
	}

	public enum PpPlaceholderType { ppPlaceholderMixed = -2, ppPlaceholderTitle = 1, ppPlaceholderBody = 2, ppPlaceholderCenterTitle = 3, ppPlaceholderSubtitle = 4, ppPlaceholderObject = 7, ppPlaceholderPicture = 18 }
}
