namespace SybeNix.Common.Native
{
	/// <summary>
	/// Window messages the add-in handles or sends.
	/// </summary>
	public enum WMessages
	{
		WM_DESTROY = 0x0002,
		WM_ACTIVATE = 0x0006,
		WM_WINDOWPOSCHANGED = 0x0047
	}

	/// <summary>
	/// Low word of WM_ACTIVATE's wParam.
	/// </summary>
	public enum WAParameters
	{
		WA_CLICKACTIVE = 2
	}

	/// <summary>
	/// Interface ids, as text for new Guid(...).
	/// </summary>
	public static class UID
	{
		public const string IID_IDispatch = "00020400-0000-0000-C000-000000000046";
	}
}
