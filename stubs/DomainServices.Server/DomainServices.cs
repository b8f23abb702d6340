// Stand-in for WCF RIA Services on the server (System.ServiceModel.DomainServices.Server, .Hosting and
// .EntityFramework) and for the SourceInfo attribute of its tools, which no package registry serves: only the
// members that the site uses. DomainServiceHttpModule answers <service>.svc/<Operation> in plain XML over HTTP.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Web;
using System.Web.Compilation;
using System.Xml.Linq;

namespace System.ServiceModel.DomainServices.Server
{
    /// <summary>
    /// DomainService here has only PersistChangeSet and Dispose; the query and submit work that WCF
    /// RIA Services does inside DomainService and its WCF endpoints is done by
    /// DomainServiceHttpModule.
    /// </summary>
    public abstract class DomainService : IDisposable
    {
        protected internal abstract void PersistChangeSet();

        public abstract void Dispose();
    }

    // Sends the value at Path of the member it marks to the client as MemberName.
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncludeAttribute : Attribute
    {
        public IncludeAttribute(string path, string memberName)
        {
            Path = path;
            MemberName = memberName;
        }

        public string Path { get; }
        public string MemberName { get; }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        TContext objectContext;

        protected TContext ObjectContext => objectContext ?? (objectContext = new TContext());

        protected internal override void PersistChangeSet() => ObjectContext.SaveChanges();

        public override void Dispose() => objectContext?.Dispose();
    }
}

namespace Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SourceInfoAttribute : Attribute
    {
        public string FileName { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }
    }
}

namespace System.ServiceModel.DomainServices.Hosting
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute { }

    // GET <full type name, dots as dashes>.svc/<query method>?<parameters> answers <QueryResult> with one element per
    // entity; POST .svc/SubmitChanges takes <ChangeSet> of <Insert>, <Update> and <Delete> entries, each holding one
    // entity, and answers it back. A null member is left out. A failure answers 500 with <Fault>message</Fault>.
    public sealed class DomainServiceHttpModule : IHttpModule
    {
        public void Init(HttpApplication application) => application.BeginRequest += (sender, e) => Serve(((HttpApplication)sender).Context);

        public void Dispose() { }

        static void Serve(HttpContext context)
        {
            var path = context.Request.Path;
            var svc = path.IndexOf(".svc/", StringComparison.Ordinal);
            if (svc < 0)
                return;
            var start = path.LastIndexOf('/', svc) + 1;
            var type = BuildManager.GetType(path.Substring(start, svc - start).Replace('-', '.'), false);
            var operation = path.Substring(svc + 5);
            var response = context.Response;
            context.ApplicationInstance.CompleteRequest();
            if (type == null || !type.IsDefined(typeof(EnableClientAccessAttribute), false))
            {
                response.StatusCode = 404;
                return;
            }
            response.ContentType = "text/xml";
            try
            {
                using (var service = (DomainService)Activator.CreateInstance(type))
                    (context.Request.HttpMethod == "POST" && operation == "SubmitChanges"
                        ? Submit(service, XElement.Load(context.Request.InputStream))
                        : Query(service, type.GetMethod(operation), context.Request.QueryString)).Save(response.Output);
            }
            catch (Exception e)
            {
                while (e.InnerException != null)
                    e = e.InnerException;
                response.StatusCode = 500;
                new XElement("Fault", e.Message).Save(response.Output);
            }
        }

        static XElement Query(DomainService service, MethodInfo method, Collections.Specialized.NameValueCollection query)
        {
            var arguments = method.GetParameters().Select(p => Parse(query[p.Name], p.ParameterType)).ToArray();
            return new XElement("QueryResult", ((IEnumerable)method.Invoke(service, arguments)).Cast<object>().Select(Write));
        }

        static XElement Submit(DomainService service, XElement changeSet)
        {
            foreach (var entry in changeSet.Elements())
            {
                var data = entry.Elements().Single();
                // The change method is found only by the name Insert, Update or Delete followed by
                // the entity type's name. WCF RIA Services also accepts other name prefixes and
                // methods marked with attributes.
                var method = service.GetType().GetMethod(entry.Name.LocalName + data.Name.LocalName);
                method.Invoke(service, new[] { Read(method.GetParameters()[0].ParameterType, data) });
            }
            service.PersistChangeSet();
            return changeSet;
        }

        static IEnumerable<PropertyInfo> DataMembers(Type type) => type.GetProperties().Where(p =>
            p.IsDefined(typeof(DataMemberAttribute)) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)));

        static object Parse(string text, Type type) =>
            string.IsNullOrEmpty(text) ? null : Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);

        static object Read(Type type, XElement data)
        {
            var entity = Activator.CreateInstance(type);
            foreach (var member in DataMembers(type))
                member.SetValue(entity, Parse((string)data.Element(member.Name), member.PropertyType));
            return entity;
        }

        // The entity's data members, then the [Include] projections of its [MetadataType] class, matched by name.
        static XElement Write(object entity)
        {
            var type = entity.GetType();
            var element = new XElement(type.Name, DataMembers(type).Select(p => Value(p.Name, p.GetValue(entity))));
            var metadata = type.GetCustomAttribute<MetadataTypeAttribute>();
            foreach (var member in metadata?.MetadataClassType.GetProperties() ?? new PropertyInfo[0])
            {
                var include = member.GetCustomAttribute<IncludeAttribute>();
                if (include == null)
                    continue;
                var value = type.GetProperty(member.Name).GetValue(entity);
                foreach (var step in include.Path.Split('.'))
                    value = value?.GetType().GetProperty(step).GetValue(value);
                element.Add(Value(include.MemberName, value));
            }
            return element;
        }

        static XElement Value(string name, object value) => value == null ? null : new XElement(name, value);
    }
}
