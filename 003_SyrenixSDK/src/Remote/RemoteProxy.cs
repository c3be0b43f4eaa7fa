/*
 * Implements remote contracts as transparent proxies: each call on the proxy reaches Invoke as a
 * message. Invoke reads the mapping attributes of the contract and the method, turns the arguments
 * into a body, form fields or files, and calls RemoteMainExecutor.Execute closed over the reply
 * type. The contract's path is read once in the constructor and used by every call on that proxy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Newtonsoft.Json;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.SDK.Remote
{
    /// <summary>
    /// Turns each call on a remote contract into a request: POST or GET to
    /// "{contract mapping}/{method mapping}", the arguments as form fields named after their
    /// parameter (or its HttpField/ParamMapping name), as one JSON body for a JSON method, as a
    /// query string for GET, or as multipart for a file parameter.
    /// </summary>
    public class RemoteProxy : RealProxy
    {
        /// <summary>
        /// Looked up once by name; Invoke closes it over each method's reply type.
        /// </summary>
        private static readonly MethodInfo ExecuteMethod = typeof(RemoteMainExecutor).GetMethod("Execute");

        private readonly string mappingUrl;

        private RemoteProxy(Type contract) : base(contract)
        {
            HttpMappingAttribute mapping = (HttpMappingAttribute)Attribute.GetCustomAttribute(contract, typeof(HttpMappingAttribute));
            // Without HttpMapping the contract path is empty, so every request path begins with
            // "/" and the method mapping.
            mappingUrl = null == mapping ? string.Empty : mapping.MappingUrl;
        }

        public static object Create(Type contract)
        {
            // The transparent proxy implements contract and routes every call made on it to
            // Invoke.
            return new RemoteProxy(contract).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            // Methods declared on object, such as ToString or GetHashCode, run locally on this
            // RealProxy instead of becoming requests.
            if (method.DeclaringType == typeof(object))
            {
                return new ReturnMessage(method.Invoke(this, call.Args), null, 0, call.LogicalCallContext, call);
            }
            PostMappingAttribute post = (PostMappingAttribute)Attribute.GetCustomAttribute(method, typeof(PostMappingAttribute));
            GetMappingAttribute get = (GetMappingAttribute)Attribute.GetCustomAttribute(method, typeof(GetMappingAttribute));
            // GetMapping wins when a method carries both attributes; otherwise the method is sent
            // as POST.
            string httpMethod = null != get ? "GET" : "POST";
            string path = mappingUrl.TrimEnd('/') + "/" + (null != get ? get.MappingUrl : post.MappingUrl);

            ParameterInfo[] parameters = method.GetParameters();
            string body = null;
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            // A JSON method sends only its first argument as the body, or "{}" when it has no
            // parameters or that argument is null; other arguments are not sent.
            if (null != post && ContentTypeEnum.ApplicationJson == post.ContentType)
            {
                body = parameters.Length == 0 || null == call.Args[0] ? "{}" : JsonConvert.SerializeObject(call.Args[0]);
            }
            else
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    string name = parameters[i].Name;
                    HttpFieldAttribute field = (HttpFieldAttribute)Attribute.GetCustomAttribute(parameters[i], typeof(HttpFieldAttribute));
                    ParamMappingAttribute param = (ParamMappingAttribute)Attribute.GetCustomAttribute(parameters[i], typeof(ParamMappingAttribute));
                    // The name comes from ParamMapping if present, else HttpField, else the
                    // parameter itself.
                    if (null != field)
                    {
                        name = field.Name;
                    }
                    if (null != param)
                    {
                        name = param.Name;
                    }
                    // A null argument is left out, so the server sees the field as absent rather
                    // than empty.
                    if (null == call.Args[i])
                    {
                        continue;
                    }
                    if (Attribute.IsDefined(parameters[i], typeof(HttpBodyAttribute)))
                    {
                        // An HttpBody argument becomes the JSON body. For POST, Execute then sends
                        // only that body, so the call's fields and files are not sent; for GET the
                        // body is not sent at all.
                        body = JsonConvert.SerializeObject(call.Args[i]);
                        continue;
                    }
                    KeyValuePair<string, string> pair = new KeyValuePair<string, string>(name, RemoteMainExecutor.ToField(call.Args[i]));
                    // The value of a file parameter is a local path; Execute reads that file into
                    // a multipart part.
                    if (null != param && param.IsFile)
                    {
                        files.Add(pair);
                    }
                    else
                    {
                        fields.Add(pair);
                    }
                }
            }
            // Contract methods return RemoteResponse<X>, and X is the reply type: a method
            // returning RemoteResponse<UserInfo> calls Execute<UserInfo>.
            Type replyType = method.ReturnType.GetGenericArguments()[0];
            // Execute is static, so the target is null; the result is already the
            // RemoteResponse<X> the contract method returns.
            object response = ExecuteMethod.MakeGenericMethod(replyType).Invoke(null, new object[] { httpMethod, path, body, fields, files });
            return new ReturnMessage(response, null, 0, call.LogicalCallContext, call);
        }
    }
}
