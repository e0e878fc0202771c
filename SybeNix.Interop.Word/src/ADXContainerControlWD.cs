/*
 * Derives from the library's Word container control, adding only an empty parameterless
 * constructor.
 */
#region AddinExpress (do NOT change!)
namespace SybeNix.Interop.Word
{
	#region using directives
	#endregion using directives

	internal class ADXContainerControlWD : AddinExpress.Extensions.ADXContainerControlWD
	{
		public ADXContainerControlWD()
		{
		}
	}
}
#endregion
