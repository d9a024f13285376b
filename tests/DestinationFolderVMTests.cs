/*
 * Tests that filling the folder list selects its first entry and announces it, that no selection
 * yields an empty path, and that an empty list leaves an earlier selection in place.
 */
using System;
using System.Collections.Generic;

using SpExec.Recorder.Extended.UI.Wpf.ViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace SpExec.Recorder.Extended.UI.Wpf.Tests
{
    /// <summary>
    /// The choice of destination folder.
    /// </summary>
    public class DestinationFolderVMTests
    {
        [Fact]
        public void FillingFoldersSelectsTheFirstFolder()
        {
            DestinationFolderVM folders = new DestinationFolderVM();
            List<String> raised = new List<String>();
            folders.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            folders.Folders = new List<StringListItem> { new StringListItem("/dictations", "dictations"), new StringListItem("/archive", "archive") };

            // The order matters: the selection change is raised before the list change.
            Assert.Equal(new[] { "SelectedFolder", "Folders" }, raised);
            // The path is the StringListItem's first argument, "/dictations", not its second.
            Assert.Equal("/dictations", folders.SelectedFolderPath);
        }

        [Fact]
        public void EmptyListKeepsTheSelectionAndNoSelectionGivesNoPath()
        {
            DestinationFolderVM folders = new DestinationFolderVM();
            // With nothing selected the path is an empty string, not null.
            Assert.Equal(String.Empty, folders.SelectedFolderPath);

            folders.Folders = new List<StringListItem> { new StringListItem("/dictations", "dictations") };
            // An empty list keeps "/dictations" selected although it is no longer in the list.
            folders.Folders = new List<StringListItem>();

            Assert.Equal("/dictations", folders.SelectedFolderPath);
        }
    }
}
