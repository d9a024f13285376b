/*
 * Holds a list of folder items for binding and tracks the selected one, reporting the selected
 * item's ID as its path. Assigning a different non-empty list to Folders selects its first item
 * before the Folders change is raised, so listeners see the new SelectedFolder first.
 * SelectedFolderPath raises no change of its own and has to be re-read when SelectedFolder
 * changes.
 */
using System;
using System.Collections.Generic;

using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.ModelServices;

namespace SpExec.Recorder.Extended.UI.Wpf.ViewModels
{
    public class DestinationFolderVM : ObservableObject
    {
        #region PROPERTIES

        #region IMPLEMENTATION PROPERTY

        private List<StringListItem> _Folders;
        public virtual List<StringListItem> Folders
        {
            get { return _Folders; }
            set
            {
                if (_Folders != value)
                {
                    _Folders = value;

                    // A null or empty list leaves SelectedFolder as it was, which can be an item
                    // from the previous list.
                    if (Folders != null && Folders.Count > 0)
                    {
                        SelectedFolder = Folders[0];
                    }

                    RaisePropertyChanged(_FoldersChangedArgs);
                }
            }
        }

        private StringListItem _SelectedFolder;
        public StringListItem SelectedFolder
        {
            get { return _SelectedFolder; }
            set
            {
                if (_SelectedFolder != value)
                {
                    _SelectedFolder = value;
                    RaisePropertyChanged(_SelectedFolderChangedArgs);
                }
            }
        }

        [NotNotifyProperty]
        public virtual String SelectedFolderPath
        {
            get
            {
                // With no selection the path is String.Empty rather than null; otherwise it is the
                // item's ID as stored.
                if (_SelectedFolder != null)
                {
                    return _SelectedFolder.ID;
                }
                return String.Empty;
            }
        }

        #endregion


        #region expression change properties
        /// <summary>
        /// Built once for the type and reused on every raise, so no new event args are created per
        /// change.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs _FoldersChangedArgs = ObservableObject.CreateArgs<DestinationFolderVM>(o => o.Folders);

        private static readonly System.ComponentModel.PropertyChangedEventArgs _SelectedFolderChangedArgs = ObservableObject.CreateArgs<DestinationFolderVM>(o => o.SelectedFolder);
        #endregion
        #endregion
    }
}
