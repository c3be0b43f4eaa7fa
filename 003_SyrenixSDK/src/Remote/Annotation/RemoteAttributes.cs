using System;

namespace Syrenix.SDK.Remote.Annotation
{
    /// <summary>
    /// The path of a remote contract under the base address, e.g. "Main/Product".
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class HttpMappingAttribute : Attribute
    {
        public HttpMappingAttribute()
        {
        }

        public HttpMappingAttribute(string mappingUrl)
        {
            MappingUrl = mappingUrl;
        }

        public string MappingUrl { get; set; }
    }

    /// <summary>
    /// A method sent by POST to its mapping under the contract's path: form fields, or the one
    /// argument as a JSON body when ContentType is JSON.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PostMappingAttribute : Attribute
    {
        public PostMappingAttribute()
        {
        }

        public PostMappingAttribute(string mappingUrl)
        {
            MappingUrl = mappingUrl;
        }

        public string MappingUrl { get; set; }

        public string ContentType { get; set; }
    }

    /// <summary>
    /// A method sent by GET, its arguments in the query string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class GetMappingAttribute : Attribute
    {
        public GetMappingAttribute(string mappingUrl)
        {
            MappingUrl = mappingUrl;
        }

        public string MappingUrl { get; set; }
    }

    /// <summary>
    /// The field name an argument is sent under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class HttpFieldAttribute : Attribute
    {
        public HttpFieldAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// The argument that is sent as the request body.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class HttpBodyAttribute : Attribute
    {
    }

    /// <summary>
    /// The field name an argument is sent under; with IsFile the argument is a local file path
    /// whose content is sent as a multipart file part.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class ParamMappingAttribute : Attribute
    {
        public ParamMappingAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public bool IsFile { get; set; }
    }

    /// <summary>
    /// Content types a mapping may name.
    /// </summary>
    public static class ContentTypeEnum
    {
        public const string ApplicationJson = "application/json";
    }
}
