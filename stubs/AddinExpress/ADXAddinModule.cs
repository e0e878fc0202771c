// Stand-in for the Add-in Express add-in module base (AddinExpress.MSO.ADXAddinModule) and its module-level events.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AddinExpress.MSO
{
	[Flags]
	public enum ADXOfficeHostApp
	{
		ohaExcel = 1,
		ohaWord = 2,
		ohaPowerPoint = 8,
	}

	public class ADXRibbonBeforeLoadEventArgs : EventArgs
	{
		public ADXRibbonBeforeLoadEventArgs(string xml) { Xml = xml; }
		/// <summary>The ribbon XML that Office will load; a handler may rewrite it.</summary>
		public string Xml { get; set; }
	}

	public class ADXErrorEventArgs : EventArgs
	{
		public ADXErrorEventArgs(Exception error) { ADXError = error; }
		public Exception ADXError { get; }
		/// <summary>When left false, the error goes on to the host.</summary>
		public bool Handled { get; set; }
	}

	public delegate void ADXRibbonBeforeLoad_EventHandler(object sender, ADXRibbonBeforeLoadEventArgs e);
	public delegate void ADXRibbonLoaded_EventHandler(object sender, IRibbonUI ribbon);
	public delegate void ADXError_EventHandler(ADXErrorEventArgs e);

	/// <summary>
	/// Base of the add-in module that the host loads. The loader (ADXLoader) sets the host
	/// properties and raises the events in the order Office does.
	/// </summary>
	public class ADXAddinModule : Component
	{
		private static readonly HashSet<Type> registered = new HashSet<Type>();

		public ADXAddinModule()
		{
			// Set before the derived constructor runs: module code reaches CurrentInstance from it.
			CurrentInstance = this;
		}

		public static ADXAddinModule CurrentInstance { get; private set; }

		/// <summary>Registration records the module type; ADXLoader loads only registered modules.</summary>
		public static void ADXRegister(Type t)
		{
			lock (registered) registered.Add(t);
		}

		public static void ADXUnregister(Type t)
		{
			lock (registered) registered.Remove(t);
		}

		internal static bool IsRegistered(Type t)
		{
			lock (registered) return registered.Contains(t);
		}

		public object HostApplication { get; internal set; }
		public ADXOfficeHostApp HostType { get; internal set; }
		public string HostVersion { get; internal set; } = "";
		public int HostMajorVersion { get; internal set; }
		public string AddinName { get; set; } = "";
		public ADXOfficeHostApp SupportedApps { get; set; }

		public event ADXRibbonBeforeLoad_EventHandler OnRibbonBeforeLoad;
		public event ADXRibbonLoaded_EventHandler OnRibbonLoaded;
		public event ADXError_EventHandler OnError;
		public event EventHandler AddinStartupComplete;

		protected virtual void OnHostApplicationInitialized()
		{
		}

		public virtual void UninstallControls()
		{
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		/// <summary>Label callback named in the ribbon XML: the caption of the control with that Id.</summary>
		public string getLabel_Callback(IRibbonControl control)
		{
			ADXRibbonCustomControl c = ADXLoader.FindControl(this, control.Id);
			return c?.Caption;
		}

		internal void DoHostApplicationInitialized() => OnHostApplicationInitialized();

		internal string DoRibbonBeforeLoad(string xml)
		{
			ADXRibbonBeforeLoadEventArgs e = new ADXRibbonBeforeLoadEventArgs(xml);
			OnRibbonBeforeLoad?.Invoke(this, e);
			return e.Xml;
		}

		internal void DoRibbonLoaded(IRibbonUI ui) => OnRibbonLoaded?.Invoke(this, ui);

		internal void DoStartupComplete() => AddinStartupComplete?.Invoke(this, EventArgs.Empty);

		/// <summary>Passes an exception of the module's own code to OnError; true when a handler took it.</summary>
		internal bool DoError(Exception ex)
		{
			ADXErrorEventArgs e = new ADXErrorEventArgs(ex);
			OnError?.Invoke(e);
			return e.Handled;
		}
	}
}
