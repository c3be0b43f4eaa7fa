using System;
using System.Collections.Generic;
using System.Reflection;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;

namespace Syrenix.SDK.Inject
{
    /// <summary>
    /// Holds one instance per type: a remote proxy for an [InjectRemote] interface, or a service
    /// created with its parameterless constructor whose [InjectProperty] properties are filled
    /// by type. Safe to call from several threads.
    /// </summary>
    public static class InjectContainer
    {
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

        private static readonly object SyncRoot = new object();

        public static T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            lock (SyncRoot)
            {
                object instance;
                if (Instances.TryGetValue(type, out instance))
                {
                    return instance;
                }
                if (type.IsInterface)
                {
                    if (!type.IsDefined(typeof(InjectRemoteAttribute), false))
                    {
                        throw new GrapeException("无法注入的接口：" + type.FullName);
                    }
                    instance = RemoteProxy.Create(type);
                    Instances[type] = instance;
                    return instance;
                }
                instance = Activator.CreateInstance(type);
                // Registered before its properties are filled, so two services may refer to each other.
                Instances[type] = instance;
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.CanWrite && property.IsDefined(typeof(InjectPropertyAttribute), true))
                    {
                        property.SetValue(instance, Resolve(property.PropertyType), null);
                    }
                }
                return instance;
            }
        }
    }
}
