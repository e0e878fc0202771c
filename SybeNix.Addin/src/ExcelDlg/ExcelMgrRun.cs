using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    /// <summary>
    /// Runs the Excel tool buttons inside the add-in. Each ribbon id with code of its own is bound
    /// to that code; any other id is not handled here.
    /// </summary>
    internal class ExcelMgrRun
    {
        /// <summary>
        /// Keys are ribbon control ids and must match them character for character, spelling
        /// included.
        /// </summary>
        private readonly Dictionary<string, Action> _funcs = new Dictionary<string, Action>();
        private readonly QuickRetValue _quickRetValue = new QuickRetValue();
        /// <summary>
        /// Holds at most one dialog per form type. The dialogs are modeless and may stay open
        /// between clicks.
        /// </summary>
        private readonly Dictionary<Type, Form> _dlgs = new Dictionary<Type, Form>();
        private Excel.Application _excelApp;

        /// <summary>
        /// 初始注册函数: binds each tool id to its code.
        /// </summary>
        internal void BindInitData()
        {
            // Clearing first drops ids bound by an earlier call, so a second call rebinds from
            // scratch.
            _funcs.Clear();
            // 去文本 / 去数字 / 去字母
            _funcs["rbtn_QuTxt"] = () => _quickRetValue.SetFunc(@"[\u4e00-\u9fa5]");
            _funcs["rbtn_QuNumber"] = () => _quickRetValue.SetFunc(@"\d");
            _funcs["rbtn_QuLetters"] = () => _quickRetValue.SetFunc(@"[a-zA-Z]");
            _funcs["rbtn_DelSpaces_Cell"] = () => _quickRetValue.RemoveSpacesCell(false);
            _funcs["rbtn_DelSpaces_Cell_Up"] = () => _quickRetValue.RemoveSpacesCell(true);
            _funcs["rbtn_Print_current_Page"] = _quickRetValue.PrintCurPage;
            _funcs["afxrBtn_BatchPrintFile"] = _quickRetValue.BatchPrintExcel;
            _funcs["adxRBtn_SapceCell_Down"] = _quickRetValue.SpaceBatchDownSum;
            _funcs["adxRBtn_SapceCell_Up"] = _quickRetValue.SpaceBatchUpSum;
            _funcs["adxRBtn_DelStartSpace"] = _quickRetValue.DelStartSpace;
            _funcs["adxRBtn_DelMidSpace"] = _quickRetValue.DelMidSpace;
            _funcs["adxRBtn_DelTailSpace"] = _quickRetValue.DelTailSpace;
            _funcs["adxRBtn_Del_InVisibleChar"] = _quickRetValue.DelInvisibleCharacters;
            // Rows are unhidden before columns.
            _funcs["adxRBtn_DisHiddenRowCol"] = () =>
            {
                _quickRetValue.DisAllRowHidden();
                _quickRetValue.DisAllColHidden();
            };
            _funcs["adxRBtn_Gregorian_Conv_LunarCalendar"] = _quickRetValue.DateGongLiConvNongLi;
            _funcs["adxRBtn_UnifiedDateConv"] = _quickRetValue.UnifiedDateConv;
            _funcs["adxRBtn_GetStdTime"] = _quickRetValue.GetChinaStandardTime;
            _funcs["adxRBtn_Batch_Build_PayCheck"] = _quickRetValue.BuildPayCheck;
            _funcs["adxRBtn_SepRow_Indecation"] = _quickRetValue.SepRowIndication;
            _funcs["adxRBtn_ClearInterferenceSymbol"] = _quickRetValue.ClearInterferenceSymbol;
            _funcs["adxRBtn_ReverseSelection"] = _quickRetValue.RevereSelect;
            _funcs["adxRBtn_SelCont2dCode"] = _quickRetValue.SelectedBuild2dCode;
            _funcs["adxRBtn_SinglePagePrintOpti"] = _quickRetValue.SignlePagePrintOpti;
            _funcs["adxRBtn_DelCellKeepFormula"] = _quickRetValue.DelCellKeepingFormula;
            _funcs["adxRbtn_SplitWorksSheetHori"] = _quickRetValue.SplitWorksSheetHori;

            // Show is modeless. A second click while the dialog is still open shows that same
            // instance again.
            _funcs["adxRibbonButton_En_De"] = () => Dlg(() => new EnDecryptedDlg(_excelApp)).Show();
            _funcs["adxRBtn_Random_Number_Gen"] = () => Dlg(() => new RandomNumberGenDlg(_excelApp)).Show();
            _funcs["adxRBtn_DelHiddenRowCol"] = () => Dlg(() => new DelHiddenRowColDlg(_excelApp)).Show();
            _funcs["adxRBtn_TxtSplitCol"] = () => Dlg(() => new TxtSplitColDlg(_excelApp)).Show();
            _funcs["adxRibbonButton_ScaleImg"] = () => Dlg(() => new SCaleImageDlg()).Show();
            _funcs["adxRibbonButton_RepeatNum"] = () =>
            {
                UniqueValueDlg dlg = Dlg(() => new UniqueValueDlg(_excelApp));
                // SelectData answers true when the selection is no cell range.
                if (!dlg.SelectData())
                {
                    dlg.Show();
                }
            };
            // These two run on the same UniqueValueDlg instance as the repeat-number button,
            // without showing it.
            _funcs["adxRibbonButton_NoColor_FillRepeat"] = () => Dlg(() => new UniqueValueDlg(_excelApp)).NoColorFillRepeat();
            _funcs["adxRBtn_Clear_Repeat"] = () => Dlg(() => new UniqueValueDlg(_excelApp)).ClearRepeat();
        }

        /// <summary>
        /// Runs the code bound to ribbonId on app. False when the id has no code here.
        /// </summary>
        internal bool FuncRun(string ribbonId, Excel.Application app)
        {
            Action func;
            // TryGetValue throws on a null key, so null is tested first.
            if (ribbonId == null || !_funcs.TryGetValue(ribbonId, out func))
            {
                return false;
            }
            // A dialog made for another application is made again.
            if (_excelApp != app)
            {
                // Each dialog keeps the application it was built with, so the old ones are
                // disposed. _excelApp is set afterwards, and the lambdas read it only when they
                // run, so new dialogs get app.
                foreach (Form dlg in _dlgs.Values)
                {
                    dlg.Dispose();
                }
                _dlgs.Clear();
                _excelApp = app;
            }
            // Set on every run, before func, because the bound code works on this application.
            _quickRetValue.setExeclApp(app);
            func();
            return true;
        }

        /// <summary>
        /// One dialog of each kind; a closed (disposed) one is made again.
        /// </summary>
        private T Dlg<T>(Func<T> make) where T : Form
        {
            Form dlg;
            // Closing a form shown with Show disposes it, so IsDisposed marks a dialog the user
            // has closed.
            if (!_dlgs.TryGetValue(typeof(T), out dlg) || dlg.IsDisposed)
            {
                dlg = make();
                _dlgs[typeof(T)] = dlg;
            }
            // The entry under typeof(T) was always made by a Func<T>, so the cast holds.
            return (T)dlg;
        }
    }
}
