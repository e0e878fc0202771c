/*
 * Collects the colours used in a PowerPoint presentation, groups them into palette entries, and
 * can rewrite them to theme colours or select the shape that uses one. GetUsedColor walks the
 * shapes of the slides in the chosen range, plus every master and custom layout, and turns groups,
 * SmartArt, text, tables, shadows and 3-D effects into one list of colour formats held in
 * cfModelList. UnifySlideColor filters that list by colour kind and slide range, removes
 * duplicates and builds colorInfoList, which GetColorslist hands out. GetThemeColor must run
 * before ModiColor or the theme lookups, because they search its ten cached scheme colours;
 * ModiColor and ColorPos also need a prior GetUsedColor.
 */
using ColorMine.ColorSpaces;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper.Format;
using SybeNix.Module;
using SybeNix.Module.Enum;
using SybeNix.Module.Format;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace SybeNix.Helper.Unify
{
    /// <summary>
    /// Inherits GetSlideRange from SlideBases, which picks the slides a run covers from the unify
    /// parameters.
    /// </summary>
    internal class UnifyColor : SlideBases
    {
        /// <summary>
        /// Assigned in GetUsedColor; ModiTheme and the Office version check in ColorFormatModelList
        /// read it, so both need that call first or they hit a null reference.
        /// </summary>
        private Application _app = null;
        /// <summary>
        /// 统一色彩参数
        /// </summary>
        private UnifyColorModel _unifyColorPara;
        
        /// <summary>
        /// Every colour format found by the last GetUsedColor call, unfiltered: it still holds
        /// master, layout and switched-off kinds, and ModiColor, ColorPos and testColor search this
        /// full list.
        /// </summary>
        private List<ColorFormatModel> cfModelList;

        /// <summary>
        /// Ten scheme colours cached by GetThemeColor in the order Dark1, Light1, Dark2, Light2,
        /// Accent1 to Accent6; a colour's 1-based position here is the value written to
        /// ObjectThemeColor.
        /// </summary>
        private List<int> themeColors;

        /// <summary>
        /// 备选颜色表，按某主题色修改的颜色（取主题色117色系）
        /// </summary>
        private List<ColorInfoModel> colorInfoList = new List<ColorInfoModel>();


        /// <summary>
        /// Slide range from the last GetUsedColor call; UnifySlideColor and ColorPos enumerate it
        /// again.
        /// </summary>
        private IEnumerable<Slide> ISlides;
        private List<Slide> Slides = null;


        /// <summary>
        /// HSV copies of themeColors, built lazily by GetThemeSame1.
        /// </summary>
        private List<SybeNix.Common.ColorHSV> colorHSVs = new List<ColorHSV>();



        internal UnifyColor()
        {
            Slides = null;
        }
        /// <summary>
        /// Returns the field itself, not a copy; UnifySlideColor clears and refills this same list,
        /// so a caller holding it sees each rebuild.
        /// </summary>
        internal List<ColorInfoModel> GetColorslist()
        {
            return this.colorInfoList;
        }
        internal void ModiTheme()
        {
            // Needs _app from an earlier GetUsedColor call; the cached themeColors list is not
            // updated here, so GetThemeColor must run again before any lookup that should see the
            // new Accent6 value.
            Microsoft.Office.Core.ThemeColorScheme sheme = this._app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            Microsoft.Office.Core.ThemeColor color = sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6);
            color.RGB = 255;
        }
        /// <summary>
        /// 获取自由色板A
        /// </summary>
        internal List<int> GetThemeColor(Application _app)
        {
            // Order matters: the 1-based position of each scheme colour in this list lines up with
            // the Office MsoThemeColorIndex values (Dark1 is 1, Accent6 is 10), which ModiColor
            // and testColor write to ObjectThemeColor.
            List<int> themeColors = new List<int>();
            Microsoft.Office.Core.ThemeColorScheme sheme = _app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5).RGB);
            themeColors.Add(sheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
            // GetThemeIndexByColor, GetThemeSame and GetThemeSame1 read this cache; without this
            // call they iterate a null list.
            this.themeColors = themeColors;
           
            return themeColors;

        }
        
        /// <summary>
        /// Exact-match search: on the first equal value it sets nIndexValue to that 1-based
        /// position and returns true; with no match nIndexValue keeps its incoming value and false
        /// comes back. A value equal to both Dark1 and Dark2 resolves to the earlier slot, 1.
        /// </summary>
        private bool GetThemeIndexByColor(int nCValue, ref int nIndexValue)
        {
            bool b = false;
            int nTmp = 1;
            foreach (int nValue in this.themeColors)
            {
                if (nValue == nCValue)
                {
                    b = true;
                    nIndexValue = nTmp;
                    break;
                }
                nTmp = nTmp + 1;

            }
            return b;
        }
        /// <summary>
        /// Nearest-colour search: nIndexValue ends as the 1-based slot with the smallest absolute
        /// difference between packed integer values, ties keeping the earlier slot. Example:
        /// themeColors starting 0, 16777215 and nCValue 100 give differences 100 and 16777115, so
        /// the index is 1. The answer comes only through nIndexValue; the returned flag stays
        /// false.
        /// </summary>
        private bool GetThemeSame(int nCValue, ref int nIndexValue)
        {
            bool b = false;

            int nTmp = 1;
            // Starting ceiling for the difference; if no slot comes in below it, nIndexValue is
            // left unchanged.
            int nmin = 16581375;//颜色最大差值取整
            foreach (int nValue in this.themeColors)
            {
                int ncool = Math.Abs(nValue - nCValue);
                if (ncool < nmin)// 按三原色求出的差距
                {
                    nIndexValue = nTmp;
                    nmin = ncool;
                }
                nTmp = nTmp + 1;

            }
           
            return b;
        }

        /// <summary>
        /// The similarity decision itself is made by ColorConst.GetbSame1, given the cached HSV
        /// list and the colour to test.
        /// </summary>
        private bool GetThemeSame1(ColorConst colorConst, SybeNix.Common.ColorHSV hsv1)
        {
            bool b = false;

            // The HSV cache is filled only while empty, so a later GetThemeColor call after a
            // theme change does not refresh it.
            if (this.colorHSVs.Count == 0)
            {

                foreach (int nValue in this.themeColors)
                {
                    SybeNix.Common.ColorHSV hsv= SybeNix.Common.ColorHelper.RgbToHsv(Color.FromArgb(nValue));
                    colorHSVs.Add(hsv);
                }

            }
            if (colorConst.GetbSame1(this.colorHSVs, hsv1))
            {
                b = true;
            }


            return b;
        }


        /// <summary>
        /// 取色第一步
        /// </summary>
        /// <param name="app"></param>
        /// <param name="unifyColor"></param>
        internal void GetUsedColor1(Application app, UnifyColorModel unifyColor)
        {
            // Collects the colour formats and then rebuilds colorInfoList from them; GetUsedColor2
            // does only the collection step.
            GetUsedColor(app, unifyColor);
            UnifySlideColor();
        }

        /// <summary>
        /// 取色第二步
        /// </summary>
        /// <param name="app"></param>
        /// <param name="unifyColor"></param>
        internal void GetUsedColor2(Application app, UnifyColorModel unifyColor)
        {
            GetUsedColor(app, unifyColor);
        }

        internal void GetUsedColor(Application app, UnifyColorModel unifyColor)
        {
            
            // The parameters must be stored before the scan below, because ColorFormatModelList
            // reads the text, shadow and 3-D switches and _app while the list is built.
            this._unifyColorPara = unifyColor;
            this._app = app;

            if (this.Slides != null) this.Slides.Clear();
            if (this.cfModelList != null) this.cfModelList.Clear();
            

            // The base class chooses the slide range from the unify parameters; masters and
            // layouts below are added whichever range is chosen.
            ISlides = base.GetSlideRange(this._app, unifyColor);


            List<ShapeModel> shapeModels = new List<ShapeModel>();
            foreach (Slide _slide in ISlides)
            {
                // Each slide shape carries its slide, its SlideIndex and the slide name, which
                // later feed the colour items and ColorPos.
                shapeModels.AddRange(_slide.Shapes.OfType<Shape>().Select(x => new ShapeModel(x, _slide, _slide.SlideIndex, _slide.Name)));
            }

            // Every design's master and its custom layouts are scanned too, with slide index 0, so
            // ColorPos with slide number 0 finds their colours.
            foreach (Design design in _app.ActivePresentation.Designs.OfType<Design>())
            {
                Master master = design.SlideMaster;

                shapeModels.AddRange(master.Shapes.OfType<Shape>().Select(x => new ShapeModel(x, master, 0, master.Name)));

                foreach (CustomLayout _customLayout in master.CustomLayouts.OfType<CustomLayout>())
                {
                    shapeModels.AddRange(_customLayout.Shapes.OfType<Shape>().Select(x => new ShapeModel(x, _customLayout, 0, _customLayout.Name)));
                }
            }

            // Each top-level shape expands into zero or more colour formats; ColorFormatModels
            // opens groups.
            cfModelList = shapeModels.SelectMany(this.ColorFormatModels).ToList();
        }

        internal void UnifySlideColor()
        {
            // Returns without change when no GetUsedColor call has filled the list yet;
            // colorInfoList then keeps its earlier contents.
            if (this.cfModelList == null)
            {
                return;
            }
            // Materialised once, so the range test in the filter below checks a fixed list instead
            // of re-running the slide query for every colour.
            List<Slide> slides = ISlides.ToList();

            List<ColorFormatModel> cfModel = cfModelList.Where(
                
                cfItem =>
            {
                object obj = cfItem.ShapeModel.Parent;
                // The colour-kind switches filter the list in every mode; in SelectSlides mode
                // master and layout colours stay in it, in every other mode only colours whose
                // parent is a slide in the current range are kept.
                bool b = true;
                if (cfItem.ClrKind == ColorKindEnum.Fill && _unifyColorPara.BFill == false)
                {
                    b = false;
                }
                if (cfItem.ClrKind == ColorKindEnum.Line && _unifyColorPara.BLine == false)
                {
                    b = false;
                }
                if (cfItem.ClrKind == ColorKindEnum.Text && _unifyColorPara.BText == false)
                {
                    b = false;
                }
                if (cfItem.ClrKind == ColorKindEnum.ThreeDEffect && _unifyColorPara.BThreeD == false)
                {
                    b = false;
                }
                if (cfItem.ClrKind == ColorKindEnum.Shadow && _unifyColorPara.BShadow == false)
                {
                    b = false;
                }
                if (!b || _unifyColorPara.SlideSelectionType == SlideSelectionTypeEnum.SelectSlides)
                {
                    return b;
                }
                Slide parentSlide = obj as Slide;
                // Slides are matched by SlideID; formats whose parent is a master or layout fail
                // the cast and drop out here.
                return parentSlide != null && slides.Where(x => x.SlideID == parentSlide.SlideID).FirstOrDefault() != null;

            }
            ).ToList();

            // Keeps only the first format for each RGB and colour-kind pair across all slides, so
            // two shapes filled with the same colour become one item; gradient and transparency
            // play no part in this step.
            cfModel = cfModel.Distinct(new Compare()).ToList(); //颜色去重

            // Theme use is reduced to a flag: 0 when ObjectThemeColor is 0, otherwise 1.
            var linqAij = from _a in cfModel
                          select new { x = _a, ObjectThemeColor = _a.ColorFormat.ObjectThemeColor == 0 ? 0 : 1 };

            // Palette entries are keyed by theme flag, RGB, gradient and transparency, so one RGB
            // can yield several entries. Example: a fill and a text run both at RGB 100 with equal
            // gradient and transparency share one entry with two items, while a line at RGB 100
            // with a different gradient value forms a second entry.
            var comparer1 = from _a in linqAij
                            group _a
                            by new { _a.ObjectThemeColor,
                                _a.x.ColorFormat.Rgb,
                                _a.x.ColorFormat.nGradient,
                                _a.x.ColorFormat.fTransparency,
                            };




 
            var hslysG = comparer1.ToList();

            var qcolorG = cfModel.GroupBy(
                x =>
                new
                {
                    x.ColorFormat.Rgb,
                    x.ColorFormat.ObjectThemeColor
                }
                
                );


            
            var hslys = qcolorG.ToList();

            // Cleared in place rather than replaced, so references handed out by GetColorslist
            // stay valid.
            colorInfoList.Clear();
            List<ColorInfoModel> colorInfoListOriginal = new List<ColorInfoModel>();//原色系集合

            foreach (var hsl in hslysG)
            {
                

                ColorInfoModel colorInfo = new ColorInfoModel();
                colorInfo.BThmemColor = hsl.Key.ObjectThemeColor == 0 ? false : true;
                // The entry takes its RGB from the group key, so every item added below shares
                // that value.
                colorInfo.IntColorValue = hsl.Key.Rgb;

                

                foreach (var _colorFormat in hsl.ToList())
                {
 
                    ColorItemModel _item = new ColorItemModel();
                    // Each item records where the colour sits: shape name, parent name, colour
                    // kind and slide index, which is 0 for masters and layouts.
                    _item.StrName = _colorFormat.x.ShapeModel.InstanceName;
                    _item.StrParentName = _colorFormat.x.ShapeModel.ParentName;
                    _item.ColorKindType = _colorFormat.x.ClrKind;
                    _item.IntSlideIndex = _colorFormat.x.ShapeModel.SlideIndex;
                    _item.IntColorValue = colorInfo.IntColorValue;
                    colorInfo.ColorItemList.Add(_item);
                }
                colorInfoList.Add(colorInfo);
            }

            if (colorInfoList.Count() == 0)
            {
                colorInfoList.AddRange(colorInfoListOriginal);
            }
        }
        /// <summary>
        /// 实现次页没有同样颜色，修改颜色无效问题
        /// </summary>
        /// <param name="color"></param>
        private void testColor(Color color)
        {
            // The RGB triple is built from the Color channels in B, G, R order before conversion
            // to HSV, and the trace text logs the same order.
            ColorHSV hsv = ColorHelper.RgbToHsv(new SybeNix.Common.ColorRGB(color.B, color.G, color.R));

            string rgb = $"RGB: {color.B},{color.G},{color.R} ";
            string hsv1 = $"HSV: {hsv.H},{hsv.S},{hsv .V} ";

            ColorConst colorConst = new ColorConst();
            // A similar colour is only logged; formats are recoloured only when the theme has no
            // similar colour.
            if (this.GetThemeSame1(colorConst, hsv))
            {
                System.Diagnostics.Trace.WriteLine("相似 " + rgb + hsv1);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("不相似 " + rgb + hsv1);
                int tmp = 0;
                // tmp receives the 1-based nearest theme slot, which is then written as
                // ObjectThemeColor on every matching format.
                this.GetThemeSame(color.ToArgb(), ref tmp);
                System.Diagnostics.Trace.WriteLine($"主题 Index:{ tmp}");
                foreach (var cf in cfModelList)
                {

                    // Matches the exact packed value from ToArgb against the whole unfiltered
                    // cfModelList.
                    if (color.ToArgb() == cf.ColorFormat.Rgb)
                    {
                        // Only fills are screened: transparent or gradient fills are left alone,
                        // while lines, text and other kinds with this colour are recoloured.
                        if (cf.ClrKind == ColorKindEnum.Fill)
                        {
                            if (cf.ColorFormat.fTransparency > 0)
                            {
                                continue;// ignore transparency fills                          
                            }
                            if (cf.ColorFormat.nGradient > 0)
                            {
                                continue;// ignore gradients
                            }
                        }

                        object _color = cf.ColorFormat.Instance;

                        // Written through the SetProperty helper on the underlying Office colour
                        // object held in Instance.
                        _color.SetProperty("ObjectThemeColor", tmp, true);
                        // The Brightness and TintAndShade reset runs only for formats whose
                        // recorded theme colour is Light1.
                        if (cf.ColorFormat.ObjectThemeColor ==Microsoft. Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1)
                        {

                            _color.SetProperty("Brightness", 0, true);

                            // there's a strange effect that when setting ObjectThemeColor there's some random
                            // tinting applied. zero this out afterwards
                            _color.SetProperty("TintAndShade", 0, true);
                        }



                    }
                }
            }
            //;颜色数据irgb 255 bgr 65535
            //B G R 红色0XFF 绿色0XFF00 蓝色0XFF0000 transparency 透明度
        }

        /// <summary>
        /// 统一为色板颜色
        /// </summary>
        /// <param name="colorInfos"></param>
        internal void ModiColor(List<ColorInfoModel> colorInfos)
        {

            // Each entry's IntNewColorValue must equal one of the cached theme colours exactly;
            // any other value skips the entry without change, so GetThemeColor must have run
            // first.
            foreach (ColorInfoModel colorInfoModel in colorInfos)
            {

                int nIndexValue = 0;
                if (GetThemeIndexByColor(colorInfoModel.IntNewColorValue, ref nIndexValue) == false)
                {
                    continue;
                }
                List<ColorItemModel> colorItems = colorInfoModel.ColorItemList.ToList();
                foreach (ColorItemModel colorItem in colorItems)
                {
                    foreach (ColorFormatModel cf in cfModelList)
                    {
                        // Matching uses kind and original RGB only, over the full cfModelList:
                        // formats outside the slide range, on masters and layouts, or with a
                        // different gradient or transparency are rewritten too when kind and RGB
                        // agree. Two items of the same kind rewrite the same formats twice with
                        // the same value.
                        if (colorItem.ColorKindType == cf.ClrKind && colorInfoModel.IntColorValue == cf.ColorFormat.Rgb)
                        {

                            object _color = cf.ColorFormat.Instance;


                            // nIndexValue is the 1-based theme slot, which matches the Office
                            // theme colour index.
                            _color.SetProperty("ObjectThemeColor", nIndexValue, true);
                            // Same Light1 reset as in testColor.
                            if (cf.ColorFormat.ObjectThemeColor ==Microsoft.Office.Core.MsoThemeColorSchemeIndex.  msoThemeLight1)
                            {
                                _color.SetProperty("Brightness",0, true);
    

                                // there's a strange effect that when setting ObjectThemeColor there's some random
                                // tinting applied. zero this out afterwards
                                _color.SetProperty("TintAndShade", 0, true);
                            }

                        
                            
                        }
                    }
                    
                }
                
            }
        }
        /// <summary>
        /// 定位选择具体渐变类型的图形
        /// </summary>
        /// <param name="app"></param>
        /// <param name="nSlideNo"></param>
        /// <param name="nType">0 为fillColor 1为lineColor 2 为textColor</param>
        ///  <param name="nColor">为颜色</param>
        internal void ColorPos(Application app, int nSlideNo, int nType,int nColor)
        {
            // Slide number 0 skips slide selection, since masters and layouts were recorded with
            // index 0; otherwise the first slide in the current range with that SlideIndex is
            // selected.
            if( nSlideNo != 0)
            {
                foreach (var _Slide in ISlides)
                {
                    if (_Slide.SlideIndex == nSlideNo)
                    {
                        _Slide.Select();
                        break;
                    }
                }
            }





            // Looks for a format on that slide index whose colour kind, compared as an integer
            // with nType, and exact RGB both match; the break below ends the search after the
            // first successful selection.
            foreach (var cf in cfModelList)//获取颜色列表
            {
                if (cf.ShapeModel.SlideIndex == nSlideNo)
                {
                    if ((int)cf.ClrKind == nType )
                    {
                        if (cf.ColorFormat.Rgb == nColor)
                        {
 
                            // A selection that throws is swallowed and the search moves on to the
                            // next matching format.
                            try
                            {
                                object shape = cf.ShapeModel.Instance;

                                if (shape != null)
                                {
                                    if (shape is Shape _shape)
                                    {
                                        _shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                                        break;
                                    }

                                }
                            }catch(Exception)
                            {
 
                            }
                        }
                    }
                }
            }
        }

        private List<ColorFormatModel> ColorFormatModels(ShapeModel shapeModel)
        {
            List<ColorFormatModel> hglhgs = new List<ColorFormatModel>();

            string parentName = shapeModel.ParentName;
            // Groups are opened one level through GroupItems; each member is wrapped with the
            // group's parent, slide index and parent name, so its items point to the same place as
            // the group.
            if (shapeModel.Instance.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                foreach (Shape shape in shapeModel.Instance.GroupItems.OfType<Shape>())
                {
                    ShapeModel _shapeModel = new ShapeModel(shape, shapeModel.Parent, shapeModel.SlideIndex, parentName);
                    hglhgs.AddRange(ColorFormatModelList(_shapeModel));
                }
                return hglhgs;
            }
            else
            {
                hglhgs.AddRange(ColorFormatModelList(shapeModel));
                return hglhgs;
            }

        }
        private List<ColorFormatModel> ColorFormatModelList(ShapeModel shapeModel)
        {

            Shape shape = shapeModel.Instance;
            Microsoft.Office.Core.MsoShapeType shapeType = shape.Type;
            // Each check below is independent rather than else-if, so one shape can add formats
            // from several sources, such as an auto shape with text and a shadow.
            List<ColorFormatModel> hglhgs = new List<ColorFormatModel>();

            
           

            // Shape types with their own fill and line go through
            // ColorFormats.GetColorFormatsFromShape.
            if (shapeType == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoFreeform
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoLine
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoInk
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoInkComment
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoPicture
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
            {
                foreach (ColorFormatModel colorFormat in ColorFormats.GetColorFormatsFromShape(shape, shapeModel))
                {
                    hglhgs.Add(colorFormat);
                }
            }

            // && binds tighter than ||: the HasSmartArt test applies only above Office 2003, but a
            // shape whose type is SmartArt is scanned in any version.
            if (OfficeVersion.GetVersion(this._app) > OfficeVersion.Office2003 && shape.HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue
                || shapeType == Microsoft.Office.Core.MsoShapeType.msoSmartArt)
            {
                // For each node, both its text and its own shapes are collected, tagged with the
                // outer shapeModel.
                foreach (Microsoft.Office.Core.SmartArtNode node in shape.SmartArt.AllNodes.OfType<Microsoft.Office.Core.SmartArtNode>())
                {
                    foreach (ColorFormatModel colorFormat in ColorFormats.GetColorFormatsFromTextFrame(node.TextFrame2, shapeModel))
                    {
                        hglhgs.Add(colorFormat);
                    }

                    hglhgs.AddRange(node.Shapes.OfType<Microsoft.Office.Core.Shape> ().SelectMany(nodeShape => ColorFormats.GetColorFormatsFromShape(nodeShape, shapeModel)));

                }
            }

            // Text, shadow and 3-D are gated by their switches here; fills and lines are gathered
            // regardless and dropped later by the kind filter in UnifySlideColor.
            if (this._unifyColorPara.BText && shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                hglhgs.AddRange(ColorFormats.GetColorFormatsFromTextFrame(shape.TextFrame, shapeModel));
            }

            // Tables add each cell's fill and the line colour of every PpBorderType border of that
            // cell.
            if (shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue || shapeType == Microsoft.Office.Core.MsoShapeType.msoTable)
            {
                foreach (Row _row in shape.Table.Rows.OfType<Row>())
                {
                    foreach (Cell _cell in _row.Cells.OfType<Cell>())
                    {
                        
                        Shape tableCellShape = _cell.Shape;
                        hglhgs.AddRange(ColorFormats.FillsColor(new SybeNix.Module.Format.FillFormat(tableCellShape.Fill), shapeModel));
                       

                        // border colors
                        try
                        {
                            // A border lookup that throws is swallowed, so the scan carries on
                            // with the next cell.
                            hglhgs.AddRange(System.Enum.GetValues(typeof(PpBorderType)).OfType<PpBorderType>().SelectMany(borderType => ColorFormats.LinesColor(new SybeNix.Module.Format.LineFormat(_cell.Borders[borderType]), shapeModel)));
                        }
                        catch (Exception)
                        {
                        }

                      


                    }
                }
            }


            // A shadow adds its fore colour only when the switch is on and the shadow is visible.
            if (this._unifyColorPara.BShadow && shape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                hglhgs.Add(new ColorFormatModel(shape.Shadow.ForeColor, ColorKindEnum.Shadow, shapeModel));
            }
            if (this._unifyColorPara.BThreeD && shape.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {

                // A visible 3-D effect adds two formats, contour and extrusion, both of kind
                // ThreeDEffect.
                hglhgs.Add(new ColorFormatModel(shape.ThreeD.ContourColor, ColorKindEnum.ThreeDEffect, shapeModel));
                hglhgs.Add(new ColorFormatModel(shape.ThreeD.ExtrusionColor, ColorKindEnum.ThreeDEffect, shapeModel));
            }

            return hglhgs;
        }





        /// <summary>
        /// 颜色比较类
        /// </summary>
        internal class Compare : IEqualityComparer<ColorFormatModel>
        {
            /// <summary>
            /// Two formats are equal when RGB and colour kind match; theme use, gradient,
            /// transparency and owner shape are ignored, which lets Distinct merge the same colour
            /// across shapes.
            /// </summary>
            public bool Equals(ColorFormatModel x, ColorFormatModel y)
            {
                return x.ColorFormat.Rgb == y.ColorFormat.Rgb &&
                    x.ClrKind == y.ClrKind;
            }

            public int GetHashCode(ColorFormatModel obj)
            {
                // XOR of the two field hashes stays consistent with Equals, since equal pairs
                // always produce the same hash.
                return obj.ColorFormat.Rgb.GetHashCode() ^ obj.ClrKind.GetHashCode();
            }
        }
    }
}
