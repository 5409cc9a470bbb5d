/*
 * Loads a named sample into the converter: it fetches the Java source from Samples, runs it
 * through SampleConverter.Convert with snippets allowed and an empty context, and can show both
 * the source and the result in the main window. AddSamples registers the menu entries, and the
 * value of each entry is the enum member name that LoadSample later receives as sampleName.
 */
namespace JavaToCSharpConverter
{
	using System;
	using System.Text;
    internal static class SampleLoader
    {
        public static void LoadSample(bool showResult, string sampleName)
        {
            // Nothing is loaded while a conversion is marked as running, and the call returns
            // without any feedback.
            if (MainWindowHost.IsConverting) return;

            Samples.GetSourceAndTarget(sampleName, out var source, out var target);

            PreviousConversion.Forget();

            // LoadingSample stays true for the whole conversion, and the finally block clears it
            // even when Convert throws.
            App.LoadingSample = true;
            try
            {
                string converted = SampleConverter.Convert(source, true, "");

                // With showResult false the conversion still runs in full, but its text is
                // discarded.
                if (showResult)
                {
                    MainWindowHost.MainWindow.SourceText = source;
                    MainWindowHost.MainWindow.ShowConvertedCode(converted);
                }
            }
            finally
            {
                App.LoadingSample = false;
            }
        }


        /// <summary>
        /// Each menu value is the Sample member name, which Samples.GetSourceAndTarget parses back.
        /// Arrays, Casting and ForLoops have sources there but get no entry here.
        /// </summary>
        public static void AddSamples()
        {
            MainWindowHost.MainWindow.AddSampleMenuItem("Annotations", Sample.Annotations.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Anonymous Inner Classes", Sample.AnonymousInnerClasses.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Collections", Sample.Collections.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Enums", Sample.Enums.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("File Handling", Sample.FileHandling.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Functional Interfaces", Sample.FunctionalInterfaces.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Generic Classes", Sample.GenericClasses.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Generic Methods", Sample.GenericMethods.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Inheritance", Sample.Inheritance.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Interfaces", Sample.Interfaces.ToString());
            MainWindowHost.MainWindow.AddSampleMenuItem("Switch Expressions", Sample.SwitchExpressions.ToString());
        }
    }
}
