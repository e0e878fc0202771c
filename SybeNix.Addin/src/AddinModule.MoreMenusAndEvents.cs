/*
 * Fills pools of pre-built Word, Excel and PowerPoint ribbon controls from data objects and
 * forwards ribbon and host-application events to the shared _appManager. Most update methods first
 * hide every control in a pool, then assign data item i to control i until either the data or the
 * pool runs out, so stale entries from an earlier update never stay visible. Parent groups and
 * "more" controls are shown only after the loop has counted what actually loaded. Search boxes and
 * buttons all go through SearchByKey. PowerPoint new-presentation and open events are held back
 * while displayShow is non-empty.
 */
using AddinExpress.MSO;
using AddinExpress.WD;
using AddinExpress.PP;
using AddinExpress.XL;
using SybeNix.Helper;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace SybeNix.Addin
{
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        #region


        /// <summary>
        /// Applies the same data to three Excel button lists in turn, pairing item i with button i
        /// in each. Unlike the other update methods, nothing is hidden first, so an item without an
        /// icon, or a null or empty response, leaves the matching button as it was. With 5 items
        /// and a list of 3 buttons, only items 0 to 2 reach that list.
        /// </summary>
        internal void RibbonUpdateExcelMoreLiners(App.RibbonMoreLinersFuncs obj)
        {
            // Only obj and its list are checked here; obj.Data itself is read without a check.
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            if (obj.Data.data.Count <= 0)
            {
                return;
            }
            int ii = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                // Stops at the end of the button pool; extra data items are dropped, not an error.
                if (i >= _ribbonExcelMoresLiners.Count)
                {
                    break;
                }
                // Only the first icon of an item is passed on; items with an empty icon list are
                // skipped.
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonExcelMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ii++;
                    }
                }
            }
            // Second pass: the same items go to the start-menu copy of the buttons.
            ii = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonStartMenuExcelMoresLiners.Count)
                {
                    break;
                }
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonStartMenuExcelMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ii++;
                    }
                }
            }
            // Third pass: the same items go to the custom-menu copy of the buttons.
            ii = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonCusteomMenuExcelMoresLiners.Count)
                {
                    break;
                }
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonCusteomMenuExcelMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ii++;
                    }
                }
            }

        }
        /// <summary>
        /// Hides the Word side-panel button and the shared Insert AI group before any check, so a
        /// null response, an empty list or a false bInvalue leaves both hidden. Only the first data
        /// entry is used.
        /// </summary>
        internal void RibbonWordUpdatechat(App.RibbonChatGpt obj)
        {
            adxRibbonButton_word_OpenSide.Visible = false;
            adxRibbonGroup_Insert_ai.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            if (obj.Data.data.Count > 0)
            {
                if (obj.Data.data[0].bInvalue)
                {
                    // This call's result is ignored; the group's visibility depends only on the
                    // Insert button below.
                    updateChatButton(adxRibbonButton_word_OpenSide, obj.Data.data[0]);
                    if (updateChatButton(adxRibbonButton_Insert_OpenSide, obj.Data.data[0]))
                    {
                        adxRibbonGroup_Insert_ai.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Excel version of the chat update. It uses the same adxRibbonButton_Insert_OpenSide and
        /// adxRibbonGroup_Insert_ai as the Word version, so whichever ran last decides their state.
        /// </summary>
        internal void RibbonExcelUpdatechat(App.RibbonChatGpt obj)
        {
            adxRibbonButton_excel_OpenSide.Visible = false;
            adxRibbonGroup_Insert_ai.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            if (obj.Data.data.Count > 0)
            {
                if (obj.Data.data[0].bInvalue)
                {
                    updateChatButton(adxRibbonButton_excel_OpenSide, obj.Data.data[0]);
                    if (updateChatButton(adxRibbonButton_Insert_OpenSide, obj.Data.data[0]))
                    {
                        adxRibbonGroup_Insert_ai.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Hides every Word "more" button, then fills them in order from the data. Buttons past the
        /// end of the data stay hidden, and items past the end of the pool are ignored.
        /// </summary>
        internal void RibbonWordUpdateRibbonMore(App.RibbonMore obj)
        {
            foreach (var v in _ribbonWordMores)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            int ii = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonWordMores.Count)
                {
                    break;
                }
                if (updateMoreButton(_ribbonWordMores[i], obj.Data.data[i]))
                {
                    ii++;
                }
            }
        }

        
        /// <summary>
        /// Excel counterpart of the Word "more" update. The RibbonMore parameter type selects this
        /// overload rather than the RibbonResMore one below.
        /// </summary>
        internal void RibbonExcelUpdateRibbonMore(App.RibbonMore obj)
        {
            foreach (var v in _ribbonExcelMores)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            int ii = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonExcelMores.Count)
                {
                    break;
                }
                if (updateMoreButton(_ribbonExcelMores[i], obj.Data.data[i]))
                {
                    ii++;
                }
            }
        }
        /// <summary>
        /// Hides the Word template group, its buttons and the design "more" control, then loads the
        /// buttons from the data. caintimes counts buttons whose icon loaded and decides the group.
        /// caintimes2 counts positions past index 5 and decides the "more" control.
        /// </summary>
        internal void RibbonWordUpdateDesignRibbonMore(App.RibbonResMore obj)
        {
            RibbonGroup_Word_Mould.Visible = false;
            foreach (var v in _ribbonWordResDesignMores)
            {
                v.Visible = false;
            }
            Ribbon_Word_Design_More.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            int caintimes = 0;
            int caintimes2 = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonWordResDesignMores.Count)
                {
                    break;
                }
                if (updateResMoreButton(_ribbonWordResDesignMores[i], obj.Data.data[i]))
                {
                    caintimes += 1;
                }
                // Counted whether or not the icon loaded. With 8 items and a pool of 10, indices 6
                // and 7 give caintimes2 = 2 and the "more" control shows. With 6 items, the
                // highest index is 5, so it stays hidden.
                if (i > 5)
                {
                    caintimes2 += 1;
                }
            }
            if (caintimes > 0)
            {
                RibbonGroup_Word_Mould.Visible = true;
                // Invalidate makes the ribbon redraw with the new visibility.
                RibbonGroup_Word_Mould.Invalidate();
            }
            if (caintimes2 > 0)
            {
                Ribbon_Word_Design_More.Visible = true;
                Ribbon_Word_Design_More.Invalidate();
            }
        }
        /// <summary>
        /// Excel overload taking RibbonResMore. It applies the same counting rules as the Word
        /// design update to the Excel template group and the Excel design "more" control.
        /// </summary>
        internal void RibbonExcelUpdateRibbonMore(App.RibbonResMore obj)
        {
            RibbonGroup_Excel_Mould.Visible = false;
            Ribbon_Excel_Design_More.Visible = false;
            foreach (var v in _ribbonExcelResMores)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            int caintimes = 0;
            int caintimes2 = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonExcelResMores.Count)
                {
                    break;
                }
                if (updateResMoreButton(_ribbonExcelResMores[i], obj.Data.data[i]))
                {
                    caintimes += 1;
                }
                if (i > 5)
                {
                    caintimes2 += 1;
                }
            }
            if (caintimes > 0)
            {
                RibbonGroup_Excel_Mould.Visible = true;
                RibbonGroup_Excel_Mould.Invalidate();
            }
            if (caintimes2 > 0)
            {
                Ribbon_Excel_Design_More.Visible = true;
                Ribbon_Excel_Design_More.Invalidate();
            }

        }
        /// <summary>
        /// Loads the first icon path into the button and reports success. It returns false, without
        /// touching caption or visibility, when there are no paths or when opening or decoding the
        /// file throws. Callers have already hidden the button, so a failed item stays hidden.
        /// </summary>
        private bool updateResMoreButton(ADXRibbonButton ribbon, Event.Events.EventRibbonResMore.TagData._Data data)
        {
            if (data.iconpath == null || data.iconpath.Count == 0)
            {
                return false;
            }
            try
            {
                var fs = new FileStream(data.iconpath[0], FileMode.Open, FileAccess.Read);
                var ig0 = System.Drawing.Image.FromStream(fs);
                // Image.FromStream needs its stream kept open for as long as the image lives.
                // Copying into a new Bitmap lets the original image and the file stream be
                // released right away.
                var ig = new System.Drawing.Bitmap(ig0);
                ig0.Dispose();
                fs.Close();
                // Glyph, caption and visibility are set only after the image loaded, so a button
                // is never shown half-filled.
                ribbon.Glyph = ig;
                ribbon.Caption = data.title;
                ribbon.Visible = true;
                ribbon.Invalidate();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Hides every PowerPoint hot-word control, then sets each caption from the hotkey list in
        /// order. These controls take text only, with no icon, so every item within the pool is
        /// shown.
        /// </summary>
        internal void RibbonUpdateRibbonHotWord(App.RibbonMoreHotword obj)
        {
            foreach (var v in _ribbonHotWord_ppt)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.hotkey == null)
            {
                return;
            }
            for (int i = 0; i < obj.Data.hotkey.Count; i++)
            {
                if (i >= _ribbonHotWord_ppt.Count)
                {
                    break;
                }
                _ribbonHotWord_ppt[i].Caption = obj.Data.hotkey[i];
                _ribbonHotWord_ppt[i].Visible = true;
            }

        }
        /// <summary>
        /// Word version of the hot-word update, with the same hide-then-fill order and pool-size
        /// cap.
        /// </summary>
        internal void RibbonUpdateWordRibbonHotWord(App.RibbonMoreHotword obj)
        {
            foreach (var v in _ribbonHotWord_word)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.hotkey == null)
            {
                return;
            }
            int ii = 0;
            for (int i = 0; i < obj.Data.hotkey.Count; i++)
            {
                if (i >= _ribbonHotWord_word.Count)
                {
                    break;
                }
                _ribbonHotWord_word[i].Caption = obj.Data.hotkey[i];
                _ribbonHotWord_word[i].Visible = true;
                ii++;
            }
        }
        /// <summary>
        /// Excel version of the hot-word update, with the same rules.
        /// </summary>
        internal void RibbonUpdateExcelRibbonHotWord(App.RibbonMoreHotword obj)
        {
            foreach (var v in _ribbonHotWord_excel)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.hotkey == null)
            {
                return;
            }
            int ii = 0;
            for (int i = 0; i < obj.Data.hotkey.Count; i++)
            {
                if (i >= _ribbonHotWord_excel.Count)
                {
                    break;
                }
                _ribbonHotWord_excel[i].Caption = obj.Data.hotkey[i];
                _ribbonHotWord_excel[i].Visible = true;
                ii++;
            }

        }
        /// <summary>
        /// Applies the template-update rules to _ribbonDesignMores, RibbonGroup_Design and
        /// Ribbon_Design_More. The group needs at least one loaded icon; the "more" control needs
        /// an item at index 6 or above within the pool.
        /// </summary>
        internal void RibbonUpdateDesignMore(App.RibbonResMore obj)
        {
            RibbonGroup_Design.Visible = false;
            Ribbon_Design_More.Visible = false;
            foreach (var v in _ribbonDesignMores)
            {
                v.Visible = false;
            }
            if (obj == null || obj.Data.data == null)
            {
                return;
            }
            int caintimes = 0;
            int caintimes2 = 0;
            for (int i = 0; i < obj.Data.data.Count; i++)
            {
                if (i >= _ribbonDesignMores.Count)
                {
                    break;
                }
                if (updateResMoreButton(_ribbonDesignMores[i], obj.Data.data[i]))
                {
                    caintimes += 1;
                }
                if (i > 5)
                {
                    caintimes2 += 1;
                }
            }
            if (caintimes > 0)
            {
                RibbonGroup_Design.Visible = true;
                RibbonGroup_Design.Invalidate();
            }
            if (caintimes2 > 0)
            {
                Ribbon_Design_More.Visible = true;
                Ribbon_Design_More.Invalidate();
            }

        }
        /// <summary>
        /// Single path for every search control. Empty or whitespace-only text is dropped.
        /// Otherwise the trimmed text goes to the manager together with the control that raised it.
        /// strKey must not be null, since Trim on null throws.
        /// </summary>
        private void SearchByKey(IRibbonControl control, string strKey)
        {
            strKey = strKey.Trim();
            if (strKey.Length == 0)
            {
                return;
            }
            _appManager.OnRibbonActionCommon2(control, strKey);
        }
        /// <summary>
        /// On change, the edit box passes its new text directly. The search buttons read the box's
        /// current Text instead, so typing and clicking run the same search.
        /// </summary>
        private void RibbonEdit_PPt_Search_OnChange(object sender, IRibbonControl Control, string text)
        {
            SearchByKey(Control, text);
        }

        private void RibbonBtn_PPt_Search_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            string strKey = RibbonEdit_PPt_Search.Text;
            SearchByKey(control, strKey);
        }

        private void RibbonBtn_word_Search_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            string strKey = RibbonEdit_Search_Word.Text;
            SearchByKey(control, strKey);
        }
        private void RibbonEdit_word_Search_OnChange(object sender, IRibbonControl Control, string text)
        {
            SearchByKey(Control, text);
        }
        private void RibbonEdit_Search_Excel_OnChange(object sender, IRibbonControl Control, string text)
        {
            SearchByKey(Control, text);
        }

        private void RibbonBtn_Search_Excel_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            string strKey = RibbonEdit_Search_Excel.Text;
            SearchByKey(control, strKey);
        }


        /// <summary>
        /// While this holds any non-empty text, the PowerPoint new-presentation and open events are
        /// not forwarded. The close, window-activate and selection events are forwarded whatever
        /// its value. It starts empty.
        /// </summary>
        public string displayShow { get; set; } = "";
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            _appManager.OnAddinStartupComplete(sender, e);
        }

        private void PowerPointAppEvents_AfterNewPresentation(object sender, object hostObj)
        {
            if (string.IsNullOrEmpty(displayShow))
            {
                _appManager.OnAfterNewPresentation(sender, hostObj);
            }
        }

        private void PowerPointAppEvents_AfterPresentationOpen(object sender, object hostObj)
        {
            if (string.IsNullOrEmpty(displayShow))
            {
                _appManager.OnAfterPresentationOpen(sender, hostObj);
            }
        }

        /// <summary>
        /// Forwarded whatever displayShow holds, so presentations opened while it was set still
        /// reach the manager when they close.
        /// </summary>
        private void PowerPointAppEvents_PresentationCloseFinal(object sender, object presentation)
        {
            _appManager.OnPresentationCloseFinal(sender, presentation);
        }

        /// <summary>
        /// The PowerPoint, Word and Excel window-activate handlers all share the same manager
        /// method and pass on the host objects unchanged.
        /// </summary>
        private void PowerPointAppEvents_WindowActivate(object sender, object hostObj, object window)
        {
            _appManager.OnWindowActivate(sender, hostObj, window);
        }

        private void PowerPointAppEvents_WindowSelectionChange(object sender, object hostObj)
        {
            _appManager.OnWindowSelectChange(sender, hostObj);
        }
        private void WordAppEvents_DocumentOpen(object sender, object hostObj)
        {
            _appManager.OnWordDocumentOpen(sender, hostObj);
        }

        private void WordAppEvents_NewDocument(object sender, object hostObj)
        {
            _appManager.OnWordNewDocument(sender, hostObj);
        }

        private void WordAppEvents_WindowActivate(object sender, object hostObj, object window)
        {
            _appManager.OnWindowActivate(sender, hostObj, window);
        }

        private void ExcelAppEvents_NewWorkbook(object sender, object hostObj)
        {
        }

        private void ExcelAppEvents_WorkbookOpen(object sender, object hostObj)
        {
        }

        private void ExcelAppEvents_WindowActivate(object sender, object hostObj, object window)
        {
            _appManager.OnWindowActivate(sender, hostObj, window);
        }

        /// <summary>
        /// Both the Excel sheet selection and the Word selection call the parameterless
        /// OnSelectionChange and drop their arguments. PowerPoint uses OnWindowSelectChange with
        /// hostObj instead.
        /// </summary>
        private void ExcelAppEvents_SheetSelectionChange(object sender, object sheet, object range)
        {
            _appManager.OnSelectionChange();
        }

        private void WordAppEvents_WindowSelectionChange(object sender, object hostObj)
        {
            _appManager.OnSelectionChange();
        }



        /// <summary>
        /// The three backstage commands each call one manager method and pass nothing from the
        /// control.
        /// </summary>
        private void adxBackstageFastCommandButton_AINew_OnClick(object sender, IRibbonControl control)
        {
            _appManager.OnAi_New();
        }

        private void adxBackstageFastCommandButton_OpenFileDir_OnClick(object sender, IRibbonControl control)
        {
            _appManager.OnOpenFileDir();
        }

        private void adxBackstageFastCommandButton_AiPPT_Build_OnClick(object sender, IRibbonControl control)
        {
            _appManager.OnAiPptBuild();
        }

        /// <summary>
        /// Passes the checkbox's new pressed state and the control to the manager.
        /// </summary>
        private void adxRCheckBox_IndicationEqualCell_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            _appManager.OnCheckBox(sender, control, pressed);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, when disposing is true, and not
            // from a finalizer. The base class is always disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    
    }
}
