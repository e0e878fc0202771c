/*
 * Saves the active PowerPoint presentation, Word document or Excel workbook as a PDF at a path the
 * user picks. Each converter drops the last extension from the document name and appends ".pdf" to
 * form the suggested name. It then shows SaveFileDlg and returns without saving if the dialog is
 * cancelled. Failures are logged, not rethrown. OpenFolderSelectFile opens Explorer with a given
 * file selected.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Common.Native;
using System;

namespace SybeNix.Helper.Export
{
    //导出PDF
    internal class ExportPwdPpt : SlideBases
    {
        internal void PwdPPTClick(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            try
            {
                string strName = app.ActivePresentation.Name;
                // Only the last extension is removed, e.g. "Report.v2.pptx" becomes
                // "Report.v2.pdf"; a name without a dot simply gets ".pdf" appended.
                int iout = strName.LastIndexOf(".");
                if (iout != -1)
                {
                    strName = strName.Substring(0, iout);
                }
                strName += ".pdf";
                string strPath = "";
                // Type 1 selects the PDF filter in SaveFileDlg.
                if (!SaveFileDlg(1, strName, ref strPath))
                {
                    return;
                }
                // SaveCopyAs writes the PDF without changing the file the open presentation is
                // linked to.
                app.ActivePresentation.SaveCopyAs(strPath, PpSaveAsFileType.ppSaveAsPDF);
            }
            catch (Exception e)
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"PwdPPTClick 异常");
            }
        }
        internal void PwdWordConverPDF(Microsoft.Office.Interop.Word.Application app)
        {
            try
            {
                string strName = app.ActiveDocument.Name;
                int iout = strName.LastIndexOf(".");
                if (iout != -1)
                {
                    strName = strName.Substring(0, iout);
                }
                strName += ".pdf";
                string strPath = "";
                if (!SaveFileDlg(1, strName, ref strPath))
                {
                    return;
                }
                // The Word document is written in PDF format through SaveAs2 at the chosen path.
                app.ActiveDocument.SaveAs2(strPath, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF);
            }
            catch (Exception e)
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"PwdWordConverPDF 异常");
            }

        }
        internal void PwdExcelConverPDF(Microsoft.Office.Interop.Excel.Application app)
        {
            try
            {
                string strName = app.ActiveWorkbook.Name;
                int iout = strName.LastIndexOf(".");
                if (iout != -1)
                {
                    strName = strName.Substring(0, iout);
                }
                strName += ".pdf";
                string strPath = "";
                if (!SaveFileDlg(1, strName, ref strPath))
                {
                    return;
                }
                // Exports at standard quality with document properties included and print areas
                // respected; page range and open-after-publish are left at their defaults.
                app.ActiveWorkbook.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, strPath, Microsoft.Office.Interop.Excel.XlFixedFormatQuality.xlQualityStandard, true, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception e)
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"PwdExcelConverPDF 异常");
            }
        }
        internal void OpenFolderSelectFile(string strPath) 
        {
            // Explorer's "/select," switch opens the folder that holds strPath and highlights that
            // file.
            string args = " /select," + strPath;
           User32.ShellExecute(IntPtr.Zero, "open", "explorer.exe", args, null, User32.ShowCommands.SW_SHOWNOACTIVATE);
        }
        /// <summary>
        /// 弹出选择文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private bool SaveFileDlg(int nOfficeType, string fileName, ref string strPath)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            if (nOfficeType == 1)
            {
                sfd.Filter = "pdf files(*.pdf)|*.pdf";
            }
            //设置默认文件名
            sfd.FileName = fileName;
            sfd.FilterIndex = 2;
            // Restores the process's current directory after the dialog closes, so browsing in it
            // does not change relative paths elsewhere.
            sfd.RestoreDirectory = true;
            //按下确定选择的按钮
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                strPath = sfd.FileName;
                return true;
            }
            return false;
        }
    }
}
