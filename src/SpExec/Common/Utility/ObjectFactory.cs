using System;
using System.Collections.Generic;

using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.Common.Utility
{
    /// <summary>
    /// Hands out instances: the one shared instance of a type, made on first use, or a new one.
    /// </summary>
    public static class ObjectFactory
    {
        private static readonly Dictionary<Type, Object> _SharedInstances = new Dictionary<Type, Object>();

        public static T GetInstance<T>(bool shared) where T : new()
        {
            Trace.LogEnter("ObjectFactory", "GetInstance", "{0}, {1}", typeof(T).Name, shared);
            if (!shared)
            {
                return new T();
            }
            lock (_SharedInstances)
            {
                Object instance;
                if (!_SharedInstances.TryGetValue(typeof(T), out instance))
                {
                    instance = new T();
                    _SharedInstances.Add(typeof(T), instance);
                }
                return (T)instance;
            }
        }
    }
}
