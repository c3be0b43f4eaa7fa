using System;

namespace Syrenix.SDK.Inject.Annotation
{
    /// <summary>
    /// Marks a service class that the container creates once and hands out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InjectServiceAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property that the container fills with the instance of its type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectPropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a remote contract: the container answers it with a proxy that calls the server.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class InjectRemoteAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a control that is created by its window; a marker only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InjectControlAttribute : Attribute
    {
    }
}
