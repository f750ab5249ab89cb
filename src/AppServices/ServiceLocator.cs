using System;
using System.Collections.Generic;

namespace HostPreview.AppServices
{
    /// <summary>
    /// Holds the application services by the type they are asked for. The start registers each
    /// service once; Get returns the registered one, or the default of T when none is registered.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            m_services[typeof(T)] = service;
        }

        public static T Get<T>()
        {
            object service;
            return m_services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
