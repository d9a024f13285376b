/*
 * A base for view models that raise PropertyChanged, with a static helper that turns a property
 * lambda into event arguments, so the name is checked by the compiler and the arguments can be
 * built once and reused.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged with arguments made once from a property
    /// expression.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        #region public events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region methods

        /// <summary>
        /// For x =&gt; x.Count on an int property the body is Convert(x.Count); it is unwrapped to
        /// the member access and gives "Count". A body that is no member access, such as x =&gt; 5,
        /// throws InvalidCastException at the cast.
        /// </summary>
        public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, object>> propertyExpression)
        {
            Trace.LogEnter("ObservableObject", "CreateArgs");
            Expression body = propertyExpression.Body;
            // A value-type property arrives boxed in a conversion.
            UnaryExpression conversion = body as UnaryExpression;
            if (conversion != null)
            {
                body = conversion.Operand;
            }
            return new PropertyChangedEventArgs(((MemberExpression)body).Member.Name);
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            Trace.LogEnter("ObservableObject", "RaisePropertyChanged", "{0}", args.PropertyName);
            // The event is read once into a local, so a handler removed between the null check and
            // the call can't leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion
    }
}
