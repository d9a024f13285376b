using System;

namespace SpExec.Core.UI.Wpf.Mvvm.ModelServices
{
    /// <summary>
    /// Marks a property that raises no change notification.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NotNotifyPropertyAttribute : Attribute
    {
    }
}
