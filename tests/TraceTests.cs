/*
 * Checks that the view model's constructor entry reaches log4net at Debug under a logger named
 * after the library's assembly, and that setting the root level to Info suppresses it.
 */
using System;
using System.Linq;

using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using SpExec.Recorder.Extended.UI.Wpf.ViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.Recorder.Extended.UI.Wpf.Tests
{
    /// <summary>
    /// The view models' entries reach log4net through the module's Trace.
    /// </summary>
    public class TraceTests
    {
        [Fact]
        public void EntryIsLoggedAtDebugUnderTheLibrarysName()
        {
            // Each assembly has its own repository; the cast to Hierarchy gives access to the root
            // level.
            Hierarchy repository = (Hierarchy)LogManager.GetRepository(typeof(SequencedRecordingVM).Assembly);
            MemoryAppender appender = new MemoryAppender();
            // The MemoryAppender keeps events in memory so the test can read them back.
            BasicConfigurator.Configure(repository, appender);
            String library = typeof(SequencedRecordingVM).Assembly.GetName().Name;

            repository.Root.Level = Level.Debug;
            // The view model is built only for the entry its constructor logs.
            new SequencedRecordingVM(new SpeechExecDictation());

            Assert.Contains(appender.PopAllEvents(), e => e.LoggerName == library && e.Level == Level.Debug
                && e.RenderedMessage == "SequencedRecordingVM.SequencedRecordingVM()");

            // At Info, Debug entries are dropped; Clear first removes the events left from the
            // step above.
            repository.Root.Level = Level.Info;
            appender.Clear();
            new SequencedRecordingVM(new SpeechExecDictation());

            Assert.DoesNotContain(appender.PopAllEvents(), e => e.Level == Level.Debug);
        }
    }
}
