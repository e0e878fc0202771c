using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using SybeNix.Helper;
using SybeNix.Helper.Compress;
using SybeNix.Helper.Export;
using SybeNix.Helper.History;
using SybeNix.Helper.Unify;
using SybeNix.Module;
using SybeNix.Module.Enum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SybeNix.Addin.Controller
{
    /// <summary>
    /// The plugin jobs of the companion's tool dialogs (ids 20001-20045 and 20063): each event is
    /// parsed, the Helper part's work runs with its data, and a sync request is answered.
    /// PowerPoint only; other hosts leave these events unhandled.
    /// </summary>
    partial class ToolController
    {
        /// <summary>
        /// Colours collected for the unify-colour dialog; change and locate act on this collection.
        /// </summary>
        private UnifyColor unifyColor = null;

        /// <summary>
        /// Document check of the presentation; made by the check's init and kept for the fixes.
        /// </summary>
        private Optimize optimize = null;

        private Dictionary<uint, Func<EventData, bool>> plugins = null;

        private bool OnPluginMessage(EventData message)
        {
            Application app = module.PptApp;
            if (app == null)
                return false;
            if (plugins == null)
                plugins = PluginHandlers();
            Func<EventData, bool> handler;
            return plugins.TryGetValue(message.EventId, out handler) && handler(message);
        }

        /// <summary>
        /// Parses the event, runs the work and answers when the request was sent sync. A failing
        /// work is logged, and the answer keeps the failure code the work set before it failed.
        /// </summary>
        private static bool Handle<T>(EventData message, Action<T> work) where T : EventSyncTpl, new()
        {
            T evt = new T();
            if (!evt.FromEventData(message))
                return true;
            try
            {
                work(evt);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, typeof(T).Name + " 异常");
            }
            evt.SendResponse();
            return true;
        }

        private Dictionary<uint, Func<EventData, bool>> PluginHandlers()
        {
            Func<Application> App = () => module.PptApp;
            Func<string> DeckName = () => Path.GetFileNameWithoutExtension(App().ActivePresentation.Name);
            return new Dictionary<uint, Func<EventData, bool>>
            {
                // 1 slimming
                { EventIds.EEventExportZipPptInit, m => Handle<EventZipPptInit>(m, e =>
                    {
                        Dictionary<string, int> counts = Compresses.Instance.GetCount(App());
                        e.Response.fileName = App().ActivePresentation.Name;
                        e.Response.anmitNum = counts["anmitNum"];
                        e.Response.postilNum = counts["postilNum"];
                        e.Response.noDisCommNum = counts["noDisCommNum"];
                        e.Response.remarkNum = counts["remarkNum"];
                        e.Response.slideOutNum = counts["slideOutNum"];
                        e.Response.noLayoutNum = counts["noLayoutNum"];
                    }) },
                { EventIds.EEventExportZipPpt, m => Handle<EventZipPpt>(m, e =>
                    {
                        // The answer counts what went: the counts before less the counts after.
                        Dictionary<string, int> before = Compresses.Instance.GetCount(App());
                        SlidesModel range = SlideRange(new SlidesModel(), App(), (int)e.Data.nSlideRange, e.Data.strSlideNo, e.Data.bContain);
                        Compresses.Instance.Slimming(App(), range, new bool[] { e.Data.Anmit, e.Data.Postil, e.Data.NoDisComm, e.Data.Remark, e.Data.SlideOutComm, e.Data.NoLayout });
                        Dictionary<string, int> after = Compresses.Instance.GetCount(App());
                        e.Response.anmitNum = before["anmitNum"] - after["anmitNum"];
                        e.Response.postilNum = before["postilNum"] - after["postilNum"];
                        e.Response.noDisCommNum = before["noDisCommNum"] - after["noDisCommNum"];
                        e.Response.remarkNum = before["remarkNum"] - after["remarkNum"];
                        e.Response.slideOutNum = before["slideOutNum"] - after["slideOutNum"];
                        e.Response.noLayoutNum = before["noLayoutNum"] - after["noLayoutNum"];
                        e.Response.optiNum = before.Values.Sum() - after.Values.Sum();
                    }) },
                // 2 picture compression: a compressed copy at strPath
                { EventIds.EEventExportZipPicComp, m => Handle<EventPicCompre>(m, e =>
                    {
                        ImageCompress.TipNotify failed = tip => e.Response.nRet = 1;
                        ImageCompress.updateNotify += failed;
                        try
                        {
                            ImageCompress.CompressImg(App(), e.Data.strPath, e.Data.quality);
                        }
                        finally
                        {
                            ImageCompress.updateNotify -= failed;
                        }
                    }) },
                // 3 export; each init answers the deck's name
                { EventIds.EEventExportPicInit, m => Handle<EventExportPicInit>(m, e => e.Response.slideName = DeckName()) },
                { EventIds.EEventExportVideoInit, m => Handle<EventExportVideoInit>(m, e => e.Response.slideName = DeckName()) },
                { EventIds.EEventExportAllPptInit, m => Handle<EventExportAllPPTInit>(m, e => e.Response.slideName = DeckName()) },
                { EventIds.EEventExportOnlyReadPptInit, m => Handle<EventExportOnlyReadPPTInit>(m, e => e.Response.slideName = DeckName()) },
                { EventIds.EEventExportPic, m => Handle<EventExportPic>(m, e =>
                    {
                        e.Response.nRet = 1;
                        ExportPicModel model = SlideRange(new ExportPicModel { StrFilePath = e.Data.picPath }, App(), e.Data.nSlideRange, e.Data.strSlideNo, e.Data.bContain);
                        if (e.Data.picWidth > 0)
                            model.IntWidth = e.Data.picWidth;
                        new ExportPic().ExportImgClick(App(), model);
                        e.Response.nRet = 0;
                    }) },
                { EventIds.EEventExportVideo, m => Handle<EventExportVideo>(m, e =>
                    {
                        // The video is made in the background; its watcher opens the file when done.
                        new ExportVideo().VideoClick(App(), new ExportVideoModel
                        {
                            StrFilePath = e.Data.path,
                            BTime = e.Data.btime,
                            IntHigh = e.Data.nHigh,
                            IntFramesPerSecond = e.Data.nFrame,
                            IntQuality = e.Data.nQuali,
                            IntSlideDuration = e.Data.nPageSec,
                        });
                    }) },
                { EventIds.EEventExportAllPpt, m => Handle<EventExportAllPPT>(m, e =>
                    {
                        e.Response.nRet = 1;
                        ExportAllPPTModel model = SlideRange(new ExportAllPPTModel { StrExportPath = e.Data.path }, App(), (int)e.Data.slideType, e.Data.slideNO, e.Data.bContain);
                        new ExportAllPpt().AllPPTClick(App(), model);
                        e.Response.nRet = 0;
                    }) },
                // 4 unify font, paragraphs and colours
                { EventIds.EEventUnfiyFontInit, m => Handle<EventUnifyFontInit>(m, e =>
                    {
                        UnifyFont unify = new UnifyFont();
                        string cnFontName = "";
                        string enFontName = "";
                        unify.GetCurFont(App(), new UnifyFontModel(), ref cnFontName, ref enFontName);
                        e.Response.cnFontName = cnFontName;
                        e.Response.enFontName = enFontName;
                        e.Response.fontNames = unify.GetFontsName().ToArray();
                    }) },
                { EventIds.EEventUnifyFont, m => Handle<EventUnifyFont>(m, e =>
                    {
                        e.Response.code = 1;
                        UnifyFontModel model = SlideRange(new UnifyFontModel
                        {
                            StrChFontName = e.Data.bSelCnFont != 0 ? e.Data.strCnFontName ?? "" : "",
                            StrEnFontName = e.Data.bSelEnFont != 0 ? e.Data.strEnFontName ?? "" : "",
                            BTheme = e.Data.bTheme != 0,
                        }, App(), e.Data.nSlideRange, e.Data.strSlideNo, e.Data.bContain);
                        new UnifyFont().SetUnifyFont(App(), model);
                        e.Response.code = 0;
                    }) },
                { EventIds.EEventUnfiyParagInit, m => Handle<EventUnifyParagInit>(m, e =>
                    {
                        new UnifyFormParag().GetLineInfoData(App(), ref e.Response.spWithIn, ref e.Response.spAfter, ref e.Response.spBefore);
                    }) },
                { EventIds.EEventUnfiyParag, m => Handle<EventUnifyParag>(m, e =>
                    {
                        e.Response.nRet = 1;
                        UnifyFormParagModel model = SlideRange(new UnifyFormParagModel
                        {
                            Fh = e.Data.rowledge,
                            FpDisAfter = e.Data.DisAfter,
                            FpDisBefore = e.Data.DisBefore,
                        }, App(), e.Data.nSlideRange, e.Data.strSlideNo, e.Data.bContain);
                        new UnifyFormParag().UnifyPara(App(), model);
                        e.Response.nRet = 0;
                    }) },
                { EventIds.EEventUnifyColorInit, m => Handle<EventUnifyColorInit>(m, e =>
                    {
                        // Theme colours answered; the deck's colours (all slides) sent as a notice.
                        unifyColor = new UnifyColor();
                        e.Response.colors = unifyColor.GetThemeColor(App()).ToArray();
                        unifyColor.GetUsedColor1(App(), new UnifyColorModel());
                        SendUsedColors(e.Data.ppthWnd, new EventUnifyColor().Data);
                    }) },
                { EventIds.EEventUnfiyColor, m => Handle<EventUnifyColor>(m, e =>
                    {
                        // Collects again with the dialog's kinds and range, and sends the colours.
                        UnifyColorModel model = SlideRange(new UnifyColorModel
                        {
                            BFill = e.Data.bfill,
                            BLine = e.Data.bline,
                            BText = e.Data.btext,
                            BThreeD = e.Data.bthreeD,
                            BShadow = e.Data.bshade,
                        }, App(), e.Data.nSlideRange, e.Data.strSlideNo, e.Data.bContain);
                        unifyColor = new UnifyColor();
                        unifyColor.GetThemeColor(App());
                        unifyColor.GetUsedColor1(App(), model);
                        SendUsedColors(e.Data.DirectHwnd, e.Data);
                    }) },
                { EventIds.EEventUnifyColorNotify, m => Handle<EventUnifyColorNotify>(m, e =>
                    {
                        // Each colour with its new value; ModiColor takes those that are theme colours.
                        e.Response.id = 1;
                        if (unifyColor == null)
                            return;
                        List<ColorInfoModel> colorInfos = (e.Data.colorInfos ?? new EventUnifyColorNotify.ColorInfo1[0]).Select(c => new ColorInfoModel
                        {
                            IntColorValue = c.colorValue,
                            IntNewColorValue = c.nNewColorValue,
                            BThmemColor = c.bThmemColor,
                            ColorItemList = (c.colorItems ?? new EventUnifyColorNotify.ColorItem1[0]).Where(i => i != null).Select(i => new ColorItemModel
                            {
                                ColorKindType = (ColorKindEnum)i.colorType,
                                StrName = i.strname,
                                StrParentName = i.strParentName,
                                IntSlideIndex = i.nSlideIndex,
                                IntColorValue = i.colorValue,
                            }).ToList(),
                        }).ToList();
                        unifyColor.ModiColor(colorInfos);
                        e.Response.id = 0;
                    }) },
                { EventIds.EEventUnifyColorProPos, m => Handle<EventUnifyColorProPos>(m, e =>
                    {
                        e.Response.code = -1;
                        if (unifyColor == null)
                            return;
                        e.Response.code = -2;
                        unifyColor.ColorPos(App(), e.Data.nSlideNo, e.Data.nType, e.Data.nColor);
                        e.Response.code = 0;
                    }) },
                // 5 document check and optimise
                { EventIds.EEventDocCheckInit, m => Handle<EventDocCheckInit>(m, e => DocCheckInit(App(), e)) && DocCheck(App(), false) },
                { EventIds.EEventDocSendCheckNoDlg, m => Handle<CEventDocSendCheckNoDlg>(m, e =>
                    {
                        if (optimize == null)
                            optimize = new Optimize(App()) { Enable = true };
                    }) && DocCheck(App(), true) },
                { EventIds.EEventDocOptiFont, m => Handle<EventDocOptiFont>(m, e =>
                    {
                        e.Response.code = 1;
                        Optimize check = optimize ?? (optimize = new Optimize(App()));
                        Dictionary<int, List<int>> slides = new Dictionary<int, List<int>>();
                        foreach (EventDocOptiFont.TagSlideData slide in e.Data.tagSlideDatas ?? new EventDocOptiFont.TagSlideData[0])
                        {
                            EventDocOptiFont.TagEleData[] eles = slide.tagEleDatas ?? new EventDocOptiFont.TagEleData[0];
                            slides[App().ActivePresentation.Slides.FindBySlideID(slide.nSlideID).SlideIndex] = eles.Select(x => x.nEleID).ToList();
                            // The fonts chosen in the dialog replace the theme fonts found at init.
                            foreach (EventDocOptiFont.TagEleData ele in eles)
                            {
                                if (!string.IsNullOrEmpty(ele.strCnFontName)) check._TextFont.ThemeFont = ele.strCnFontName;
                                if (!string.IsNullOrEmpty(ele.strEnFontName)) check._TextFont.EnThemeFont = ele.strEnFontName;
                            }
                        }
                        check.OptimizeFont(slides);
                        e.Response.nGradeNum = check.OptimizeFontScore;
                        e.Response.code = 0;
                    }) },
                { EventIds.EEventDocOptiPara, m => Handle<EventDocOptiPara>(m, e =>
                    {
                        e.Response.code = 1;
                        Optimize check = optimize ?? (optimize = new Optimize(App()));
                        List<int> slides = new List<int>();
                        foreach (EventDocOptiPara.TagEleData slide in e.Data.tagSlideDatas ?? new EventDocOptiPara.TagEleData[0])
                        {
                            slides.Add(App().ActivePresentation.Slides.FindBySlideID(slide.nSlideID).SlideIndex);
                            SetParagraph(check, slide.paraInfo?.nHandJu, slide.paraInfo?.nDuanJu1, slide.paraInfo?.nDuanJu2);
                        }
                        check.OptimizeGaragraph(slides);
                        e.Response.nGradeNum = check.OptimizeGaragraphScore;
                        e.Response.code = 0;
                    }) },
                { EventIds.EEventDocOptiColor, m => Handle<EventDocOptiColor>(m, e =>
                    {
                        e.Response.code = 1;
                        Optimize check = optimize ?? (optimize = new Optimize(App()));
                        EventDocOptiColor.TagSlideData[] datas = e.Data.slidesData ?? new EventDocOptiColor.TagSlideData[0];
                        List<int> slides = datas.Select(x => App().ActivePresentation.Slides.FindBySlideID(x.nSlideID).SlideIndex).ToList();
                        string xmlPath = datas.Select(x => x.strXmlPath).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? check.ColorPath;
                        check.OptimizeColors(slides, xmlPath);
                        e.Response.nGradeNum = check.OptimizeColorScore;
                        e.Response.code = 0;
                    }) },
                { EventIds.EEventCloseNotify, m => Handle<CEventCloseNotify>(m, e =>
                    {
                        if (optimize != null)
                            optimize.QuitCheck = true;
                        optimize = null;
                    }) },
                // 6 picture effects
                { EventIds.EEventPaussianBlue, m => Handle<EventPaussianBlue>(m, e =>
                    {
                        if (imageDeal == null)
                            imageDeal = new SybeNix.Helper.ImageDeal();
                        ImageDeal.TipNotify tip = info => { e.Response.nRet = 1; TipNotify(info); };
                        imageDeal.updateNotify += tip;
                        try
                        {
                            imageDeal.VirtualBlur(App(), e.Data.xuhuaValue);
                        }
                        finally
                        {
                            imageDeal.updateNotify -= tip;
                        }
                    }) },
                // 7 deleting a recent-file entry from the registry
                { EventIds.EEventDelRegeditItemNotify, m => Handle<CEventDelRegeditItemNotify>(m, e =>
                    {
                        e.Response.code = 1;
                        new FileHistoryHelper().DelRegItem(e.Data.strregpath, e.Data.strregitem);
                        e.Response.code = 0;
                    }) },
            };
        }

        /// <summary>
        /// The events' range: 0 the selected slides, 3 the slides strSlideNo names ("1,3:5"), any
        /// other value the whole presentation. With bContain false the named slides are the ones
        /// left out.
        /// </summary>
        private static T SlideRange<T>(T model, Application app, int nSlideRange, string strSlideNo, bool bContain) where T : SlidesModel
        {
            model.SlideSelectionType = nSlideRange == 0 ? SlideSelectionTypeEnum.Selected : nSlideRange == 3 ? SlideSelectionTypeEnum.Range : SlideSelectionTypeEnum.All;
            model.StrSlideNum = strSlideNo ?? "";
            if (nSlideRange == 3 && !bContain)
            {
                SlidesModel named = new SlidesModel { SlideSelectionType = SlideSelectionTypeEnum.Range, StrSlideNum = model.StrSlideNum, IsHiddenPage = true };
                List<int> left = new SlideBases().GetSlideRange(app, named).Select(x => x.SlideIndex).ToList();
                model.StrSlideNum = string.Join(",", Enumerable.Range(1, app.ActivePresentation.Slides.Count).Except(left));
            }
            return model;
        }

        /// <summary>
        /// Sends the collected colours to the companion as an EventUnifyColorNotify.
        /// </summary>
        private void SendUsedColors(int hwnd, EventUnifyColor.TagRecvData kinds)
        {
            new EventUnifyColorNotify
            {
                Data = new EventUnifyColorNotify.TagRecvData
                {
                    DirectHwnd = hwnd,
                    bfill = kinds.bfill,
                    bline = kinds.bline,
                    btext = kinds.btext,
                    bthreeD = kinds.bthreeD,
                    bshade = kinds.bshade,
                    nSlideRange = kinds.nSlideRange,
                    strSlideNo = kinds.strSlideNo,
                    bContain = kinds.bContain,
                    colorInfos = unifyColor.GetColorslist().Select(c => new EventUnifyColorNotify.ColorInfo1
                    {
                        colorValue = c.IntColorValue,
                        nNewColorValue = c.IntNewColorValue,
                        bThmemColor = c.BThmemColor,
                        colorItems = c.ColorItemList.Select(i => new EventUnifyColorNotify.ColorItem1
                        {
                            colorType = (int)i.ColorKindType,
                            strname = i.StrName,
                            strParentName = i.StrParentName,
                            nSlideIndex = i.IntSlideIndex,
                            colorValue = i.IntColorValue,
                        }).ToArray(),
                    }).ToArray(),
                },
            }.Send();
        }

        /// <summary>
        /// Starts a check: the fonts and paragraph spacing it checks against (the theme fonts when
        /// none are given) and the colour scheme; answers the fonts, the scheme file and its picture.
        /// </summary>
        private void DocCheckInit(Application app, EventDocCheckInit e)
        {
            e.Response.code = 1;
            optimize = new Optimize(app) { Enable = true };
            if (!string.IsNullOrEmpty(e.Data.fontInfo?.strcnFontName))
                optimize._TextFont.ThemeFont = e.Data.fontInfo.strcnFontName;
            if (!string.IsNullOrEmpty(e.Data.fontInfo?.strenFontName))
                optimize._TextFont.EnThemeFont = e.Data.fontInfo.strenFontName;
            SetParagraph(optimize, e.Data.paraInfo?.nHandJu, e.Data.paraInfo?.nDuanJu1, e.Data.paraInfo?.nDuanJu2);
            if (!string.IsNullOrEmpty(e.Data.strXmlPath))
            {
                optimize.ColorPath = e.Data.strXmlPath;
                optimize.GetThemeColors();
            }
            string picPath = "";
            optimize.GetThemeColorImage(ref picPath);
            e.Response.fontNames = optimize.GetFontsName().ToArray();
            e.Response.strXmlPath = optimize.ColorPath;
            e.Response.strpicPath = picPath;
            e.Response.code = 0;
        }

        /// <summary>
        /// Line spacing (nHandJu) and the spacing before (nDuanJu1) and after (nDuanJu2) paragraphs,
        /// in the companion's numbers.
        /// </summary>
        private static void SetParagraph(Optimize check, int? nHandJu, int? nDuanJu1, int? nDuanJu2)
        {
            if (nHandJu == null || check._TextGaragraph == null)
                return;
            check._TextGaragraph.RowSpacing = nHandJu.Value;
            check._TextGaragraph.GaragraphBefore = nDuanJu1.Value;
            check._TextGaragraph.GaragraphAfter = nDuanJu2.Value;
        }

        /// <summary>
        /// Runs the font, paragraph and colour checks and sends their results (nGradeNum: the number
        /// of slides found), then the finish notice; without the dialog only the running count.
        /// </summary>
        private bool DocCheck(Application app, bool noDialog)
        {
            Optimize check = optimize;
            if (check == null)
                return true;
            int hwnd = (int)HwndCommon.GetHWnd(app.ActiveWindow);
            int found = 0;
            try
            {
                List<SlideObject> fonts = new List<SlideObject>();
                check.CheckPressentationFont(ref fonts);
                found += fonts.Count;
                if (noDialog)
                    new CEventDocCheckNoDlg { Data = { nGradeNum = found, DirectHwnd = hwnd } }.Send();
                else
                    new EventDocCheckFont { Data = { nGradeNum = fonts.Count, DirectHwnd = hwnd, slidesData = fonts.Select(s => new EventDocCheckFont.TagSlideData
                    {
                        nSlideID = int.Parse(s.SlideId),
                        strPicPath = s.FontImagePath,
                        eles = s.dicTypeFonts.Select(kv => new EventDocCheckFont.TagEleData
                        {
                            nEleID = int.Parse(kv.Key.Split(',')[1]),
                            strEleName = kv.Key.Split(',')[0],
                            strFontNames = kv.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                        }).ToArray(),
                    }).ToArray() } }.Send();

                List<SlideObject> paragraphs = new List<SlideObject>();
                check.CheckPressentationGaragraph(ref paragraphs);
                found += paragraphs.Count;
                if (noDialog)
                    new CEventDocCheckNoDlg { Data = { nGradeNum = found, DirectHwnd = hwnd } }.Send();
                else
                    new EventDocCheckPara { Data = { nGradeNum = paragraphs.Count, DirectHwnd = hwnd, slidesData = paragraphs.Select(s => new EventDocCheckPara.TagSlideData
                    {
                        nSlideID = int.Parse(s.SlideId),
                        nEleCount = int.Parse(s.GaragraphCount),
                        strPicPath = s.GaragraphImagePath,
                    }).ToArray() } }.Send();

                List<SlideObject> colors = new List<SlideObject>();
                check.CheckPressentationColor(ref colors);
                found += colors.Count;
                if (noDialog)
                    new CEventDocCheckNoDlg { Data = { nGradeNum = found, DirectHwnd = hwnd } }.Send();
                else
                    new EventDocCheckColor { Data = { nGradeNum = colors.Count, DirectHwnd = hwnd, slidesData = colors.Select(s => new EventDocCheckColor.TagSlideData
                    {
                        nSlideID = int.Parse(s.SlideId),
                        strPicPath1 = s.ColorImagePath,
                        strPicPath2 = s.NewColorImagePath,
                    }).ToArray() } }.Send();
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "DocCheck 异常");
            }
            if (noDialog)
                new CEventDocFinishNoDlg { Data = { DirectHwnd = hwnd } }.Send();
            else
                new CEventCheckFinish { Data = { DirectHwnd = hwnd } }.Send();
            return true;
        }
    }
}
