using System.Windows;

namespace Syrenix
{
    /// <summary>
    /// The program: it starts with the login window; the main window takes over after login.
    /// </summary>
    public partial class App : Application
    {
    }
}
