namespace SybeNix.Addin.Controller
{
    partial class ToolController
    {
        /// <summary>
        /// Chart editor of the selected chart group; made when a selection is checked.
        /// </summary>
        private SybeNix.Helper.ChartEditHelper chartEditHelper = null;

        /// <summary>
        /// Picture helper, made on first use.
        /// </summary>
        private SybeNix.Helper.ImageDeal imageDeal = null;
    }
}
