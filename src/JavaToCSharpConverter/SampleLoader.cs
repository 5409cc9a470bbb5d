namespace JavaToCSharpConverter
{
	using System;
	using System.Text;
    internal static class SampleLoader
    {
        /// <summary>
        /// Returns at once while another conversion is in progress, so a second menu pick cannot
        /// start a nested run while the wait loop is pumping messages. With showResult false the
        /// conversion still runs but nothing is displayed.
        /// </summary>
        public static void LoadSample(bool showResult, string sampleName)
        {
            if (MainWindowHost.IsConverting) return;

            Samples.GetSourceAndTarget(sampleName, out var source, out var target);

            PreviousConversion.Forget();

            // The flag is set only for the duration of the conversion, and the finally block
            // clears it even if conversion throws.
            App._g4 = true;
            try
            {
                string converted = SampleConverter.Convert(source, true, "");

                if (showResult)
                {
                    // The source is assigned before the converted text is passed on, so both sides
                    // are present when the result is shown.
                    MainWindowHost.MainWindow._g1393 = source;
                    MainWindowHost.MainWindow._g1342(converted);
                }
            }
            finally
            {
                App._g4 = false;
            }
        }


        /// <summary>
        /// Only eleven of the fourteen Sample values get a menu entry here. Each entry pairs a
        /// display caption with the enum name that LoadSample parses back.
        /// </summary>
        public static void AddSamples()
        {
            MainWindowHost.MainWindow._g1318("Annotations", Sample.Annotations.ToString());
            MainWindowHost.MainWindow._g1318("Anonymous Inner Classes", Sample.AnonymousInnerClasses.ToString());
            MainWindowHost.MainWindow._g1318("Collections", Sample.Collections.ToString());
            MainWindowHost.MainWindow._g1318("Enums", Sample.Enums.ToString());
            MainWindowHost.MainWindow._g1318("File Handling", Sample.FileHandling.ToString());
            MainWindowHost.MainWindow._g1318("Functional Interfaces", Sample.FunctionalInterfaces.ToString());
            MainWindowHost.MainWindow._g1318("Generic Classes", Sample.GenericClasses.ToString());
            MainWindowHost.MainWindow._g1318("Generic Methods", Sample.GenericMethods.ToString());
            MainWindowHost.MainWindow._g1318("Inheritance", Sample.Inheritance.ToString());
            MainWindowHost.MainWindow._g1318("Interfaces", Sample.Interfaces.ToString());
            MainWindowHost.MainWindow._g1318("Switch Expressions", Sample.SwitchExpressions.ToString());
        }
    }
}
