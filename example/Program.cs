/*
 * A console host that drives the sequenced-recording view model from command-line arguments. Main
 * first gathers every argument that is neither "new" nor an integer as a destination folder,
 * builds the host with them, and then replays all the arguments in order through Run. An integer
 * is reported to the dictation as a length and the view model's derived values are printed; "new"
 * fires the new-sequence command when it is allowed. When the view model raises StartNewSequence,
 * the host counts the sequence and folds the current part into the previous length.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using log4net;
using log4net.Config;
using SpExec.Recorder.Extended.UI.Wpf.Interfaces;
using SpExec.Recorder.Extended.UI.Wpf.ViewModels;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.Recorder.Extended.UI.Wpf.Example
{
    /// <summary>
    /// Plays the recorder host: its arguments are destination folders, lengths in ms that the
    /// dictation reports, and "new" for the new-sequence button.
    /// </summary>
    public class Program : ISequencedRecorder
    {
        private readonly DestinationFolderVM _Destination = new DestinationFolderVM();
        private readonly SpeechExecDictation _Dictation = new SpeechExecDictation();
        private readonly SequencedRecordingVM _Recording;

        /// <summary>
        /// The folders are assigned before the print, because assigning them selects the first one;
        /// with no folder arguments the printed path is empty.
        /// </summary>
        private Program(List<StringListItem> folders)
        {
            _Destination.Folders = folders;
            Console.WriteLine("Destination folder: {0}", _Destination.SelectedFolderPath);
            // Lengths are in ms, so a part of 60000 ms reaches the limit and, with automatic
            // creation on, starts a sequence through the event below.
            _Recording = new SequencedRecordingVM(_Dictation) { AutomaticSequenceLength = 60000, CreateSequencesAutomatically = true };
            _Recording.StartNewSequence += (sender, e) => StartNewSequence();
        }

        public static void Main(String[] args)
        {
            BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()));
            List<StringListItem> folders = new List<StringListItem>();
            foreach (String arg in args)
            {
                // First pass: "new" and anything that parses as an int are skipped, so "/a 3000
                // new /b" gives the folders /a and /b.
                int length;
                if (arg != "new" && !int.TryParse(arg, out length))
                {
                    folders.Add(new StringListItem(arg, arg));
                }
            }
            Program host = new Program(folders);
            // Second pass replays every argument, folders included; Run does nothing with a folder
            // because it matches neither branch.
            foreach (String arg in args)
            {
                host.Run(arg);
            }
        }

        private void Run(String arg)
        {
            int length;
            if (int.TryParse(arg, out length))
            {
                _Dictation.ReportFileLength(length);
                Console.WriteLine("Part {0} ms, total {1}, {2} s before the new sequence, warning {3}, new sequence possible: {4}",
                    _Recording.ActualDictationPartLength, _Recording.TotalLengthOfDictationFormatted, _Recording.SecondsBeforeNewSequence,
                    _Recording.IsNewSequenceDictationWarningVisible, _Recording.StartNewSequenceCommand.CanExecute(null));
            }
            else if (arg == "new")
            {
                // The tests show the command allowed only once the current part reaches 5000 ms.
                if (_Recording.StartNewSequenceCommand.CanExecute(null))
                {
                    _Recording.StartNewSequenceCommand.Execute(null);
                }
                else
                {
                    Console.WriteLine("A new sequence can't be started yet.");
                }
            }
        }

        public void StartNewSequence()
        {
            // The count goes up before the print so that it shows this sequence's number. Adding
            // the part makes the previous length carry it: previous 10000 with a part of 52500
            // becomes 62500.
            _Recording.NumberOfSequences++;
            _Recording.PreviousDictationLength += _Recording.ActualDictationPartLength;
            Console.WriteLine("Sequence {0} saved to {1}", _Recording.NumberOfSequences, _Destination.SelectedFolderPath);
        }
    }
}
