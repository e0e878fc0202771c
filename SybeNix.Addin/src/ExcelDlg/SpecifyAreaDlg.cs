using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    /// <summary>
    /// 指定区域: the area picker that RandomNumberGenDlg opens, RetAddresDlg with its own title and
    /// prompt, starting from the current selection. OK hands the address to stringEvent, Cancel
    /// raises CancelEvent; both hide the dialog, and closing it by the title bar counts as Cancel, so
    /// that the picker made once can be shown again.
    /// </summary>
    public class SpecifyAreaDlg : RetAddresDlg
    {
        public SpecifyAreaDlg(Excel.Application excelApp) : base(excelApp)
        {
            SetTitle("指定区域");
            SetTxt("请选择区域");
            FormClosing += SpecifyAreaDlg_FormClosing;
        }

        public event CalceEventHandler CancelEvent
        {
            add { cancelEventHandler += value; }
            remove { cancelEventHandler -= value; }
        }

        /// <summary>
        /// Starts from the current selection.
        /// </summary>
        internal void InitData()
        {
            Excel.Range rng = _excelApp.Selection as Excel.Range;
            textBox1.Text = rng == null ? "" : rng.Address[1, 1, Excel.XlReferenceStyle.xlA1];
        }

        private void SpecifyAreaDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                cancelEventHandler?.Invoke();
                Hide();
            }
        }
    }
}
