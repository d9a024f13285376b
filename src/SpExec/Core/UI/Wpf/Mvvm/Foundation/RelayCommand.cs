/*
 * A command built from an action and a condition, which raises CanExecuteChanged by itself when
 * chosen properties of a source change. ListenOn resolves the property name once and subscribes a
 * filter to the source's PropertyChanged; CanExecute and Execute only call the delegates and
 * ignore their parameter.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// A command made of an action and the condition that CanExecute asks. It raises
    /// CanExecuteChanged itself when a property it listens on changes, without WPF's CommandManager.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region private fields

        private readonly Action _Execute;
        private readonly Func<bool> _CanExecute;

        #endregion


        #region public events

        public event EventHandler CanExecuteChanged;

        #endregion


        #region construction helpers

        /// <summary>
        /// Neither delegate is checked for null, so a null one throws only when CanExecute or
        /// Execute is called.
        /// </summary>
        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            Trace.LogEnter("RelayCommand", "RelayCommand");
            _Execute = execute;
            _CanExecute = canExecute;
        }

        #endregion


        #region methods

        public bool CanExecute(object parameter)
        {
            Trace.LogEnter("RelayCommand", "CanExecute");
            return _CanExecute();
        }

        public void Execute(object parameter)
        {
            Trace.LogEnter("RelayCommand", "Execute");
            _Execute();
        }

        /// <summary>
        /// Only an exact name match raises the event; a PropertyChanged with a null or empty name,
        /// which means all properties, does not. The subscription is never removed, so the source
        /// keeps the command alive. It returns this so calls can be chained.
        /// </summary>
        public RelayCommand ListenOn<T>(T source, Expression<Func<T, object>> propertyExpression)
            where T : INotifyPropertyChanged
        {
            Trace.LogEnter("RelayCommand", "ListenOn");
            String propertyName = ObservableObject.CreateArgs(propertyExpression).PropertyName;
            source.PropertyChanged += (sender, e) =>
            {
                // The event is read once into a local so the check and the call see the same
                // handlers.
                EventHandler handler = CanExecuteChanged;
                if (e.PropertyName == propertyName && handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
            return this;
        }

        #endregion
    }
}
