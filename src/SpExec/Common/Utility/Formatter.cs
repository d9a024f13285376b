using System;

using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.Common.Utility
{
    /// <summary>
    /// Formats values for display.
    /// </summary>
    public class Formatter
    {
        /// <summary>
        /// Gives a length in ms as hh:mm:ss in whole seconds.
        /// </summary>
        public String FormatSoundLength(int length)
        {
            Trace.LogEnter("Formatter", "FormatSoundLength", "{0}", length);
            TimeSpan time = TimeSpan.FromSeconds(length / 1000);
            return String.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }
    }
}
