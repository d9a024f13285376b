/*
 * Code-behind for a WPF user control: its constructor writes a debug entry trace, then loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.Recorder.Extended.UI.Wpf.Views
{
    /// <summary>
    /// Interaction logic for SequencedRecorderControl.xaml
    /// </summary>
    public partial class SequencedRecorderControl : UserControl
    {
        public SequencedRecorderControl()
        {
            Trace.LogEnter("SequencedRecorderControl", "SequencedRecorderControl");
            InitializeComponent();
        }
    }
}
