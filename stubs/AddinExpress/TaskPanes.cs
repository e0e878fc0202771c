// Stand-in for the Add-in Express task-pane components: the managers, their items and the PowerPoint/Word/Excel task-pane forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace AddinExpress.MSO
{
	/// <summary>One task pane kind of a manager: which form class to create and where it docks.</summary>
	public abstract class ADXTaskPanesCollectionItemBase : Component
	{
		protected ADXTaskPanesCollectionItemBase(IContainer container) { container.Add(this); }

		public string TaskPaneClassName { get; set; } = "";
		public bool IsHiddenStateAllowed { get; set; } = true;
		public bool IsMinimizedStateAllowed { get; set; } = true;
		public bool UseOfficeThemeForBackground { get; set; } = true;

		/// <summary>The pane created for the host window; null until ADXLoader creates it.</summary>
		public Form TaskPaneInstance { get; private set; }

		internal Form CreatePane(ADXAddinModule owner, IntPtr hostWindow)
		{
			Type t = owner.GetType().Assembly.GetType(TaskPaneClassName, true);
			Form pane = (Form)Activator.CreateInstance(t);
			((IADXTaskPane)pane).Attach(owner.HostApplication, hostWindow);
			IntPtr h = pane.Handle; // the pane's handle exists once Office shows the pane in its window
			TaskPaneInstance = pane;
			return pane;
		}
	}

	internal interface IADXTaskPane
	{
		void Attach(object hostApplication, IntPtr hostWindow);
	}

	public abstract class ADXTaskPanesManagerBase<TItem> : Component where TItem : ADXTaskPanesCollectionItemBase
	{
		protected ADXTaskPanesManagerBase(IContainer container) { container.Add(this); }

		public Collection<TItem> Items { get; } = new Collection<TItem>();
		public ADXAddinModule Owner { get; private set; }

		public void SetOwner(ADXAddinModule owner)
		{
			Owner = owner;
		}
	}
}

namespace AddinExpress.PP
{
	public enum ADXPowerPointTaskPanePosition
	{
		ADXTaskPanePositionRight = 1,
	}

	public class ADXPowerPointTaskPanesCollectionItem : ADXTaskPanesCollectionItemBase
	{
		public ADXPowerPointTaskPanesCollectionItem(IContainer container) : base(container) { }
		public ADXPowerPointTaskPanePosition Position { get; set; }
	}

	public class ADXPowerPointTaskPanesManager : ADXTaskPanesManagerBase<ADXPowerPointTaskPanesCollectionItem>
	{
		public ADXPowerPointTaskPanesManager(IContainer container) : base(container) { }
	}

	public class ADXPowerPointTaskPane : Form, IADXTaskPane
	{
		public ADXPowerPointTaskPane()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
		}

		/// <summary>The PowerPoint document window this pane sits in.</summary>
		public IntPtr CurrentPowerPointWindowHandle { get; private set; }

		void IADXTaskPane.Attach(object hostApplication, IntPtr hostWindow)
		{
			CurrentPowerPointWindowHandle = hostWindow;
		}
	}
}

namespace AddinExpress.WD
{
	public enum ADXWordTaskPanePosition
	{
		ADXTaskPanePositionRight = 1,
	}

	public enum ADXRegionBorderStyle
	{
		ADXRegionBorderStyleNone = 1,
	}

	public enum ADXWordSplitter
	{
		ADXWordSplitterNone = 1,
	}

	public class ADXWordTaskPanesCollectionItem : ADXTaskPanesCollectionItemBase
	{
		public ADXWordTaskPanesCollectionItem(IContainer container) : base(container) { }
		public ADXWordTaskPanePosition Position { get; set; }
		public ADXRegionBorderStyle RegionBorder { get; set; }
		public ADXWordSplitter Splitter { get; set; }
	}

	public class ADXWordTaskPanesManager : ADXTaskPanesManagerBase<ADXWordTaskPanesCollectionItem>
	{
		public ADXWordTaskPanesManager(IContainer container) : base(container) { }
	}

	public class ADXWordTaskPane : Form, IADXTaskPane
	{
		public ADXWordTaskPane()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
		}

		/// <summary>The Word document window this pane sits in.</summary>
		public IntPtr CurrentWordWindowHandle { get; private set; }

		void IADXTaskPane.Attach(object hostApplication, IntPtr hostWindow)
		{
			CurrentWordWindowHandle = hostWindow;
		}
	}
}

namespace AddinExpress.XL
{
	public enum ADXExcelTaskPanePosition
	{
		ADXTaskPanePositionRight = 1,
		ADXTaskPanePositionBottom = 3,
	}

	public enum ADXRegionBorderStyle
	{
		ADXRegionBorderStyleNone = 1,
	}

	public enum ADXExcelSplitter
	{
		ADXExcelSplitterNone = 1,
	}

	public class ADXExcelTaskPanesCollectionItem : ADXTaskPanesCollectionItemBase
	{
		public ADXExcelTaskPanesCollectionItem(IContainer container) : base(container) { }
		public ADXExcelTaskPanePosition Position { get; set; }
		public ADXRegionBorderStyle RegionBorder { get; set; }
		public ADXExcelSplitter Splitter { get; set; }
	}

	public class ADXExcelTaskPanesManager : ADXTaskPanesManagerBase<ADXExcelTaskPanesCollectionItem>
	{
		public ADXExcelTaskPanesManager(IContainer container) : base(container) { }
	}

	public class ADXExcelTaskPane : Form, IADXTaskPane
	{
		public ADXExcelTaskPane()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
		}

		void IADXTaskPane.Attach(object hostApplication, IntPtr hostWindow)
		{
		}
	}
}
