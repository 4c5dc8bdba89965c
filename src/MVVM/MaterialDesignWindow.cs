/*
 * Wires the four WPF system window commands to a window, so controls in a custom title bar that
 * issue these commands close, minimize, maximize or restore it. Each handler acts on the window
 * passed in here, not on the command's sender.
 */
using System.Windows;
using System.Windows.Input;

namespace MVVM
{
    public static class MaterialDesignWindow
    {
        /// <summary>
        /// Binds the system commands (close, minimize, maximize, restore) to the window.
        /// </summary>
        public static void RegisterCommands(Window window)
        {
            window.CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand,
                (s, e) => SystemCommands.CloseWindow(window)));
            window.CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand,
                (s, e) => SystemCommands.MinimizeWindow(window)));
            window.CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand,
                (s, e) => SystemCommands.MaximizeWindow(window)));
            window.CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand,
                (s, e) => SystemCommands.RestoreWindow(window)));
        }
    }
}
