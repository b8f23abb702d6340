// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client), which no package registry
// serves: only the members that the client proxy (TreeViewLoadonDemandRIAServices) and the example use, synchronous.
// WebDomainClient speaks the plain XML over HTTP of the server stand-in's DomainServiceHttpModule
// (stubs/DomainServices.Server).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    /// <summary>
    /// Unlike WCF RIA Services, where Load and SubmitChanges return asynchronous LoadOperation and
    /// SubmitOperation objects and talk to WCF endpoints, every call here blocks until the plain
    /// XML answer over HTTP arrives and gives its result directly.
    /// </summary>
    enum EntityState { Detached, Unmodified, Modified, New, Deleted }

    public abstract class Entity : INotifyPropertyChanged
    {
        internal EntitySet EntitySet;
        internal EntityState State;
        internal bool Loading;
        internal Action DataMemberChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract object GetIdentity();

        internal IEnumerable<TEntity> Loaded<TEntity>() => EntitySet?.Entities.OfType<TEntity>() ?? Enumerable.Empty<TEntity>();

        // Checks the value against the property's validation attributes; a loaded value is taken as it is.
        protected void ValidateProperty(string propertyName, object value)
        {
            if (!Loading)
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (!Loading && State == EntityState.Unmodified)
                State = EntityState.Modified;
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            DataMemberChanged?.Invoke();
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    // The entities of the parent's set that pass the filter.
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        readonly Entity parent;
        readonly Func<TEntity, bool> filter;
        readonly Action<TEntity> attach, detach;

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this.parent = parent;
            filter = entityPredicate;
            attach = attachAction;
            detach = detachAction;
        }

        public int Count => Enumerable.Count(this);

        public void Add(TEntity entity) => attach(entity);

        public void Remove(TEntity entity) => detach(entity);

        public IEnumerator<TEntity> GetEnumerator() => parent.Loaded<TEntity>().Where(filter).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // The entity of the parent's set that passes the filter, or the one assigned until a data member changes.
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        readonly Entity parent;
        readonly Func<TEntity, bool> filter;
        TEntity entity;
        bool assigned;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this.parent = parent;
            filter = entityPredicate;
            parent.DataMemberChanged += () => assigned = false;
        }

        public TEntity Entity
        {
            get => assigned ? entity : parent.Loaded<TEntity>().FirstOrDefault(filter);
            set
            {
                entity = value;
                assigned = true;
            }
        }
    }

    public abstract class EntitySet : IEnumerable
    {
        internal readonly List<Entity> Entities = new List<Entity>();
        internal readonly List<Entity> Removed = new List<Entity>();

        public void Add(Entity entity)
        {
            entity.State = EntityState.New;
            entity.EntitySet = this;
            Entities.Add(entity);
        }

        public void Remove(Entity entity)
        {
            Entities.Remove(entity);
            entity.EntitySet = null;
            if (entity.State != EntityState.New)
                Removed.Add(entity);
            entity.State = EntityState.Deleted;
        }

        // An entity already loaded under the same identity stays as it is.
        internal Entity Merge(Entity entity)
        {
            var loaded = Entities.FirstOrDefault(e => Equals(e.GetIdentity(), entity.GetIdentity()));
            if (loaded != null)
                return loaded;
            Add(entity);
            entity.State = EntityState.Unmodified;
            return entity;
        }

        internal IEnumerable<ChangeSetEntry> Changes() => Entities.Where(e => e.State == EntityState.New).Select(e => new ChangeSetEntry("Insert", e))
            .Concat(Entities.Where(e => e.State == EntityState.Modified).Select(e => new ChangeSetEntry("Update", e)))
            .Concat(Removed.Select(e => new ChangeSetEntry("Delete", e)));

        internal void AcceptChanges()
        {
            Entities.ForEach(e => e.State = EntityState.Unmodified);
            Removed.ForEach(e => e.State = EntityState.Detached);
            Removed.Clear();
        }

        public IEnumerator GetEnumerator() => Entities.GetEnumerator();
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        IEnumerator<TEntity> IEnumerable<TEntity>.GetEnumerator() => Entities.Cast<TEntity>().GetEnumerator();
    }

    [Flags]
    public enum EntitySetOperations { None = 0, Add = 1, Edit = 2, Remove = 4, All = Add | Edit | Remove }

    public abstract class EntityContainer
    {
        internal readonly Dictionary<Type, EntitySet> Sets = new Dictionary<Type, EntitySet>();

        /// <summary>
        /// supportedOperations is ignored here, so every set takes adds, edits and removes; WCF RIA
        /// Services throws NotSupportedException for an operation that the set was not created
        /// with.
        /// </summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity => Sets[typeof(TEntity)] = new EntitySet<TEntity>();

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity => (EntitySet<TEntity>)Sets[typeof(TEntity)];
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName, IDictionary<string, object> parameters)
        {
            QueryName = queryName;
            Parameters = parameters;
        }

        public string QueryName { get; }
        public IDictionary<string, object> Parameters { get; }
    }

    public abstract class DomainContext
    {
        EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            DomainClient = domainClient ?? throw new ArgumentNullException(nameof(domainClient));
        }

        public DomainClient DomainClient { get; }

        public EntityContainer EntityContainer => entityContainer ?? (entityContainer = CreateEntityContainer());

        protected abstract EntityContainer CreateEntityContainer();

        // Checks each parameter against the validation attributes of the method's parameter of that name.
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (var parameter in GetType().GetMethod(methodName).GetParameters())
                Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this, null, null) { MemberName = parameter.Name },
                    parameter.GetCustomAttributes<ValidationAttribute>());
        }

        /// <summary>
        /// hasSideEffects and isComposable are ignored, so every query goes out as a GET; WCF RIA
        /// Services sends a query marked with side effects as a POST.
        /// </summary>
        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable)
            where TEntity : Entity => new EntityQuery<TEntity>(queryName, parameters);

        // Runs the query and merges its results into the entity set by identity; returns the loaded entities.
        public IList<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            var set = EntityContainer.GetEntitySet<TEntity>();
            return DomainClient.Query(query.QueryName, query.Parameters, typeof(TEntity)).Select(e => (TEntity)set.Merge(e)).ToList();
        }

        // Sends the added, edited and removed entities of every set.
        public void SubmitChanges()
        {
            DomainClient.Submit(EntityContainer.Sets.Values.SelectMany(s => s.Changes()).ToList());
            foreach (var set in EntityContainer.Sets.Values)
                set.AcceptChanges();
        }
    }

    public abstract class DomainClient
    {
        protected internal abstract IEnumerable<Entity> Query(string queryName, IDictionary<string, object> parameters, Type entityType);

        protected internal abstract void Submit(IEnumerable<ChangeSetEntry> changeSet);
    }

    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        public WebDomainClient(Uri serviceUri)
        {
            ServiceUri = serviceUri;
        }

        public Uri ServiceUri { get; }

        protected internal override IEnumerable<Entity> Query(string queryName, IDictionary<string, object> parameters, Type entityType)
        {
            var query = string.Join("&", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            return Send(queryName + "?" + query, null).Elements().Select(data =>
            {
                var entity = (Entity)Activator.CreateInstance(entityType);
                entity.Loading = true;
                foreach (var member in DataMembers(entityType))
                {
                    var text = (string)data.Element(member.Name);
                    member.SetValue(entity, text == null ? null : Convert.ChangeType(text, Nullable.GetUnderlyingType(member.PropertyType) ?? member.PropertyType, CultureInfo.InvariantCulture));
                }
                entity.Loading = false;
                return entity;
            }).ToList();
        }

        protected internal override void Submit(IEnumerable<ChangeSetEntry> changeSet) =>
            Send("SubmitChanges", new XElement("ChangeSet", changeSet.Select(c => new XElement(c.Operation, new XElement(c.Entity.GetType().Name,
                DataMembers(c.Entity.GetType()).Select(p => p.GetValue(c.Entity) is object value ? new XElement(p.Name, value) : null))))));

        static IEnumerable<PropertyInfo> DataMembers(Type type) => type.GetProperties().Where(p =>
            p.IsDefined(typeof(DataMemberAttribute)) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)));

        // A fault from the service reaches the caller as an exception with the service's message.
        XElement Send(string operation, XElement body)
        {
            using (var client = new WebClient())
                try
                {
                    var address = ServiceUri + "/" + operation;
                    return XElement.Parse(body == null ? client.DownloadString(address) : client.UploadString(address, body.ToString()));
                }
                catch (WebException e) when (e.Response != null)
                {
                    using (var reader = new StreamReader(e.Response.GetResponseStream()))
                        throw new DomainOperationException((string)XElement.Parse(reader.ReadToEnd()));
                }
        }
    }

    public sealed class DomainOperationException : Exception
    {
        public DomainOperationException(string message) : base(message) { }
    }

    public sealed class ChangeSetEntry
    {
        public ChangeSetEntry(string operation, Entity entity)
        {
            Operation = operation;
            Entity = entity;
        }

        public string Operation { get; }
        public Entity Entity { get; }
    }

    public sealed class QueryResult<T> { }

    public sealed class DomainServiceFault { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute { }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    // Only so that the proxy's using directive compiles; the proxy uses no application service.
    public abstract class WebContextBase { }
}
