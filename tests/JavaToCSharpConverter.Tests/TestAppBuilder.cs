/*
 * Sets up the headless Avalonia application that the AvaloniaFact tests run in, and turns off
 * parallel test runs for the whole assembly. The configuration folder is redirected first, and
 * then the application is built.
 */
using System;
using System.IO;
using Avalonia;
using Avalonia.Headless;
using Avalonia.ReactiveUI;

[assembly: Avalonia.Headless.AvaloniaTestApplication(typeof(JavaToCSharpConverter.Tests.TestAppBuilder))]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace JavaToCSharpConverter.Tests
{
    public class TestAppBuilder
    {
        /// <summary>
        /// Avalonia's headless test support calls this static builder through the
        /// AvaloniaTestApplication attribute above.
        /// </summary>
        public static AppBuilder BuildAvaloniaApp()
        {
            // Settings go to a folder of the test run, never to the user's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "j2cs-tests-" + Environment.ProcessId));
            // ReactiveUI is enabled and the headless platform is used, so the tests run with no
            // real window.
            return AppBuilder.Configure<Dorbevo.ConverterApplication>()
                .UseReactiveUI()
                .UseHeadless(new AvaloniaHeadlessPlatformOptions());
        }
    }
}
