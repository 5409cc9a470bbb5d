/*
 * Starts the desktop user interface: Main builds the Avalonia app with ConverterApplication and
 * runs it until its classic desktop lifetime ends.
 */
using System;
using Avalonia;
using Avalonia.ReactiveUI;

namespace Dorbevo
{
    internal static class Program
    {
        [STAThread]
        public static void Main(string[] args) =>
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

        /// <summary>
        /// Picks the windowing backend for the running platform, logs to trace and enables
        /// ReactiveUI.
        /// </summary>
        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<ConverterApplication>()
                .UsePlatformDetect()
                .LogToTrace()
                .UseReactiveUI();
    }
}
