/*
 * Tracks the length of the dictation part being recorded and of the whole multi-sequence
 * dictation, and decides when a new sequence should start. The dictation's FileLengthEvent drives
 * everything: each reported length updates ActualDictationPartLength, which recomputes the
 * countdown and warning flag, and TotalLengthOfDictation, which refreshes its formatted text. A
 * new sequence is requested by raising StartNewSequence, either through StartNewSequenceCommand or
 * automatically once the part reaches AutomaticSequenceLength. This class never writes
 * PreviousDictationLength or NumberOfSequences, so totals across sequences depend on callers
 * setting them.
 */
using System;
using System.ComponentModel;

using SpExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;

using Zentevik.GALNENIA.SpeechExec;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.ModelServices;

namespace SpExec.Recorder.Extended.UI.Wpf.ViewModels
{
    public class SequencedRecordingVM : ObservableObject
    {
        #region private fields

        private int _NumberOfSequences = 0;
        private int _TotalLengthOfDictation = 0;
        private String _TotalLengthOfDictationFormatted = String.Empty;
        private int _SecondsBeforeNewSequence;
        private int _ActualDictationPartLength;
        private int _AutomaticSequenceLength;
        private SpeechExecDictation _SpeechExecDictation;
        private bool _CreateSequencesAutomatically;
        /// <summary>
        /// Blocks automatic triggering after a new sequence has been requested, until a non-zero
        /// length below AutomaticSequenceLength is reported.
        /// </summary>
        private bool _EventIgnored = false;
        #endregion 


        #region public events

        /// <summary>
        /// Raised for both manual and automatic requests; with no subscriber a request does
        /// nothing.
        /// </summary>
        public virtual event EventHandler StartNewSequence;

        #endregion


        #region public properties

        #region implementation properties


        public virtual int NumberOfSequences
        {
            get { return _NumberOfSequences; }
            set
            {
                if (_NumberOfSequences != value)
                {
                    _NumberOfSequences = value;
                    RaisePropertyChanged(_NumberOfSequencesChangedArgs);
                }
            }
        }

        [NotNotifyProperty]
        public int PreviousDictationLength
        {
            get;
            set;
        }

        [NotNotifyProperty]
        public bool CreateSequencesAutomatically
        {
            get { return _CreateSequencesAutomatically; }
            set
            {
                if (_CreateSequencesAutomatically != value)
                {
                    _CreateSequencesAutomatically = value;
                }
            }
        }

        /// <summary>
        /// The value's own change is raised before TotalLengthOfDictationFormatted is rewritten, so
        /// listeners of the first event still see the old formatted text.
        /// </summary>
        public virtual int TotalLengthOfDictation
        {
            get { return _TotalLengthOfDictation; }
            set
            {
                if (_TotalLengthOfDictation != value)
                {
                    _TotalLengthOfDictation = value;
                    RaisePropertyChanged(_TotalLengthOfDictationChangedArgs);
                    FormatTotalDictationLength();
                }
            }
        }

        public String TotalLengthOfDictationFormatted
        {
            get { return _TotalLengthOfDictationFormatted; }
            set
            {
                if (_TotalLengthOfDictationFormatted != value)
                {
                    _TotalLengthOfDictationFormatted = value;
                    RaisePropertyChanged(_TotalLengthOfDictationFormattedChangedArgs);
                }
            }
        }

        public virtual int SecondsBeforeNewSequence
        {
            get { return _SecondsBeforeNewSequence; }
            set
            {
                if (_SecondsBeforeNewSequence != value)
                {
                    // The incoming value is the remaining length in milliseconds: below 10000 it
                    // becomes whole seconds rounded up, e.g. 7700 gives 8, while 10000 or more
                    // gives 0, so a countdown appears only in the last ten seconds; past the
                    // limit, -1500 gives -1.
                    if (value < 10000)
                    {
                        _SecondsBeforeNewSequence = (int)Math.Ceiling(Convert.ToDouble(value) / 1000);
                    }
                    else
                    {
                        _SecondsBeforeNewSequence = 0;
                    }
                    RaisePropertyChanged(_SecondsBeforeNewSequenceChangedArgs);
                    RaisePropertyChanged(_IsNewSequenceDictationWarningVisibleChangedArgs);
                }
            }
        }

        public virtual int ActualDictationPartLength
        {
            get { return _ActualDictationPartLength; }
            set
            {
                if (_ActualDictationPartLength != value)
                {
                    _ActualDictationPartLength = value;
                    RaisePropertyChanged(_ActualDictationPartLengthChangedArgs);
                    // Example: with AutomaticSequenceLength 60000 and a part of 52300 the value
                    // passed on is 7700; while the limit is 0, no non-negative part gives a
                    // positive countdown.
                    SecondsBeforeNewSequence = AutomaticSequenceLength - _ActualDictationPartLength;
                }
            }
        }

        [NotNotifyProperty]
        public virtual int AutomaticSequenceLength
        {
            get { return _AutomaticSequenceLength; }
            set
            {
                if (_AutomaticSequenceLength != value)
                {
                    // Changing the limit does not recompute SecondsBeforeNewSequence; the
                    // countdown follows on the next part length change.
                    _AutomaticSequenceLength = value;
                }
            }
        }

        [NotNotifyProperty]
        public virtual bool IsNewSequenceDictationWarningVisible
        {
            // Also false when ten or more seconds remain, because the setter stores 0 then.
            get { return SecondsBeforeNewSequence > 0; }
        }

        #endregion

        public virtual RelayCommand StartNewSequenceCommand
        {
            get;
            private set;
        }

        #endregion


        #region construction helpers

        public SequencedRecordingVM(SpeechExecDictation speechExecDictation)
        {
            Trace.LogEnter("SequencedRecordingVM", "SequencedRecordingVM");
            // Initialize is virtual and called from here, so an override runs before a derived
            // class's constructor body; a null dictation throws NullReferenceException at the
            // subscription.
            Initialize(speechExecDictation);
        }

        protected virtual void Initialize(SpeechExecDictation speechExecDictation)
        {
            Trace.LogEnter("SequencedRecordingVM", "Initialize");
            _SpeechExecDictation = speechExecDictation;

            _SpeechExecDictation.FileLengthEvent += SpeechExecDictation_FileLengthChanged;

            InitializeCommands();
        }

        public virtual void Deinitialize()
        {
            Trace.LogEnter("SequencedRecordingVM", "Deinitialize");
            // Failures while detaching are swallowed, so a second call, with the field already
            // null, returns quietly.
            try
            {
                _SpeechExecDictation.FileLengthEvent -= SpeechExecDictation_FileLengthChanged;
            }
            catch
            {
            }
            _SpeechExecDictation = null;
        }

        private void InitializeCommands()
        {
            Trace.LogEnter("SequencedRecordingVM", "InitializeCommands");
            // ListenOn ties the command to ActualDictationPartLength, the only property
            // CanStartNewSequenceExecute reads.
            StartNewSequenceCommand =
                new RelayCommand(StartNewSequenceInvoked, CanStartNewSequenceExecute).ListenOn(this, x => x.ActualDictationPartLength);
        }

        #endregion


        #region private method helpers

        private void StartNewSequenceInvoked()
        {
            Trace.LogEnter("SequencedRecordingVM", "StartNewSequenceInvoked");
            if (StartNewSequence != null)
            {
                StartNewSequence(this, EventArgs.Empty);
            }
        }

        private Boolean CanStartNewSequenceExecute()
        {
            Trace.LogEnter("SequencedRecordingVM", "CanStartNewSequenceExecute");

            // A manual request needs a part of at least 5000, e.g. 4999 makes CanExecute false.
            return ActualDictationPartLength >= 5000;
        }

        private void FormatTotalDictationLength()
        {
            Trace.LogEnter("SequencedRecordingVM", "FormatTotalDictationLength");

            // A Formatter is requested from ObjectFactory on each call and its text replaces the
            // stored formatted length.
            TotalLengthOfDictationFormatted = ObjectFactory.GetInstance<Formatter>(true).FormatSoundLength(TotalLengthOfDictation);
        }

        private void SpeechExecDictation_FileLengthChanged(int fileLength)
        {
            Trace.LogEnter("SequencedRecordingVM", "SpeechExecDictation_FileLengthChanged", "{0}", fileLength);

            ActualDictationPartLength = fileLength;
            // Example: PreviousDictationLength 120000 and a fileLength of 3000 give a total of
            // 123000.
            TotalLengthOfDictation = PreviousDictationLength + fileLength;

            // Event ignored flag is here because the FileLength event sometimes raises too many times
            // after the new sequence has started without any dictation
            if (fileLength < AutomaticSequenceLength)
            {
                // Below the limit a zero length keeps triggering blocked and a non-zero one
                // re-arms it. With limit 60000: 60000 triggers and sets the flag; a later 60200 or
                // 0 is skipped; 1200 clears the flag; the next 60000 triggers again.
                _EventIgnored = (fileLength == 0);
            }
            if (!_EventIgnored && CreateSequencesAutomatically && (fileLength >= AutomaticSequenceLength))
            {
                // The flag is set before the event is raised, so lengths reported during or after
                // the handler cannot request again.
                _EventIgnored = true;
                StartNewSequenceInvoked();
            }
        }

        #endregion


        #region change expressions

        private static readonly PropertyChangedEventArgs _ActualDictationPartLengthChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.ActualDictationPartLength);

        private static readonly PropertyChangedEventArgs _SecondsBeforeNewSequenceChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.SecondsBeforeNewSequence);

        private static readonly PropertyChangedEventArgs _TotalLengthOfDictationChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.TotalLengthOfDictation);

        private static readonly PropertyChangedEventArgs _TotalLengthOfDictationFormattedChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.TotalLengthOfDictationFormatted);

        private static readonly PropertyChangedEventArgs _NumberOfSequencesChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.NumberOfSequences);

        private static readonly PropertyChangedEventArgs _IsNewSequenceDictationWarningVisibleChangedArgs = ObservableObject.CreateArgs<SequencedRecordingVM>(o => o.IsNewSequenceDictationWarningVisible);
        #endregion
    }
}
