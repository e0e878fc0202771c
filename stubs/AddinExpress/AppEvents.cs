// Stand-in for the Add-in Express application-event components (ADXPowerPointAppEvents, ADXWordAppEvents, ADXExcelAppEvents).
using System.ComponentModel;

namespace AddinExpress.MSO
{
	public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
	public delegate void ADXHostWindow_EventHandler(object sender, object hostObj, object window);
	public delegate void ADXPowerPointPresentationCloseFinal_EventHandler(object sender, object presentation);
	public delegate void ADXExcelSheet_EventHandler(object sender, object sheet, object range);

	/// <summary>Base of the app-event components: ADXLoader connects each to the host application's own events.</summary>
	public abstract class ADXAppEvents : Component
	{
		protected ADXAppEvents(IContainer container) { container.Add(this); }

		/// <summary>Subscribes to the events of the host application; false when it is another host's.</summary>
		internal abstract bool Connect(object hostApplication);
	}

	public partial class ADXPowerPointAppEvents : ADXAppEvents
	{
		public ADXPowerPointAppEvents(IContainer container) : base(container) { }
		public event ADXHostActiveObject_EventHandler WindowSelectionChange;
		public event ADXHostWindow_EventHandler WindowActivate;
		public event ADXHostActiveObject_EventHandler AfterNewPresentation;
		public event ADXHostActiveObject_EventHandler AfterPresentationOpen;
		public event ADXPowerPointPresentationCloseFinal_EventHandler PresentationCloseFinal;
	}

	public partial class ADXWordAppEvents : ADXAppEvents
	{
		public ADXWordAppEvents(IContainer container) : base(container) { }
		public event ADXHostActiveObject_EventHandler DocumentOpen;
		public event ADXHostActiveObject_EventHandler NewDocument;
		public event ADXHostWindow_EventHandler WindowActivate;
		public event ADXHostActiveObject_EventHandler WindowSelectionChange;
	}

	public partial class ADXExcelAppEvents : ADXAppEvents
	{
		public ADXExcelAppEvents(IContainer container) : base(container) { }
		public event ADXHostActiveObject_EventHandler NewWorkbook;
		public event ADXExcelSheet_EventHandler SheetSelectionChange;
		public event ADXHostActiveObject_EventHandler WorkbookOpen;
		public event ADXHostWindow_EventHandler WindowActivate;
	}
}
