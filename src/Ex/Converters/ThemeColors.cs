/*
 * Names the theme colour slots, from foreground and background through status colours.
 */
namespace SolveTra.Ex.Converters
{
    public enum ThemeColors
    {
        Foreground,
        Background,
        Primary,
        LightPrimary,
        Secondary,
        Light,
        Dark,
        Info,
        Success,
        Danger,
        Warning
    }
}
