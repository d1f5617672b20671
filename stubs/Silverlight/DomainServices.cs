// Stands in for WCF RIA Services' client library, which ships inside a Silverlight application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;

namespace System.ServiceModel.DomainServices.Client
{
    // Entities carry no change tracking: nothing in the application submits changes.
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        internal EntitySet entitySet;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual object GetIdentity()
        {
            return null;
        }

        // Throws ValidationException when the value breaks one of the property's attributes.
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        // The loaded entities of a type in the container this entity was loaded into.
        internal IEnumerable<T> Loaded<T>() where T : Entity
        {
            return entitySet?.container.GetEntitySet<T>() ?? Enumerable.Empty<T>();
        }
    }

    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private TEntity entity;
        private bool isSet;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> filter)
        {
            this.parent = parent;
            this.filter = filter;
        }

        // The entity last set, else the first loaded one the filter accepts.
        public TEntity Entity
        {
            get { return isSet ? entity : parent.Loaded<TEntity>().FirstOrDefault(filter); }
            set
            {
                entity = value;
                isSet = true;
            }
        }
    }

    // The loaded entities the filter accepts, plus those added, less those removed.
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private readonly Action<TEntity> attach;
        private readonly Action<TEntity> detach;
        private readonly List<TEntity> added = new List<TEntity>();
        private readonly List<TEntity> removed = new List<TEntity>();

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this.parent = parent;
            filter = entityPredicate;
            attach = attachAction;
            detach = detachAction;
        }

        public void Add(TEntity entity)
        {
            if (this.Contains(entity))
                return;
            removed.Remove(entity);
            added.Add(entity);
            attach(entity);
        }

        public void Remove(TEntity entity)
        {
            if (!this.Contains(entity))
                return;
            added.Remove(entity);
            removed.Add(entity);
            detach(entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return parent.Loaded<TEntity>().Where(filter).Union(added).Except(removed).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public enum EntitySetOperations
    {
        None,
        All
    }

    public abstract class EntitySet
    {
        internal readonly EntityContainer container;
        internal readonly List<Entity> entities = new List<Entity>();

        internal EntitySet(EntityContainer container)
        {
            this.container = container;
        }

        // An entity already loaded stays the one object.
        internal Entity Merge(Entity entity)
        {
            Entity known = entities.FirstOrDefault(e => Equals(e.GetIdentity(), entity.GetIdentity()));
            if (known != null)
                return known;
            entity.entitySet = this;
            entities.Add(entity);
            return entity;
        }
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        internal EntitySet(EntityContainer container) : base(container)
        {
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return entities.Cast<TEntity>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, EntitySet> entitySets = new Dictionary<Type, EntitySet>();

        /// <summary>
        /// supportedOperations is not kept, whereas Silverlight's EntitySet uses it to decide
        /// whether adding, editing or removing entities is allowed.
        /// </summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            entitySets[typeof(TEntity)] = new EntitySet<TEntity>(this);
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)entitySets[typeof(TEntity)];
        }

        internal Entity[] Merge(IEnumerable<Entity> loaded)
        {
            return loaded.Select(entity => entitySets[entity.GetType()].Merge(entity)).ToArray();
        }
    }

    public class EntityQuery
    {
        internal string QueryName;
        internal IDictionary<string, object> Parameters;
        internal Type EntityType;
    }

    public sealed class EntityQuery<TEntity> : EntityQuery where TEntity : Entity
    {
        internal EntityQuery(string queryName, IDictionary<string, object> parameters)
        {
            QueryName = queryName;
            Parameters = parameters;
            EntityType = typeof(TEntity);
        }
    }

    public class LoadOperation
    {
        internal Entity[] loaded = new Entity[0];

        public Exception Error { get; internal set; }

        public bool HasError
        {
            get { return Error != null; }
        }
    }

    public sealed class LoadOperation<TEntity> : LoadOperation where TEntity : Entity
    {
        public IEnumerable<TEntity> Entities
        {
            get { return loaded.Cast<TEntity>(); }
        }
    }

    public abstract class DomainClient
    {
        internal abstract IEnumerable<Entity> Query(EntityQuery query);
    }

    // GETs <service address>/<query name>?<parameter>=<value> and reads the entities the site writes.
    public class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        internal override IEnumerable<Entity> Query(EntityQuery query)
        {
            Uri service = serviceUri.IsAbsoluteUri ? serviceUri : new Uri(Application.Current.Host.Source, serviceUri);
            string parameters = string.Join("&", (query.Parameters ?? new Dictionary<string, object>())
                .Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            using (HttpResponseMessage response = http.GetAsync(service + "/" + query.QueryName + "?" + parameters).GetAwaiter().GetResult())
            {
                if (!response.IsSuccessStatusCode)
                    throw new InvalidOperationException(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                // The reply is read as a DataContract XML array of the query's entity type;
                // Silverlight's WebDomainClient talks to the domain service's WCF endpoint, by
                // default with binary-encoded messages.
                return (IEnumerable<Entity>)new DataContractSerializer(query.EntityType.MakeArrayType()).ReadObject(response.Content.ReadAsStream());
            }
        }
    }

    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
        }

        public EntityContainer EntityContainer
        {
            get { return entityContainer ?? (entityContainer = CreateEntityContainer()); }
        }

        protected abstract EntityContainer CreateEntityContainer();

        // Checks each parameter against the validation attributes of the query method's parameter.
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (ParameterInfo parameter in GetType().GetMethod(methodName).GetParameters())
            {
                ValidationContext context = new ValidationContext(this) { MemberName = parameter.Name };
                Validator.ValidateValue(parameters[parameter.Name], context, parameter.GetCustomAttributes<ValidationAttribute>());
            }
        }

        /// <summary>
        /// hasSideEffects and isComposable are ignored and every query goes out as a GET, whereas
        /// WCF RIA Services sends a query with side effects as a POST.
        /// </summary>
        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName, parameters);
        }

        // Returns at once; the callback runs on the UI thread once the site has answered.
        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback, object userState) where TEntity : Entity
        {
            // userState is dropped; Silverlight's LoadOperation hands it back as UserState.
            LoadOperation<TEntity> operation = new LoadOperation<TEntity>();
            Load(query, operation, delegate { callback?.Invoke(operation); });
            return operation;
        }

        internal void Load(EntityQuery query, LoadOperation operation, Action completed)
        {
            UiThread.Run(() => domainClient.Query(query), delegate (IEnumerable<Entity> loaded, Exception error)
            {
                // A failed load only sets Error, whereas in WCF RIA Services an error the callback
                // does not mark as handled is thrown once the callback returns.
                operation.Error = error;
                if (loaded != null)
                    operation.loaded = EntityContainer.Merge(loaded);
                completed();
            });
        }
    }

    public sealed class QueryResult<T>
    {
    }

    public sealed class DomainServiceFault
    {
    }

    public sealed class ChangeSetEntry
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public abstract class WebContextBase
    {
        // The context the application creates is the current one.
        protected WebContextBase()
        {
            Current = this;
        }

        public static WebContextBase Current { get; private set; }
    }
}
