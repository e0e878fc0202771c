// Stand-in for the Add-in Express container controls (AddinExpress.Extensions.ADXContainerControlPP/WD/XL) that host a pane's content.
using System.Windows.Forms;

namespace AddinExpress.Extensions
{
	public class ADXContainerControl : UserControl
	{
	}

	public class ADXContainerControlPP : ADXContainerControl
	{
	}

	public class ADXContainerControlWD : ADXContainerControl
	{
	}

	public class ADXContainerControlXL : ADXContainerControl
	{
	}
}
