namespace JavaToCSharpConverter
{
	using System;
    /// <summary>
    /// Runs conversions on a single shared BackgroundWorker while the caller waits on the UI
    /// thread.
    /// </summary>
    internal class SampleConverter
    {
        private static readonly System.ComponentModel.BackgroundWorker worker;
        static SampleConverter()
        {
            worker = new System.ComponentModel.BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            // The engine keeps one conversion's state in static fields, so conversions on
            // different threads take turns.
            worker.DoWork += (sender, e) => { lock (worker) Worker_DoWork(sender, e); };
        }

        /// <summary>
        /// Runs on the worker thread unless Convert calls it directly. The emergency break is
        /// checked between stages so a run can stop early, and SetResult is then never reached,
        /// leaving Result empty.
        /// </summary>
        private static void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ConversionJob job = e.Argument as ConversionJob;

            string converted = JavaPreparation.Prepare(job.Source, out _, true,
                job.AllowSnippet, job.Context, false);
            if (AppCore.EmergencyBreakActive) return;

            // An empty first-stage result skips every later stage and leaves Result empty.
            if (converted.Length > 0)
            {
                // This result decides whether the text gets the extra step below, and it is passed
                // to every later stage.
                bool isComplete = SymbolPasses.IsCompleteUnit(converted);

                if (!isComplete)
                    SnippetWrapper.Instance.Wrap(ref converted);

                // The stages run in a fixed order: types and static members, base classes,
                // members, base interface members, base class members, then field initializers.
                SymbolPasses.RunPass(converted, MemberSearchScope.TypesAndStaticMembers,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                SymbolPasses.RunPass(converted, MemberSearchScope.BaseClasses,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                SymbolPasses.RunPass(converted, MemberSearchScope.Members,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                SymbolPasses.RunPass(converted, MemberSearchScope.BaseInterfaceMembers,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                SymbolPasses.RunPass(converted, MemberSearchScope.BaseClassMembers,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                SymbolPasses.RunPass(converted, MemberSearchScope.FieldInitializers,
                    isComplete, job.Context, "");
                if (AppCore.EmergencyBreakActive) return;

                converted = LineConversion.ConvertLines(converted, false,
                    false, null, isComplete, job.Context);
                if (AppCore.EmergencyBreakActive) return;

                converted = LineConversion.AssembleFile(converted, job.Context,
                    job.AllowSnippet).TrimStart('\n', '\r').TrimEnd();
                if (AppCore.EmergencyBreakActive) return;

                FinalTextPass.Apply(ref converted);

                job.SetResult(converted);
            }
        }

        /// <summary>
        /// Blocks until the job finishes and returns its result, or an empty string if the run
        /// stopped or produced nothing.
        /// </summary>
        public static string Convert(string source, bool allowSnippet, string context)
        {
            // Marks a conversion as running and clears an earlier stop request. LoadSample checks
            // this flag before starting, and the finally block always restores it. Within a
            // folder conversion, which holds the flag for all its files, a stop request stays.
            bool withinConversion = MainWindowHost.IsConverting;
            MainWindowHost.SetConverting(true);
            if (!withinConversion)
                AppCore.EmergencyBreakActive = false;
            try
            {
                ConversionJob job = new ConversionJob(source, allowSnippet, context);

                // Under this flag the work runs synchronously on the calling thread instead of on
                // the worker.
                if (MainWindowHost.IsOffUiThread)
                    lock (worker) Worker_DoWork(null, new System.ComponentModel.DoWorkEventArgs(job));
                else
                {
                    // RunWorkerAsync throws if the worker is already busy. The guard flag keeps a
                    // second call from getting here.
                    worker.RunWorkerAsync(job);

                    // The nested dispatcher frame keeps the window responsive while waiting, but it
                    // also lets other UI events run re-entrantly during the wait.
                    var frame = new Avalonia.Threading.DispatcherFrame();
                    Exception error = null;
                    System.ComponentModel.RunWorkerCompletedEventHandler done = (s, e) => { error = e.Error; frame.Continue = false; };
                    // The completion is posted to this thread, so it is seen inside the frame.
                    worker.RunWorkerCompleted += done;
                    Avalonia.Threading.Dispatcher.UIThread.PushFrame(frame);
                    worker.RunWorkerCompleted -= done;
                    // A conversion that threw on the worker throws here, as it does on the calling thread.
                    if (error != null)
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(error);
                }

                return job.Result;
            }
            finally
            {
                MainWindowHost.SetConverting(withinConversion);
            }
        }

        private class ConversionJob
        {
            public string Source { get; private set; }
            /// <summary>
            /// Starts empty so a job that never calls SetResult still returns a non-null string.
            /// </summary>
            public string Result { get; private set; } = "";
            public bool AllowSnippet { get; private set; }
            public string Context { get; private set; }

            public ConversionJob(string source, bool allowSnippet, string context)
            {
                this.Source = source;
                this.AllowSnippet = allowSnippet;
                this.Context = context;
            }
            public void SetResult(string result)
            {
                this.Result = result;
            }
        }
    }
}
