// Stand-in for the part of Office and of the Add-in Express loader that loads a module into a host and drives its ribbon.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using System.Xml.Linq;

namespace AddinExpress.MSO
{
	/// <summary>
	/// Loads an add-in module into a host application as Office does: sets the host properties,
	/// calls OnHostApplicationInitialized, loads the ribbon XML (OnRibbonBeforeLoad, OnRibbonLoaded),
	/// raises AddinStartupComplete, connects the app-event components and creates the task panes.
	/// Then it acts for the user on the ribbon: Click, Type, Tick.
	/// </summary>
	public static class ADXLoader
	{
		/// <summary>Registers a module type as regasm does, through its [ComRegisterFunction] method.</summary>
		public static void Register(Type moduleType)
		{
			MethodInfo m = moduleType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
				.FirstOrDefault(x => x.GetCustomAttribute<ComRegisterFunctionAttribute>() != null);
			if (m != null)
				m.Invoke(null, new object[] { moduleType });
			else
				ADXAddinModule.ADXRegister(moduleType);
		}

		public static ADXAddinModule Load(Type moduleType, object hostApplication)
		{
			if (!ADXAddinModule.IsRegistered(moduleType))
				throw new InvalidOperationException(moduleType.FullName + " is not registered as an add-in");
			ADXOfficeHostApp hostType = HostBinding.HostTypeOf(hostApplication);
			ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(moduleType);
			if (module.SupportedApps != 0 && (module.SupportedApps & hostType) == 0)
				throw new InvalidOperationException(moduleType.FullName + " does not support " + hostType);
			module.HostApplication = hostApplication;
			module.HostType = hostType;
			module.HostVersion = HostBinding.VersionOf(hostApplication) ?? "";
			int major;
			module.HostMajorVersion = int.TryParse(module.HostVersion.Split('.')[0], out major) ? major : 0;

			Guard(module, module.DoHostApplicationInitialized);

			// Office gives each document window its own task panes: those of the windows open now are
			// made after the ribbon loads, a new window's as it first activates (before the add-in hears of it).
			HashSet<IntPtr> paned = new HashSet<IntPtr>();
			bool loadedUp = false;
			Action<IntPtr> createPanes = window =>
			{
				if (!loadedUp || !paned.Add(window))
					return;
				foreach (Component c in Components<Component>(module))
					foreach (ADXTaskPanesCollectionItemBase item in TaskPaneItems(c) ?? Enumerable.Empty<ADXTaskPanesCollectionItemBase>())
						Guard(module, () => item.CreatePane(module, window));
			};
			HostBinding.OnWindowActivate(hostApplication, createPanes);
			foreach (ADXAppEvents events in Components<ADXAppEvents>(module))
				events.Connect(hostApplication);

			string xml = BuildRibbonXml(module);
			Guard(module, () => xml = module.DoRibbonBeforeLoad(xml));
			ADXRibbonUI ui = new ADXRibbonUI(module, xml);
			foreach (ADXRibbonCustomControl c in Components<ADXRibbonCustomControl>(module))
				c.RibbonUI = ui;
			loaded[module] = ui;
			Guard(module, () => module.DoRibbonLoaded(ui));
			Guard(module, module.DoStartupComplete);

			loadedUp = true;
			foreach (IntPtr window in HostBinding.WindowsOf(hostApplication))
				createPanes(window);
			return module;
		}

		/// <summary>
		/// Runs the host's message loop on the calling thread for the given time: window messages,
		/// and the dispatcher work that other threads queued for this thread.
		/// </summary>
		public static void DoEvents(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			do
			{
				System.Windows.Forms.Application.DoEvents();
				DispatcherFrame frame = new DispatcherFrame();
				Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
					new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
				Dispatcher.PushFrame(frame);
				Thread.Sleep(10);
			}
			while (DateTime.Now < end);
		}

		private static readonly Dictionary<ADXAddinModule, ADXRibbonUI> loaded = new Dictionary<ADXAddinModule, ADXRibbonUI>();

		/// <summary>The ribbon of a loaded module: its XML and the label callbacks named there.</summary>
		public static ADXRibbonUI RibbonOf(ADXAddinModule module)
		{
			ADXRibbonUI ui;
			return loaded.TryGetValue(module, out ui) ? ui : null;
		}

		/// <summary>Clicks a button (or backstage command) by its Id: raises its OnClick.</summary>
		public static void Click(ADXAddinModule module, string id)
		{
			ADXRibbonCustomControl c = Shown(module, id);
			if (c is ADXRibbonButton b)
				Guard(module, () => b.DoClick(false));
			else if (c is ADXBackstageFastCommandButton f)
				Guard(module, f.DoClick);
			else if (c is ADXRibbonCheckBox x)
				Guard(module, () => x.DoClick(!x.Pressed));
			else
				throw new ArgumentException(id + " is a " + c.GetType().Name + ", which cannot be clicked");
		}

		/// <summary>Types text into an edit box and confirms it: raises its OnChange.</summary>
		public static void Type(ADXAddinModule module, string id, string text)
		{
			ADXRibbonCustomComboBox box = Shown(module, id) as ADXRibbonCustomComboBox;
			if (box == null)
				throw new ArgumentException(id + " is no edit box");
			Guard(module, () => box.DoChange(text));
		}

		/// <summary>Sets a check box to the given state: raises its OnClick with that state.</summary>
		public static void Tick(ADXAddinModule module, string id, bool pressed)
		{
			ADXRibbonCheckBox box = Shown(module, id) as ADXRibbonCheckBox;
			if (box == null)
				throw new ArgumentException(id + " is no check box");
			Guard(module, () => box.DoClick(pressed));
		}

		public static ADXRibbonCustomControl FindControl(ADXAddinModule module, string id)
		{
			return Components<ADXRibbonCustomControl>(module).FirstOrDefault(c => c.Id == id);
		}

		/// <summary>A control the user can reach: on this host's ribbon, and it and its parents visible.</summary>
		private static ADXRibbonCustomControl Shown(ADXAddinModule module, string id)
		{
			ADXRibbonCustomControl c = FindControl(module, id);
			if (c == null)
				throw new ArgumentException("no ribbon control has the Id " + id);
			List<ADXRibbonCustomControl> path = PathTo(module, c);
			if (path == null)
				throw new ArgumentException(id + " is not on the " + module.HostType + " ribbon");
			if (path.Any(p => !p.Visible || !p.Enabled))
				throw new InvalidOperationException(id + " is hidden or disabled");
			return c;
		}

		private static List<ADXRibbonCustomControl> PathTo(ADXAddinModule module, ADXRibbonCustomControl target)
		{
			foreach (ADXRibbonCustomControl top in TopLevel(module))
			{
				List<ADXRibbonCustomControl> path = new List<ADXRibbonCustomControl>();
				if (Find(top, target, path))
					return path;
			}
			return null;
		}

		private static bool Find(ADXRibbonCustomControl node, ADXRibbonCustomControl target, List<ADXRibbonCustomControl> path)
		{
			path.Add(node);
			if (node == target || node.Controls.Any(ch => Find(ch, target, path)))
				return true;
			path.RemoveAt(path.Count - 1);
			return false;
		}

		private static ADXRibbons RibbonOfHost(ADXOfficeHostApp host)
		{
			switch (host)
			{
				case ADXOfficeHostApp.ohaExcel: return ADXRibbons.msoRibbonExcel;
				case ADXOfficeHostApp.ohaWord: return ADXRibbons.msoRibbonWord;
				default: return ADXRibbons.msoRibbonPowerPoint;
			}
		}

		/// <summary>Tabs and backstage views of this host's ribbon, in the designer's order.</summary>
		private static IEnumerable<ADXRibbonCustomControl> TopLevel(ADXAddinModule module)
		{
			ADXRibbons ribbon = RibbonOfHost(module.HostType);
			return Components<ADXRibbonCustomControl>(module)
				.Where(c => (c is ADXRibbonTab || c is ADXBackstageView) && (c.Ribbons & ribbon) != 0);
		}

		internal static IEnumerable<T> Components<T>(ADXAddinModule module)
		{
			IContainer container = module.GetContainer();
			return container == null ? Enumerable.Empty<T>() : container.Components.OfType<T>();
		}

		private static IEnumerable<ADXTaskPanesCollectionItemBase> TaskPaneItems(Component c)
		{
			switch (c)
			{
				case PP.ADXPowerPointTaskPanesManager m: return m.Owner != null && m.Owner.HostType == ADXOfficeHostApp.ohaPowerPoint ? m.Items : null;
				case WD.ADXWordTaskPanesManager m: return m.Owner != null && m.Owner.HostType == ADXOfficeHostApp.ohaWord ? m.Items : null;
				case XL.ADXExcelTaskPanesManager m: return m.Owner != null && m.Owner.HostType == ADXOfficeHostApp.ohaExcel ? m.Items : null;
			}
			return null;
		}

		/// <summary>Runs module code as Office does: an exception goes to OnError, and on to the caller unless handled.</summary>
		private static void Guard(ADXAddinModule module, Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
				if (!module.DoError(inner))
					throw;
			}
		}

		private static readonly XNamespace ns = "http://schemas.microsoft.com/office/2009/07/customui";

		/// <summary>The customUI XML of the host's ribbon, with a label callback on every own control.</summary>
		internal static string BuildRibbonXml(ADXAddinModule module)
		{
			XElement tabs = new XElement(ns + "tabs");
			XElement backstage = new XElement(ns + "backstage");
			foreach (ADXRibbonCustomControl top in TopLevel(module))
			{
				if (top is ADXRibbonTab)
					tabs.Add(ToXml(top));
				else
					foreach (ADXRibbonCustomControl c in top.Controls)
						backstage.Add(ToXml(c));
			}
			XElement ui = new XElement(ns + "customUI", new XAttribute("onLoad", "ribbonLoaded"),
				new XElement(ns + "ribbon", tabs), backstage);
			return ui.ToString();
		}

		private static XElement ToXml(ADXRibbonCustomControl c)
		{
			string name;
			switch (c)
			{
				case ADXRibbonTab _: name = "tab"; break;
				case ADXRibbonGroup _: name = "group"; break;
				case ADXRibbonBox _: name = "box"; break;
				case ADXRibbonMenu _: name = "menu"; break;
				case ADXRibbonSplitButton _: name = "splitButton"; break;
				case ADXRibbonEditBox _: name = "editBox"; break;
				case ADXRibbonCheckBox _: name = "checkBox"; break;
				default: name = "button"; break;
			}
			XElement e = new XElement(ns + name);
			ADXRibbonTab tab = c as ADXRibbonTab;
			if (tab != null && tab.IdMso.Length > 0)
				e.Add(new XAttribute("idMso", tab.IdMso));
			else
				e.Add(new XAttribute("id", c.Id), new XAttribute("getLabel", "getLabel_Callback"));
			string before = tab?.InsertBeforeIdMso ?? (c as ADXRibbonGroup)?.InsertBeforeIdMso;
			string after = tab?.InsertAfterIdMso ?? (c as ADXRibbonGroup)?.InsertAfterIdMso ?? (c as ADXBackstageFastCommandButton)?.InsertAfterId;
			if (!string.IsNullOrEmpty(before))
				e.Add(new XAttribute("insertBeforeMso", before));
			if (!string.IsNullOrEmpty(after))
				e.Add(new XAttribute("insertAfterMso", after));
			if (!c.Visible)
				e.Add(new XAttribute("visible", "false"));
			if (c.Size == ADXRibbonXControlSize.ADXRibbonXControlSizeLarge && !(c is ADXRibbonGroup || c is ADXRibbonTab))
				e.Add(new XAttribute("size", "large"));
			if (c is ADXRibbonBox box && box.BoxStyle == ADXRibbonXBoxStyle.RibbonXBoxStyleVertical)
				e.Add(new XAttribute("boxStyle", "vertical"));
			if (c is ADXRibbonButton || c is ADXRibbonCheckBox || c is ADXBackstageFastCommandButton)
				e.Add(new XAttribute("onAction", "OnAction_Callback"));
			if (c is ADXRibbonEditBox)
				e.Add(new XAttribute("onChange", "OnChange_Callback"));
			foreach (ADXRibbonCustomControl ch in c.Controls)
				e.Add(ToXml(ch));
			return e;
		}
	}

	/// <summary>The loaded ribbon: asks the module's label callbacks for captions.</summary>
	public class ADXRibbonUI : IRibbonUI
	{
		private readonly ADXAddinModule module;
		private readonly Dictionary<string, string> labelCallbacks = new Dictionary<string, string>();

		internal ADXRibbonUI(ADXAddinModule module, string xml)
		{
			this.module = module;
			foreach (XElement e in XDocument.Parse(xml).Descendants())
			{
				string id = (string)e.Attribute("id");
				string cb = (string)e.Attribute("getLabel");
				if (id != null && cb != null)
					labelCallbacks[id] = cb;
			}
		}

		/// <summary>
		/// Office asks a control's callbacks again after it is invalidated. The stand-in asks them
		/// each time a label is read, so there is nothing kept to refresh.
		/// </summary>
		public void InvalidateControl(string controlId)
		{
		}

		/// <summary>The label Office shows for a control: the answer of the callback its XML names.</summary>
		public string GetLabel(string id)
		{
			string cb;
			if (!labelCallbacks.TryGetValue(id, out cb))
				return null;
			MethodInfo m = module.GetType().GetMethod(cb, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IRibbonControl) }, null);
			if (m == null)
				throw new MissingMethodException(module.GetType().Name, cb);
			ADXRibbonCustomControl c = ADXLoader.FindControl(module, id);
			return (string)m.Invoke(module, new object[] { new RibbonControlInfo { Id = id, Tag = c?.Tag } });
		}
	}
}
