using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace SybeNix.Interop.Excel
{
	internal class ADXContainerControlXL : AddinExpress.Extensions.ADXContainerControlXL
	{
		public ADXContainerControlXL() { }
	}
}
