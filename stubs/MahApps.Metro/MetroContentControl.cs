// Stand-in for MahApps.Metro's MahApps.Metro.Controls.MetroContentControl: the base class the views use.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A content control; the stand-in keeps plain ContentControl behaviour (no transition animation).
    /// </summary>
    public class MetroContentControl : ContentControl
    {
    }
}
