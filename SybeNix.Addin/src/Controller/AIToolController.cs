/*
 * Holds a PowerPoint add-in controller that answers server events and ribbon commands and can
 * remove tagged gradient background shapes from the active presentation's slide-master layouts. It
 * reaches PowerPoint through the AddinModule in the module field, which either constructor sets,
 * so the instance methods need that module before they touch the application. Layout cleanup
 * relies on the static tag checks, which catch COM errors and report false.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using AddinExpress.MSO;
using SybeNix.Event.Events;
using SybeNix.Event;
using SybeNix.Helper.Unify;


namespace SybeNix.Addin.Controller
{
    /// <summary>
    /// 用AI工具製作的投影片
    /// </summary>
    class AIToolController
    {
        #region fields
        private AddinModule module;
        /// <summary>
        /// 可優化的投影片
        /// </summary>
        private Dictionary<int, Optimize> dicOptimize = new Dictionary<int, Optimize>();

        #endregion

        #region constructor
        // for out-process edition
        public AIToolController()
        {
            // The parameterless constructor takes the module's current instance, while the
            // internal one receives the module directly.
            this.module = AddinModule.CurrentInstance;
        }
        // for in-process edition
        internal AIToolController(AddinModule addinModule)
        {
            this.module = addinModule;
        }
        #endregion

        #region getter
        /// <summary>
        /// Read once per instance from the TEMP environment variable, and null if that variable is
        /// unset.
        /// </summary>
        readonly string TempPath = System.Environment.GetEnvironmentVariable("TEMP");
        #endregion

        #region method
        /// <summary>
        /// 伺服器端發送資訊
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        internal bool OnServerMessage(EventData message)
        {
            // Without a module the message is refused with false. Every other path returns true,
            // whether or not the user-info update parses.
            if (module == null)
            {
                return false;
            }
            if (message.EventId == EventIds.EEventUpdateUserInfo)
            {   // 更新使用者資訊
                var eventData = new EventUpdateUserInfo();
                // Data is read only after FromEventData reports success, so the VIP status is
                // taken only inside this branch.
                if (eventData.FromEventData(message))
                {
                     var newState = eventData.Data.member_vip_status;
                    if (newState == eventData.Data.member_vip_status)
                    {
                        return true; // vip狀態沒變動不做處理
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 副檔名
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetExtName(string filePath)
        {
            // Returns the text from the last dot to the end, dot included, so "C:\a\deck.pptx"
            // gives ".pptx". The path must contain a dot, because otherwise LastIndexOf returns -1
            // and Substring rejects that start index.
            return filePath.Substring(filePath.LastIndexOf("."), filePath.Length - filePath.LastIndexOf("."));
        }

        /// <summary>
        /// 移除PPT中空白版面
        /// </summary>
        private void ChangeCustomLayOut()
        {
            //設定要變更投影片版面配置的簡報
            Presentation pptPresetation = module.PptApp.ActivePresentation;

            //先找到母片對物件，主投影片內容不知道怎麼去比較，如果是底圖的填滿顏色
            List<CustomLayout> listDel = new List<CustomLayout>();
            foreach (CustomLayout item in pptPresetation.SlideMaster.CustomLayouts)
            {
                //建立版面配置內的所有形狀集合
                List<Shape> ls = new List<Shape>();

                // Shapes are copied into a list first so that deleting them does not disturb the
                // collection being enumerated.
                foreach (Shape item1 in item.Shapes)
                {
                    ls.Add(item1);
                }

                //先刪除版面中的形狀
                foreach (Shape shape in ls)
                {
                    if (CheckShapeTags(shape, "GradienBackSp"))
                    {
                        shape.Delete();

                        //再來看看是不是有投影片有還在用空白，沒有的話，才刪除這個版面設定
                        bool is_Use = false;
                        // Slides are matched to this layout by Index. If any slide still uses it,
                        // only the tagged shape is removed and the layout stays.
                        foreach (Slide item1 in pptPresetation.Slides)
                        {
                            if (item1.CustomLayout.Index == item.Index)
                            {
                                is_Use = true;
                                break;
                            }
                        }

                        //如果是已經沒有被使用的
                        if (!is_Use)
                        {
                            listDel.Add(item);
                            // Once the layout is queued for deletion, its remaining shapes are not
                            // examined.
                            break;
                        }
                    }
                }
            }

            //刪除不要的版面配置
            for (int i = 0; i < listDel.Count; i++)
            {
                // Layouts are deleted only after the walk over CustomLayouts ends, so the master's
                // collection does not change while it is enumerated.
                listDel[i].Delete();
            }
        }
        /// <summary>
        /// 檢查有沒有指定的TAG
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        internal static bool CheckShapeTags(Microsoft.Office.Interop.PowerPoint.Shape shape, string Name)
        {
            // Any COM error while reading the shape's tags yields false.
            try
            {
                //檢查有沒有這個設定
                return CheckTagName(shape.Tags, Name);
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// 檢查有沒有指定的TAG
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        internal static bool CheckTagName(Microsoft.Office.Interop.PowerPoint.Tags tags, string Name)
        {
            try
            {
                // Tags are indexed from 1 to Count. The wanted name is upper-cased before
                // comparing, so "GradienBackSp" matches a stored "GRADIENBACKSP".
                for (int i = 1; i <= tags.Count; i++)
                {
                    if (tags.Name(i) == Name.ToUpper())
                    {
                        return true;
                    }
                }
            }
            catch
            {

            }
            return false;
        }
        internal bool OnRibbonActionCommon(IRibbonControl control)
        {
            string idTag = control.Id;
            // Every control id, including Ribbon_AIToolDoc, falls through to break, so the method
            // returns false for all controls.
            switch (idTag)
            {
                case "Ribbon_AIToolDoc":
                default:
                    break;
            }

            return false;
        }
        #endregion
    }
}
