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
            if (App._g74) return;

            Samples.GetSourceAndTarget(sampleName, out var source, out var target);

            _g168.Copyright_LorriVik_g86();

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
                    Copyright_LorriVik_g3256._g3273._g1393 = source;
                    Copyright_LorriVik_g3256._g3273._g1342(converted);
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
            Copyright_LorriVik_g3256._g3273._g1318("Annotations", Sample.Annotations.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Anonymous Inner Classes", Sample.AnonymousInnerClasses.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Collections", Sample.Collections.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Enums", Sample.Enums.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("File Handling", Sample.FileHandling.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Functional Interfaces", Sample.FunctionalInterfaces.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Generic Classes", Sample.GenericClasses.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Generic Methods", Sample.GenericMethods.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Inheritance", Sample.Inheritance.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Interfaces", Sample.Interfaces.ToString());
            Copyright_LorriVik_g3256._g3273._g1318("Switch Expressions", Sample.SwitchExpressions.ToString());
        }
    }
}
