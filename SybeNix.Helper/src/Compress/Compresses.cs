/*
 * Counts and removes six categories of presentation content through helper classes, five of them
 * applied slide by slide and one applied to each design. GetCount walks every slide and every
 * design of the active presentation and sums each helper's Count into a dictionary with fixed
 * keys. Slimming walks the slides returned by GetSlideRange and calls Drops only for the
 * categories whose flag is set, then handles designs last. Both methods first refresh the shared
 * static width and height, which build the Size passed to SlideOutCompress.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SybeNix.Helper.Compress
{
    /// <summary>
    /// 用于批量减容的控制类
    /// </summary>
    class Compresses : SlideBases
    {
        #region 属性

        /// <summary>
        /// 宽度
        /// </summary>
        private static int width;

        /// <summary>
        /// 高度
        /// </summary>
        private static int height;

        /// <summary>
        /// 实例
        /// </summary>
        private static Compresses _instance;
        /// <summary>
        /// The single instance is created on first access and the same object is returned
        /// afterwards.
        /// </summary>
        internal static Compresses Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Compresses();
                }
                return _instance;
            }
        }
        #endregion

        #region 统计

        /// <summary>
        /// 统计
        /// </summary>
        internal Dictionary<string, int> GetCount(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            int isfixedAnimo = 0;
            int layoutNotCommonNum = 0;
            int commnetNum = 0;
            int remarkNum = 0;
            int noMasterNum = 0;
            int layoutNotUse = 0;
            // All six keys are added with zero up front, so a caller gets the full set even when
            // the method returns early at the null range check.
            Dictionary<string, int> counts = new Dictionary<string, int>();
            counts.Add("anmitNum", isfixedAnimo);
            counts.Add("postilNum", commnetNum);
            counts.Add("noDisCommNum", layoutNotCommonNum);
            counts.Add("remarkNum", remarkNum);
            counts.Add("slideOutNum", noMasterNum);
            counts.Add("noLayoutNum", layoutNotUse);

            // PageSetup gives sizes as floats, and the cast truncates them; for example, 540.5
            // becomes 540.
            height = (int)app.ActivePresentation.PageSetup.SlideHeight;
            width = (int)app.ActivePresentation.PageSetup.SlideWidth;

            SlideRange SldRng = null;
            // Range() with no arguments covers every slide in the presentation.
            SldRng = app.ActiveWindow.Presentation.Slides.Range();//全部幻灯片
            if (SldRng == null) return counts;
            Microsoft.Office.Interop.PowerPoint.DocumentWindow window = app.ActiveWindow;
            Microsoft.Office.Interop.PowerPoint.Designs pDesigns = window.Presentation.Designs;
            // OfType keeps only the items of the COM collection that are Slide objects.
            IEnumerable<Slide> slides = SldRng.OfType<Slide>(); ;
            Size size = new Size(width, height);
            // Each helper is created fresh for every slide, and the running totals add up across
            // slides; for example, a helper returning 2 on one slide and 3 on the next gives 5.
            foreach (Slide slide in slides)
            {
                AnmitCompress anmit = new AnmitCompress();
                isfixedAnimo += anmit.Count(slide);
                PostilCompress postils = new PostilCompress();
                commnetNum += postils.Count(slide);
                NoDisCommCompress noDisComm = new NoDisCommCompress();
                layoutNotCommonNum += noDisComm.Count(slide);
                RemarkCompress remarks = new RemarkCompress();
                remarkNum += remarks.Count(slide);
                SlideOutCompress slideOuts = new SlideOutCompress(size);
                noMasterNum += (slideOuts.Count(slide));
            }
            // Designs are counted once each, separately from the slides.
            foreach (Design design in pDesigns)
            {
                NoLayoutCompress noLay = new NoLayoutCompress();
                layoutNotUse += (noLay.Count(design));
            }
            // The dictionary held copies of the starting zeros, so the final totals must be
            // written back explicitly.
            counts["anmitNum"] = isfixedAnimo;
            counts["postilNum"] = commnetNum;
            counts["noDisCommNum"] = layoutNotCommonNum;
            counts["remarkNum"] = remarkNum;
            counts["slideOutNum"] = noMasterNum;
            counts["noLayoutNum"] = layoutNotUse;
            return counts;
        }
        #endregion

        #region 减容方法

        /// <summary>
        /// 内容减容
        /// </summary>
        /// <param name="_allPptParam">参数</param>
        /// <param name="isChecked">选中项</param>
        internal void Slimming(Microsoft.Office.Interop.PowerPoint.Application app, SlidesModel _allPptParam, bool[] isChecked)
        {
            height = (int)app.ActivePresentation.PageSetup.SlideHeight;
            width = (int)app.ActivePresentation.PageSetup.SlideWidth;

            Microsoft.Office.Interop.PowerPoint.DocumentWindow window = app.ActiveWindow;
            Microsoft.Office.Interop.PowerPoint.Designs pDesigns = window.Presentation.Designs;
            // Unlike GetCount, the slides here come from GetSlideRange using _allPptParam rather
            // than the whole presentation.
            IEnumerable<Slide> slides = GetSlideRange(app, _allPptParam);
            Size size = new Size(width, height);
            foreach (Slide slide in slides)
            {
                // Flags 0 to 4 select the per-slide categories in the same order as the GetCount
                // keys, and flag 5 selects the design pass. The array needs at least six entries.
                if (isChecked[0])
                {
                    AnmitCompress anmit = new AnmitCompress();
                    anmit.Drops(slide);
                }
                if (isChecked[1])
                {
                    PostilCompress postils = new PostilCompress();
                    postils.Drops(slide);
                }
                if (isChecked[2])
                {
                    NoDisCommCompress noDisComm = new NoDisCommCompress();
                    noDisComm.Drops(slide);
                }
                if (isChecked[3])
                {
                    RemarkCompress remarks = new RemarkCompress();
                    remarks.Drops(slide);
                }
                if (isChecked[4])
                {
                    SlideOutCompress slideOuts = new SlideOutCompress(size);
                    slideOuts.Drops(slide);
                }
            }

            // Index 5 is read even when no slides were returned, and the design pass runs only
            // after every slide pass has finished.
            if (isChecked[5])
            {
                foreach (Design design in pDesigns)
                {
                    NoLayoutCompress noLay = new NoLayoutCompress();
                    noLay.Drops(design);
                }
            }
        }
        #endregion
    }
}
