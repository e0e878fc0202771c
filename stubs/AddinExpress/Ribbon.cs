// Stand-in for the Add-in Express ribbon components (AddinExpress.MSO): tabs, groups, buttons, menus, boxes, edit and check boxes, backstage.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace AddinExpress.MSO
{
	/// <summary>The Office ribbons a control appears on; each spelling of one ribbon is an alias of one value.</summary>
	[Flags]
	public enum ADXRibbons
	{
		msrPowerPointPresentation = 262144,
		adxRibbonPowerPointPresentation = msrPowerPointPresentation,
		msoRibbonPowerPoint = msrPowerPointPresentation,
		ADXRibbon_PowerPoint = msrPowerPointPresentation,
		msoRibbonExcel = 524288,
		ADXRibbon_Excel = msoRibbonExcel,
		adxRibbonWordDocument = 1048576,
		msoRibbonWord = adxRibbonWordDocument,
		ADXRibbon_Word = adxRibbonWordDocument,
	}

	public enum ADXRibbonXControlSize
	{
		ADXRibbonXControlSizeLarge = 1,
		RibbonControlSizeLarge = ADXRibbonXControlSizeLarge,
		adxRibbonXControlSizeLarge = ADXRibbonXControlSizeLarge,
	}

	public enum ADXRibbonXBoxStyle
	{
		RibbonXBoxStyleVertical = 1,
		adxRibbonXBoxStyleVertical = RibbonXBoxStyleVertical,
		adxRibbonXBoxStyle_Vertical = RibbonXBoxStyleVertical,
	}

	/// <summary>What a ribbon callback receives: the control's Id and Tag.</summary>
	public interface IRibbonControl
	{
		string Id { get; }
		string Tag { get; }
		object Context { get; }
	}

	/// <summary>The loaded ribbon; invalidating a control makes Office query its callbacks again.</summary>
	public interface IRibbonUI
	{
		void InvalidateControl(string controlId);
	}

	public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
	public delegate void ADXRibbonOnActionChange_EventHandler(object sender, IRibbonControl control, string text);
	public delegate void ADXRibbonOnClick_EventHandler(object sender, IRibbonControl control);

	internal class RibbonControlInfo : IRibbonControl
	{
		public string Id { get; set; }
		public string Tag { get; set; }
		public object Context { get; set; }
	}

	public class ADXRibbonControls : Collection<ADXRibbonCustomControl>
	{
	}

	/// <summary>Base of every ribbon component; it joins the designer's container when given one.</summary>
	public class ADXRibbonCustomControl : Component
	{
		public ADXRibbonCustomControl(IContainer container) { container.Add(this); }

		public string Id { get; set; } = "";
		public string Caption { get; set; } = "";
		public string Tag { get; set; } = "";
		public ADXRibbons Ribbons { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public object Glyph { get; set; }
		public Color ImageTransparentColor { get; set; }
		public ADXRibbonXControlSize Size { get; set; }
		public string ScreenTip { get; set; } = "";
		public bool ShowCaption { get; set; } = true;
		public ADXRibbonControls Controls { get; } = new ADXRibbonControls();

		/// <summary>Set by the loader: the ribbon this control was loaded into.</summary>
		internal ADXRibbonUI RibbonUI { get; set; }

		public void Invalidate()
		{
			RibbonUI?.InvalidateControl(Id);
		}

		internal IRibbonControl AsRibbonControl()
		{
			return new RibbonControlInfo { Id = Id, Tag = Tag };
		}
	}

	public class ADXRibbonTab : ADXRibbonCustomControl
	{
		public ADXRibbonTab(IContainer container) : base(container) { }
		public string IdMso { get; set; } = "";
		public string InsertBeforeIdMso { get; set; } = "";
		public string InsertAfterIdMso { get; set; } = "";
	}

	public class ADXRibbonGroup : ADXRibbonCustomControl
	{
		public ADXRibbonGroup(IContainer container) : base(container) { }
		public string InsertBeforeIdMso { get; set; } = "";
		public string InsertAfterIdMso { get; set; } = "";
	}

	public class ADXRibbonBox : ADXRibbonCustomControl
	{
		public ADXRibbonBox(IContainer container) : base(container) { }
		public ADXRibbonXBoxStyle BoxStyle { get; set; }
	}

	public class ADXRibbonMenu : ADXRibbonCustomControl
	{
		public ADXRibbonMenu(IContainer container) : base(container) { }
	}

	public class ADXRibbonSplitButton : ADXRibbonCustomControl
	{
		public ADXRibbonSplitButton(IContainer container) : base(container) { }
	}

	public class ADXRibbonButton : ADXRibbonCustomControl
	{
		public ADXRibbonButton(IContainer container) : base(container) { }
		public event ADXRibbonOnAction_EventHandler OnClick;

		internal void DoClick(bool pressed)
		{
			OnClick?.Invoke(this, AsRibbonControl(), pressed);
		}
	}

	public class ADXRibbonCheckBox : ADXRibbonCustomControl
	{
		public ADXRibbonCheckBox(IContainer container) : base(container) { }
		public bool Pressed { get; set; }
		public event ADXRibbonOnAction_EventHandler OnClick;

		internal void DoClick(bool pressed)
		{
			Pressed = pressed;
			OnClick?.Invoke(this, AsRibbonControl(), pressed);
		}
	}

	public class ADXRibbonCustomComboBox : ADXRibbonCustomControl
	{
		public ADXRibbonCustomComboBox(IContainer container) : base(container) { }
		public string Text { get; set; } = "";
		public event ADXRibbonOnActionChange_EventHandler OnChange;

		internal void DoChange(string text)
		{
			Text = text;
			OnChange?.Invoke(this, AsRibbonControl(), text);
		}
	}

	public class ADXRibbonEditBox : ADXRibbonCustomComboBox
	{
		public ADXRibbonEditBox(IContainer container) : base(container) { }
	}

	public class ADXBackstageView : ADXRibbonCustomControl
	{
		public ADXBackstageView(IContainer container) : base(container) { }
	}

	public class ADXBackstageFastCommandButton : ADXRibbonCustomControl
	{
		public ADXBackstageFastCommandButton(IContainer container) : base(container) { }
		public string InsertAfterId { get; set; } = "";
		public event ADXRibbonOnClick_EventHandler OnClick;

		internal void DoClick()
		{
			OnClick?.Invoke(this, AsRibbonControl());
		}
	}
}
