/*
 * Tests the sequenced-recording view model by reporting lengths in ms to the dictation and
 * checking the derived part, total, countdown, warning, command state and StartNewSequence raises.
 * Every test gets a new instance with a 60000 ms limit, and the counter below sees each raise of
 * StartNewSequence.
 */
using SpExec.Recorder.Extended.UI.Wpf.ViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.Recorder.Extended.UI.Wpf.Tests
{
    /// <summary>
    /// A recording split into sequences, on the stand-in dictation, lengths in ms.
    /// </summary>
    public class SequencedRecordingVMTests
    {
        private readonly SpeechExecDictation _Dictation = new SpeechExecDictation();
        private readonly SequencedRecordingVM _Recording;
        private int _StartedSequences;

        public SequencedRecordingVMTests()
        {
            _Recording = new SequencedRecordingVM(_Dictation) { AutomaticSequenceLength = 60000 };
            _Recording.StartNewSequence += (sender, e) => _StartedSequences++;
        }

        [Fact]
        public void ReportedLengthsGivePartTotalAndCountdown()
        {
            // Worked case: part 52500 gives a total of 10000 + 52500 = 62500 ms, shown as 00:01:02
            // (62.5 s cut to 62). The countdown follows the part, not the total: 60000 − 52500 =
            // 7500 ms, shown as 8 s, so it is rounded up.
            _Recording.PreviousDictationLength = 10000;

            _Dictation.ReportFileLength(52500);

            Assert.Equal(52500, _Recording.ActualDictationPartLength);
            Assert.Equal(62500, _Recording.TotalLengthOfDictation);
            Assert.Equal("00:01:02", _Recording.TotalLengthOfDictationFormatted);
            Assert.Equal(8, _Recording.SecondsBeforeNewSequence);
            Assert.True(_Recording.IsNewSequenceDictationWarningVisible);

            // 40000 leaves 20000 ms to the limit, outside the window where the countdown is shown,
            // so it reads 0 and the warning hides.
            _Dictation.ReportFileLength(40000);

            Assert.Equal(0, _Recording.SecondsBeforeNewSequence);
            Assert.False(_Recording.IsNewSequenceDictationWarningVisible);
        }

        [Fact]
        public void NewSequenceStartsByHandFrom5000Ms()
        {
            int changes = 0;
            _Recording.StartNewSequenceCommand.CanExecuteChanged += (sender, e) => changes++;

            // CanExecuteChanged is raised once per reported length, even when the answer stays
            // false; 4999 is below the bound and 5000 is inside it.
            _Dictation.ReportFileLength(4999);
            Assert.Equal(1, changes);
            Assert.False(_Recording.StartNewSequenceCommand.CanExecute(null));

            _Dictation.ReportFileLength(5000);
            Assert.Equal(2, changes);
            Assert.True(_Recording.StartNewSequenceCommand.CanExecute(null));

            // Executing the command raises StartNewSequence once.
            _Recording.StartNewSequenceCommand.Execute(null);
            Assert.Equal(1, _StartedSequences);
        }

        [Fact]
        public void NewSequenceStartsOnceAtTheLimitAndRearmsBelowIt()
        {
            _Recording.CreateSequencesAutomatically = true;

            _Dictation.ReportFileLength(60000);
            // A second report past the limit starts no second sequence.
            _Dictation.ReportFileLength(61000);
            Assert.Equal(1, _StartedSequences);

            // Going down to 0 and back to the limit does not start another one; going through 2000
            // does, as the last step shows.
            _Dictation.ReportFileLength(0);
            _Dictation.ReportFileLength(60000);
            Assert.Equal(1, _StartedSequences);

            _Dictation.ReportFileLength(2000);
            _Dictation.ReportFileLength(60000);
            Assert.Equal(2, _StartedSequences);
        }

        [Fact]
        public void WithoutAutomaticSequencesTheLimitStartsNone()
        {
            // CreateSequencesAutomatically is off by default, so reaching the limit starts
            // nothing.
            _Dictation.ReportFileLength(60000);

            Assert.Equal(0, _StartedSequences);
        }

        [Fact]
        public void DeinitializeStopsFollowingTheDictation()
        {
            // After Deinitialize a report no longer reaches the view model, and a second call must
            // not throw.
            _Recording.Deinitialize();
            _Dictation.ReportFileLength(6000);

            Assert.Equal(0, _Recording.ActualDictationPartLength);
            _Recording.Deinitialize();
        }
    }
}
