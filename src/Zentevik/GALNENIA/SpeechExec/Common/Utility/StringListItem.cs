using System;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// An item of a list of strings: its ID, such as a folder's path, and the text shown for it.
    /// </summary>
    public class StringListItem
    {
        public StringListItem(String id, String text)
        {
            Trace.LogEnter("StringListItem", "StringListItem", "{0}", id);
            ID = id;
            Text = text;
        }

        public String ID
        {
            get;
            private set;
        }

        public String Text
        {
            get;
            private set;
        }
    }
}
