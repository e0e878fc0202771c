/*
 * Three scheme locations: Custom (0), Office (1) and Online (2).
 */
namespace SybeNix.Module.Enum
{
    enum ColorSchemeLocationEnum
    {
        Custom, Office, Online
    }
}
