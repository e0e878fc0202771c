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

        /// <summary>
        /// Each event is parsed, the work runs with its data, and a sync request is answered. A
        /// failing work is logged, and the answer keeps the failure code the work set before it failed.
        /// </summary>
        private bool OnPluginMessage(EventData message)
        {
            bool ret = false;
            Application pptApp = module.PptApp;
            // With no PowerPoint application, nothing is handled and the event is left to other
            // handlers.
            if (pptApp == null)
                return ret;

            // 1 slimming
            if (message.EventId == EventIds.EEventExportZipPptInit)
            {
                EventZipPptInit sendData = new EventZipPptInit();
                // An event that fails to parse gets no answer, but it still counts as handled.
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // The six keys are read by name; a key the dictionary lacks throws here,
                        // and the answer goes out with the counts it had before.
                        Dictionary<string, int> counts = Compresses.Instance.GetCount(pptApp);
                        sendData.Response.fileName = pptApp.ActivePresentation.Name;
                        sendData.Response.anmitNum = counts["anmitNum"];
                        sendData.Response.postilNum = counts["postilNum"];
                        sendData.Response.noDisCommNum = counts["noDisCommNum"];
                        sendData.Response.remarkNum = counts["remarkNum"];
                        sendData.Response.slideOutNum = counts["slideOutNum"];
                        sendData.Response.noLayoutNum = counts["noLayoutNum"];
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportZipPptInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportZipPpt)
            {
                EventZipPpt sendData = new EventZipPpt();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // The answer counts what went: the counts before less the counts after.
                        Dictionary<string, int> before = Compresses.Instance.GetCount(pptApp);
                        // The slimming uses the companion's range; the counts before and after are
                        // taken over the whole deck.
                        SlidesModel range = SlideRange(new SlidesModel(), pptApp, (int)sendData.Data.nSlideRange, sendData.Data.strSlideNo, sendData.Data.bContain);
                        Compresses.Instance.Slimming(pptApp, range, new bool[] { sendData.Data.Anmit, sendData.Data.Postil, sendData.Data.NoDisComm, sendData.Data.Remark, sendData.Data.SlideOutComm, sendData.Data.NoLayout });
                        Dictionary<string, int> after = Compresses.Instance.GetCount(pptApp);
                        // Each count is what the slimming removed. With 10 animations before and 4
                        // after, anmitNum is 6.
                        sendData.Response.anmitNum = before["anmitNum"] - after["anmitNum"];
                        sendData.Response.postilNum = before["postilNum"] - after["postilNum"];
                        sendData.Response.noDisCommNum = before["noDisCommNum"] - after["noDisCommNum"];
                        sendData.Response.remarkNum = before["remarkNum"] - after["remarkNum"];
                        sendData.Response.slideOutNum = before["slideOutNum"] - after["slideOutNum"];
                        sendData.Response.noLayoutNum = before["noLayoutNum"] - after["noLayoutNum"];
                        // The total runs over every value in the dictionaries, not only the six
                        // keys named above.
                        sendData.Response.optiNum = before.Values.Sum() - after.Values.Sum();
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportZipPpt 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 2 picture compression: a compressed copy at strPath
            else if (message.EventId == EventIds.EEventExportZipPicComp)
            {
                EventPicCompre sendData = new EventPicCompre();
                if (sendData.FromEventData(message))
                {
                    // 1 until the copy is written; the compression tells of its own failure by a tip.
                    bool failed = false;
                    // The lambda captures the local, so only tips raised during this call mark it
                    // failed.
                    ImageCompress.TipNotify tip = info => failed = true;
                    // The handler is added before the try and removed in the finally. Without
                    // that, each event would leave its handler on the static event, and later
                    // compressions would call it too.
                    ImageCompress.updateNotify += tip;
                    try
                    {
                        // This stays 1 when CompressImg throws. It becomes 0 only when the call
                        // returns and no tip came.
                        sendData.Response.nRet = 1;
                        ImageCompress.CompressImg(pptApp, sendData.Data.strPath, sendData.Data.quality);
                        sendData.Response.nRet = failed ? 1 : 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportZipPicComp 异常");
                    }
                    finally
                    {
                        ImageCompress.updateNotify -= tip;
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 3 export; each init answers the deck's name
            else if (message.EventId == EventIds.EEventExportPicInit)
            {
                EventExportPicInit sendData = new EventExportPicInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // Only the bare name is answered: "Deck.pptx" gives "Deck".
                        sendData.Response.slideName = Path.GetFileNameWithoutExtension(pptApp.ActivePresentation.Name);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportPicInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportVideoInit)
            {
                EventExportVideoInit sendData = new EventExportVideoInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        sendData.Response.slideName = Path.GetFileNameWithoutExtension(pptApp.ActivePresentation.Name);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportVideoInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportAllPptInit)
            {
                EventExportAllPPTInit sendData = new EventExportAllPPTInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        sendData.Response.slideName = Path.GetFileNameWithoutExtension(pptApp.ActivePresentation.Name);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportAllPptInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportPic)
            {
                EventExportPic sendData = new EventExportPic();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // This stays 1 unless the export returns.
                        sendData.Response.nRet = 1;
                        ExportPicModel model = SlideRange(new ExportPicModel { StrFilePath = sendData.Data.picPath }, pptApp, sendData.Data.nSlideRange, sendData.Data.strSlideNo, sendData.Data.bContain);
                        // A width of zero or less leaves the model's own width.
                        if (sendData.Data.picWidth > 0)
                            model.IntWidth = sendData.Data.picWidth;
                        new ExportPic().ExportImgClick(pptApp, model);
                        sendData.Response.nRet = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportPic 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportVideo)
            {
                EventExportVideo sendData = new EventExportVideo();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // The video is made in the background; its watcher opens the file when done.
                        new ExportVideo().VideoClick(pptApp, new ExportVideoModel
                        {
                            StrFilePath = sendData.Data.path,
                            BTime = sendData.Data.btime,
                            IntHigh = sendData.Data.nHigh,
                            IntFramesPerSecond = sendData.Data.nFrame,
                            IntQuality = sendData.Data.nQuali,
                            IntSlideDuration = sendData.Data.nPageSec,
                        });
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportVideo 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventExportAllPpt)
            {
                EventExportAllPPT sendData = new EventExportAllPPT();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // This stays 1 unless the export returns.
                        sendData.Response.nRet = 1;
                        // The range here comes from slideType and slideNO, not nSlideRange.
                        ExportAllPPTModel model = SlideRange(new ExportAllPPTModel { StrExportPath = sendData.Data.path }, pptApp, (int)sendData.Data.slideType, sendData.Data.slideNO, sendData.Data.bContain);
                        new ExportAllPpt().AllPPTClick(pptApp, model);
                        sendData.Response.nRet = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventExportAllPpt 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 4 unify font, paragraphs and colours
            else if (message.EventId == EventIds.EEventUnfiyFontInit)
            {
                EventUnifyFontInit sendData = new EventUnifyFontInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        UnifyFont unify = new UnifyFont();
                        // Start values for the ref arguments; they are answered as they are if
                        // GetCurFont leaves them.
                        string cnFontName = "";
                        string enFontName = "";
                        unify.GetCurFont(pptApp, new UnifyFontModel(), ref cnFontName, ref enFontName);
                        sendData.Response.cnFontName = cnFontName;
                        sendData.Response.enFontName = enFontName;
                        sendData.Response.fontNames = unify.GetFontsName().ToArray();
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnfiyFontInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnifyFont)
            {
                EventUnifyFont sendData = new EventUnifyFont();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // This stays 1 unless the fonts are set without throwing.
                        sendData.Response.code = 1;
                        UnifyFontModel model = SlideRange(new UnifyFontModel
                        {
                            StrChFontName = sendData.Data.bSelCnFont != 0 ? sendData.Data.strCnFontName ?? "" : "",
                            StrEnFontName = sendData.Data.bSelEnFont != 0 ? sendData.Data.strEnFontName ?? "" : "",
                            BTheme = sendData.Data.bTheme != 0,
                        }, pptApp, sendData.Data.nSlideRange, sendData.Data.strSlideNo, sendData.Data.bContain);
                        new UnifyFont().SetUnifyFont(pptApp, model);
                        sendData.Response.code = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnifyFont 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnfiyParagInit)
            {
                EventUnifyParagInit sendData = new EventUnifyParagInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // The spacings are written straight into the answer's fields.
                        new UnifyFormParag().GetLineInfoData(pptApp, ref sendData.Response.spWithIn, ref sendData.Response.spAfter, ref sendData.Response.spBefore);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnfiyParagInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnfiyParag)
            {
                EventUnifyParag sendData = new EventUnifyParag();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // This stays 1 unless the spacing is set without throwing.
                        sendData.Response.nRet = 1;
                        UnifyFormParagModel model = SlideRange(new UnifyFormParagModel
                        {
                            Fh = sendData.Data.rowledge,
                            FpDisAfter = sendData.Data.DisAfter,
                            FpDisBefore = sendData.Data.DisBefore,
                        }, pptApp, sendData.Data.nSlideRange, sendData.Data.strSlideNo, sendData.Data.bContain);
                        new UnifyFormParag().UnifyPara(pptApp, model);
                        sendData.Response.nRet = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnfiyParag 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnifyColorInit)
            {
                EventUnifyColorInit sendData = new EventUnifyColorInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // Theme colours answered; the deck's colours (all slides) sent as a notice.
                        unifyColor = new UnifyColor();
                        // The answer holds the theme colours; the collector is kept for later
                        // change and locate events.
                        sendData.Response.colors = unifyColor.GetThemeColor(pptApp).ToArray();
                        unifyColor.GetUsedColor1(pptApp, new UnifyColorModel());
                        // A fresh event's Data gives the default kinds and range that the notice
                        // echoes back.
                        SendUsedColors(sendData.Data.ppthWnd, new EventUnifyColor().Data);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnifyColorInit 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnfiyColor)
            {
                EventUnifyColor sendData = new EventUnifyColor();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // Collects again with the dialog's kinds and range, and sends the colours.
                        UnifyColorModel model = SlideRange(new UnifyColorModel
                        {
                            BFill = sendData.Data.bfill,
                            BLine = sendData.Data.bline,
                            BText = sendData.Data.btext,
                            BThreeD = sendData.Data.bthreeD,
                            BShadow = sendData.Data.bshade,
                        }, pptApp, sendData.Data.nSlideRange, sendData.Data.strSlideNo, sendData.Data.bContain);
                        // A new collector each time, so change and locate act only on the latest
                        // collection.
                        unifyColor = new UnifyColor();
                        // The theme colours are read before the used colours, in the same order as
                        // at init.
                        unifyColor.GetThemeColor(pptApp);
                        unifyColor.GetUsedColor1(pptApp, model);
                        // The dialog's own kinds and range are echoed back in the notice.
                        SendUsedColors(sendData.Data.DirectHwnd, sendData.Data);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnfiyColor 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnifyColorNotify)
            {
                EventUnifyColorNotify sendData = new EventUnifyColorNotify();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // Each colour with its new value; ModiColor takes those that are theme colours.
                        sendData.Response.id = 1;
                        if (unifyColor != null)
                        {
                            // Missing arrays become empty and null items are skipped. The cast to
                            // ColorKindEnum takes any int unchecked.
                            List<ColorInfoModel> colorInfos = (sendData.Data.colorInfos ?? new EventUnifyColorNotify.ColorInfo1[0]).Select(c => new ColorInfoModel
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
                            sendData.Response.id = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnifyColorNotify 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventUnifyColorProPos)
            {
                EventUnifyColorProPos sendData = new EventUnifyColorProPos();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // -1 means no colours have been collected, -2 means locating threw, and 0
                        // means done.
                        sendData.Response.code = -1;
                        if (unifyColor != null)
                        {
                            sendData.Response.code = -2;
                            unifyColor.ColorPos(pptApp, sendData.Data.nSlideNo, sendData.Data.nType, sendData.Data.nColor);
                            sendData.Response.code = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventUnifyColorProPos 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 5 document check and optimise
            else if (message.EventId == EventIds.EEventDocCheckInit)
            {
                EventDocCheckInit sendData = new EventDocCheckInit();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        DocCheckInit(pptApp, sendData);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventDocCheckInit 异常");
                    }
                    sendData.SendResponse();
                }
                // This runs after the answer is sent and outside the parse check, so the companion
                // gets the init answer before any check notice. It runs even when the event did
                // not parse, using whatever check is kept; DocCheck does nothing when none is
                // kept.
                DocCheck(pptApp, false);
                ret = true;
            }
            else if (message.EventId == EventIds.EEventDocSendCheckNoDlg)
            {
                CEventDocSendCheckNoDlg sendData = new CEventDocSendCheckNoDlg();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // A check that already exists is kept with its settings. Only when none
                        // exists is a new enabled one made.
                        if (optimize == null)
                            optimize = new Optimize(pptApp) { Enable = true };
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventDocSendCheckNoDlg 异常");
                    }
                    sendData.SendResponse();
                }
                DocCheck(pptApp, true);
                ret = true;
            }
            else if (message.EventId == EventIds.EEventDocOptiFont)
            {
                EventDocOptiFont sendData = new EventDocOptiFont();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        sendData.Response.code = 1;
                        // The fix reuses the check from init, so the fonts and spacing set there
                        // still apply. When none is kept, a new one is made without setting
                        // Enable.
                        Optimize check = optimize ?? (optimize = new Optimize(pptApp));
                        Dictionary<int, List<int>> slides = new Dictionary<int, List<int>>();
                        foreach (EventDocOptiFont.TagSlideData slide in sendData.Data.tagSlideDatas ?? new EventDocOptiFont.TagSlideData[0])
                        {
                            EventDocOptiFont.TagEleData[] eles = slide.tagEleDatas ?? new EventDocOptiFont.TagEleData[0];
                            // The companion names slides by ID, and the fix takes indices. A slide
                            // sent twice keeps only its last element list.
                            slides[pptApp.ActivePresentation.Slides.FindBySlideID(slide.nSlideID).SlideIndex] = eles.Select(x => x.nEleID).ToList();
                            // The fonts chosen in the dialog replace the theme fonts found at init.
                            foreach (EventDocOptiFont.TagEleData ele in eles)
                            {
                                // The fonts are written into the shared check, so the last
                                // non-empty name wins for all slides. It also stays for later
                                // fixes.
                                if (!string.IsNullOrEmpty(ele.strCnFontName)) check._TextFont.ThemeFont = ele.strCnFontName;
                                if (!string.IsNullOrEmpty(ele.strEnFontName)) check._TextFont.EnThemeFont = ele.strEnFontName;
                            }
                        }
                        check.OptimizeFont(slides);
                        sendData.Response.nGradeNum = check.OptimizeFontScore;
                        sendData.Response.code = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventDocOptiFont 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventDocOptiPara)
            {
                EventDocOptiPara sendData = new EventDocOptiPara();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        sendData.Response.code = 1;
                        Optimize check = optimize ?? (optimize = new Optimize(pptApp));
                        List<int> slides = new List<int>();
                        foreach (EventDocOptiPara.TagEleData slide in sendData.Data.tagSlideDatas ?? new EventDocOptiPara.TagEleData[0])
                        {
                            slides.Add(pptApp.ActivePresentation.Slides.FindBySlideID(slide.nSlideID).SlideIndex);
                            // Spacing is set on the shared check once per slide, so the last
                            // slide's values apply to every slide in the list.
                            SetParagraph(check, slide.paraInfo?.nHandJu, slide.paraInfo?.nDuanJu1, slide.paraInfo?.nDuanJu2);
                        }
                        check.OptimizeGaragraph(slides);
                        sendData.Response.nGradeNum = check.OptimizeGaragraphScore;
                        sendData.Response.code = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventDocOptiPara 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventDocOptiColor)
            {
                EventDocOptiColor sendData = new EventDocOptiColor();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        sendData.Response.code = 1;
                        Optimize check = optimize ?? (optimize = new Optimize(pptApp));
                        EventDocOptiColor.TagSlideData[] datas = sendData.Data.slidesData ?? new EventDocOptiColor.TagSlideData[0];
                        List<int> slides = datas.Select(x => pptApp.ActivePresentation.Slides.FindBySlideID(x.nSlideID).SlideIndex).ToList();
                        // The first non-empty path any slide sends is used; otherwise the scheme
                        // file kept from init.
                        string xmlPath = datas.Select(x => x.strXmlPath).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? check.ColorPath;
                        check.OptimizeColors(slides, xmlPath);
                        sendData.Response.nGradeNum = check.OptimizeColorScore;
                        sendData.Response.code = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventDocOptiColor 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            else if (message.EventId == EventIds.EEventCloseNotify)
            {
                CEventCloseNotify sendData = new CEventCloseNotify();
                if (sendData.FromEventData(message))
                {
                    // The old check is told to quit and then dropped. The next fix or check event
                    // builds a new Optimize, so fonts and spacing set before are lost.
                    if (optimize != null)
                        optimize.QuitCheck = true;
                    optimize = null;
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 6 picture effects
            else if (message.EventId == EventIds.EEventPaussianBlue)
            {
                EventPaussianBlue sendData = new EventPaussianBlue();
                if (sendData.FromEventData(message))
                {
                    // Made on the first blur and kept for the later ones.
                    if (imageDeal == null)
                        imageDeal = new SybeNix.Helper.ImageDeal();
                    // The tip marks the answer failed and also passes the text on to TipNotify.
                    ImageDeal.TipNotify tip = info => { sendData.Response.nRet = 1; TipNotify(info); };
                    // imageDeal lives across events, so the handler must come off in the finally.
                    // Otherwise every later blur would also fire this event's tip.
                    imageDeal.updateNotify += tip;
                    try
                    {
                        imageDeal.VirtualBlur(pptApp, sendData.Data.xuhuaValue);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventPaussianBlue 异常");
                    }
                    finally
                    {
                        imageDeal.updateNotify -= tip;
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // 7 deleting a recent-file entry from the registry
            else if (message.EventId == EventIds.EEventDelRegeditItemNotify)
            {
                CEventDelRegeditItemNotify sendData = new CEventDelRegeditItemNotify();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // This stays 1 unless the registry item is deleted without throwing.
                        sendData.Response.code = 1;
                        new FileHistoryHelper().DelRegItem(sendData.Data.strregpath, sendData.Data.strregitem);
                        sendData.Response.code = 0;
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "CEventDelRegeditItemNotify 异常");
                    }
                    sendData.SendResponse();
                }
                ret = true;
            }
            // true for every event id listed above, whether or not it parsed or its work
            // succeeded.
            return ret;
        }

        /// <summary>
        /// The events' range: 0 the selected slides, 3 the slides strSlideNo names ("1,3:5"), any
        /// other value the whole presentation. With bContain false the named slides are the ones
        /// left out.
        /// </summary>
        private static T SlideRange<T>(T model, Application app, int nSlideRange, string strSlideNo, bool bContain) where T : SlidesModel
        {
            // 0 means the selected slides, 3 means the slides strSlideNo names, and any other
            // value means all slides.
            model.SlideSelectionType = nSlideRange == 0 ? SlideSelectionTypeEnum.Selected : nSlideRange == 3 ? SlideSelectionTypeEnum.Range : SlideSelectionTypeEnum.All;
            // A null list becomes "", so the helpers never get null.
            model.StrSlideNum = strSlideNo ?? "";
            if (nSlideRange == 3 && !bContain)
            {
                // The named slides are resolved by the helper's own range rules, and their indices
                // are taken away from the whole deck.
                SlidesModel named = new SlidesModel { SlideSelectionType = SlideSelectionTypeEnum.Range, StrSlideNum = model.StrSlideNum, IsHiddenPage = true };
                List<int> left = new SlideBases().GetSlideRange(app, named).Select(x => x.SlideIndex).ToList();
                // Slide indices are 1-based. With 5 slides and "2,4" left out, the range becomes
                // "1,3,5". Except also drops duplicates. When every slide is named, the range is
                // "".
                model.StrSlideNum = string.Join(",", Enumerable.Range(1, app.ActivePresentation.Slides.Count).Except(left));
            }
            return model;
        }

        /// <summary>
        /// Sends the collected colours to the companion as an EventUnifyColorNotify.
        /// </summary>
        private void SendUsedColors(int hwnd, EventUnifyColor.TagRecvData kinds)
        {
            // This reads unifyColor, so callers must set it first. Both callers make it just
            // before.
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
            // This stays 1 unless every step below returns.
            e.Response.code = 1;
            // The check is replaced before anything below can throw, so a failing init still
            // leaves a new enabled check for the DocCheck call that follows the answer.
            optimize = new Optimize(app) { Enable = true };
            // An empty or missing name keeps the theme font the check found.
            if (!string.IsNullOrEmpty(e.Data.fontInfo?.strcnFontName))
                optimize._TextFont.ThemeFont = e.Data.fontInfo.strcnFontName;
            if (!string.IsNullOrEmpty(e.Data.fontInfo?.strenFontName))
                optimize._TextFont.EnThemeFont = e.Data.fontInfo.strenFontName;
            SetParagraph(optimize, e.Data.paraInfo?.nHandJu, e.Data.paraInfo?.nDuanJu1, e.Data.paraInfo?.nDuanJu2);
            // The scheme is read only from a given file; otherwise ColorPath keeps what Optimize
            // set.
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
            // Callers pass all three from one paraInfo. A missing paraInfo makes all three null
            // and leaves the spacing as it is.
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
        private void DocCheck(Application app, bool noDialog)
        {
            // Read into a local once, so every step below uses the same check.
            Optimize check = optimize;
            if (check == null)
                return;
            // Every notice of this run goes to the window that is active when it starts.
            int hwnd = (int)HwndCommon.GetHWnd(app.ActiveWindow);
            // A running total over the three checks. With 2 font slides, 1 paragraph slide and 3
            // colour slides, the no-dialog notices carry 2, then 3, then 6. The dialog notices
            // carry each check's own count.
            int found = 0;
            try
            {
                List<SlideObject> fonts = new List<SlideObject>();
                check.CheckPressentationFont(ref fonts);
                found += fonts.Count;
                // Without the dialog, only the running count is sent after each check.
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
            // The finish notice is sent even when a check threw, so the companion always gets an
            // end to the run.
            if (noDialog)
                new CEventDocFinishNoDlg { Data = { DirectHwnd = hwnd } }.Send();
            else
                new CEventCheckFinish { Data = { DirectHwnd = hwnd } }.Send();
        }
    }
}
