// Stands in for the Office shared object model (Microsoft.Office.Core): the enumerations the add-in uses, with Office's values.
namespace Microsoft.Office.Core
{
	public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }

	public enum MsoShapeType
	{
		msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5,
		msoGroup = 6, msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10,
		msoLinkedPicture = 11, msoOLEControlObject = 12, msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15,
		msoMedia = 16, msoTextBox = 17, msoScriptAnchor = 18, msoTable = 19, msoCanvas = 20, msoDiagram = 21,
		msoInk = 22, msoInkComment = 23, msoSmartArt = 24, msoSlicer = 25, msoWebVideo = 26, msoContentApp = 27,
		msoGraphic = 28, msoLinkedGraphic = 29
	}

	public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3, msoBringInFrontOfText = 4, msoSendBehindText = 5 }

	public enum MsoAlignCmd { msoAlignLefts = 0, msoAlignCenters = 1, msoAlignRights = 2, msoAlignTops = 3, msoAlignMiddles = 4, msoAlignBottoms = 5 }

	public enum MsoDistributeCmd { msoDistributeHorizontally = 0, msoDistributeVertically = 1 }

	public enum MsoMergeCmd { msoMergeUnion = 1, msoMergeCombine = 2, msoMergeIntersect = 3, msoMergeSubtract = 4, msoMergeFragment = 5 }

	/// <summary>
	/// Only these shape types are named here, while Office's MsoAutoShapeType names many more;
	/// their values still cast to this type but have no name.
	/// </summary>
	public enum MsoAutoShapeType
	{
		msoShapeMixed = -2, msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeTrapezoid = 3, msoShapeDiamond = 4,
		msoShapeRoundedRectangle = 5, msoShapeOctagon = 6, msoShapeIsoscelesTriangle = 7, msoShapeRightTriangle = 8,
		msoShapeOval = 9, msoShapeHexagon = 10, msoShapeCross = 11, msoShapeRegularPentagon = 12, msoShapeCan = 13,
		msoShapeCube = 14, msoShapeNotPrimitive = 138
	}

	public enum MsoColorType { msoColorTypeMixed = -2, msoColorTypeRGB = 1, msoColorTypeScheme = 2, msoColorTypeCMYK = 3, msoColorTypeCMS = 4, msoColorTypeInk = 5 }

	public enum MsoEditingType { msoEditingAuto = 0, msoEditingCorner = 1, msoEditingSmooth = 2, msoEditingSymmetric = 3 }

	public enum MsoSegmentType { msoSegmentLine = 0, msoSegmentCurve = 1 }

	public enum MsoFillType { msoFillMixed = -2, msoFillSolid = 1, msoFillPatterned = 2, msoFillGradient = 3, msoFillTextured = 4, msoFillBackground = 5, msoFillPicture = 6 }

	public enum MsoFontLanguageIndex { msoThemeLatin = 1, msoThemeComplexScript = 2, msoThemeEastAsian = 3 }

	public enum MsoGradientStyle
	{
		msoGradientMixed = -2, msoGradientHorizontal = 1, msoGradientVertical = 2, msoGradientDiagonalUp = 3,
		msoGradientDiagonalDown = 4, msoGradientFromCorner = 5, msoGradientFromTitle = 6, msoGradientFromCenter = 7
	}

	public enum MsoPictureEffectType
	{
		msoEffectNone = 0, msoEffectBackgroundRemoval = 1, msoEffectBlur = 2, msoEffectBrightnessContrast = 3, msoEffectCement = 4,
		msoEffectCrisscrossEtching = 5, msoEffectChalkSketch = 6, msoEffectColorTemperature = 7, msoEffectCutout = 8,
		msoEffectFilmGrain = 9, msoEffectGlass = 10, msoEffectGlowDiffused = 11, msoEffectGlowEdges = 12,
		msoEffectLightScreen = 13, msoEffectLineDrawing = 14, msoEffectMarker = 15, msoEffectMosiaicBubbles = 16,
		msoEffectPaintBrush = 17, msoEffectPaintStrokes = 18, msoEffectPastelsSmooth = 19, msoEffectPencilGrayscale = 20,
		msoEffectPencilSketch = 21, msoEffectPhotocopy = 22, msoEffectPlasticWrap = 23, msoEffectSaturation = 24,
		msoEffectSharpenSoften = 25, msoEffectTexturizer = 26, msoEffectWatercolorSponge = 27
	}

	public enum MsoPresetCamera { msoPresetCameraMixed = -2, msoCameraLegacyObliqueFront = 5, msoCameraLegacyPerspectiveFront = 14, msoCameraOrthographicFront = 19, msoCameraPerspectiveFront = 48 }

	public enum MsoPresetTextEffectShape { msoTextEffectShapeMixed = -2, msoTextEffectShapePlainText = 1 }

	public enum MsoShapeStyleIndex { msoShapeStyleMixed = -2, msoShapeStyleNotAPreset = 0, msoShapeStylePreset1 = 1, msoShapeStylePreset2 = 2, msoShapeStylePreset3 = 3 }

	public enum MsoTextOrientation
	{
		msoTextOrientationMixed = -2, msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
		msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5, msoTextOrientationHorizontalRotatedFarEast = 6
	}

	// The add-in names the slots both ways (msoThemeDark1 and msoText1): the second names are aliases of the same values.
	public enum MsoThemeColorSchemeIndex
	{
		msoThemeDark1 = 1, msoThemeLight1 = 2, msoThemeDark2 = 3, msoThemeLight2 = 4, msoThemeAccent1 = 5, msoThemeAccent2 = 6,
		msoThemeAccent3 = 7, msoThemeAccent4 = 8, msoThemeAccent5 = 9, msoThemeAccent6 = 10, msoThemeHyperlink = 11,
		msoThemeFollowedHyperlink = 12,
		msoText1 = 1, msoBackground1 = 2, msoText2 = 3, msoBackground2 = 4, msoAccent1 = 5, msoAccent2 = 6, msoAccent3 = 7,
		msoAccent4 = 8, msoAccent5 = 9, msoAccent6 = 10, msoHyperlink = 11, msoFollowedHyperlink = 12
	}

	public enum MsoThemeColorIndex
	{
		msoThemeColorMixed = -2, msoNotThemeColor = 0, msoThemeColorDark1 = 1, msoThemeColorLight1 = 2, msoThemeColorDark2 = 3,
		msoThemeColorLight2 = 4, msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6, msoThemeColorAccent3 = 7,
		msoThemeColorAccent4 = 8, msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10, msoThemeColorHyperlink = 11,
		msoThemeColorFollowedHyperlink = 12, msoThemeColorText1 = 13, msoThemeColorBackground1 = 14,
		msoThemeColorText2 = 15, msoThemeColorBackground2 = 16
	}

	public enum MsoPictureColorType { msoPictureMixed = -2, msoPictureAutomatic = 1, msoPictureGrayscale = 2, msoPictureBlackAndWhite = 3, msoPictureWatermark = 4 }

	public enum MsoAutoSize { msoAutoSizeMixed = -2, msoAutoSizeNone = 0, msoAutoSizeShapeToFitText = 1, msoAutoSizeTextToFitShape = 2 }

	public enum MsoFlipCmd { msoFlipHorizontal = 0, msoFlipVertical = 1 }

	public enum MsoScaleFrom { msoScaleFromTopLeft = 0, msoScaleFromMiddle = 1, msoScaleFromBottomRight = 2 }
}
