namespace SpExec.Recorder.Extended.UI.Wpf.Interfaces
{
    /// <summary>
    /// Contract for a Recorder providing recording of multiple sequences in one file
    /// </summary>
    public interface ISequencedRecorder
    {
        /// <summary>
        /// Stop dictation and start a new sequence.
        /// </summary>
        void StartNewSequence();
    }
}
