// Stand-in for the dictation of the recorder program that hosts this library. The real one records
// from the host's device; this one records nothing, and the host reports the recorded length.
using System;

namespace Zentevik.GALNENIA.SpeechExec.Core
{
    /// <summary>
    /// Stand-in dictation: raises FileLengthEvent with each length in ms that the host reports.
    /// </summary>
    public class SpeechExecDictation
    {
        public event Action<int> FileLengthEvent;

        public void ReportFileLength(int fileLength)
        {
            Action<int> handler = FileLengthEvent;
            if (handler != null)
            {
                handler(fileLength);
            }
        }
    }
}
