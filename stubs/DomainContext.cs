// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): DomainContext,
// DomainClient, WebDomainClient<TContract>, EntityQuery<T>, EntityQueryable, LoadOperation<T>,
// QueryResult<T>, DomainServiceFault and ChangeSetEntry. Queries load over HTTP GET, one request each.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// A client's view of a domain service: its queries and the entities they loaded.
    /// </summary>
    public abstract class DomainContext
    {
        private readonly DomainClient _domainClient;

        protected DomainContext(DomainClient domainClient)
        {
            this._domainClient = domainClient;
            this.EntityContainer = this.CreateEntityContainer();
        }

        public EntityContainer EntityContainer { get; }

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// Throws when this context has no public method of that name whose parameters bear those names.
        /// </summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            IEnumerable<string> names = ((parameters == null) ? Enumerable.Empty<string>() : parameters.Keys).OrderBy(n => n);
            if (!this.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => ((m.Name == methodName) && m.GetParameters().Select(p => p.Name).OrderBy(n => n).SequenceEqual(names))))
            {
                throw new MissingMethodException(this.GetType().Name, methodName);
            }
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName, parameters, null);
        }

        /// <summary>
        /// Runs the query through the domain client; each result joins its entity set, where an
        /// instance already held under the same identity stays and is the one returned.
        /// </summary>
        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            EntitySet<TEntity> entitySet = this.EntityContainer.GetEntitySet<TEntity>();
            List<TEntity> entities = this._domainClient.Query(query).RootResults.Select(entitySet.Attach).ToList();
            return new LoadOperation<TEntity>((query.Selector == null) ? entities : entities.Select(query.Selector).ToList());
        }
    }

    /// <summary>
    /// Carries a context's queries to its domain service.
    /// </summary>
    public abstract class DomainClient
    {
        public abstract QueryResult<TEntity> Query<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity;
    }

    /// <summary>
    /// Sends each query as GET {service}/{QueryName}?{parameter}={value}. A relative service Uri is
    /// resolved against the environment variable SERVICE_BASE_URI (default http://localhost:5000/).
    /// </summary>
    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private static readonly HttpClient Http = new HttpClient();

        private readonly Uri _serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this._serviceUri = serviceUri;
        }

        public override QueryResult<TEntity> Query<TEntity>(EntityQuery<TEntity> query)
        {
            Uri service = (this._serviceUri.IsAbsoluteUri ? this._serviceUri : new Uri(new Uri(Environment.GetEnvironmentVariable("SERVICE_BASE_URI") ?? "http://localhost:5000/"), this._serviceUri));
            string parameters = string.Join("&", (query.Parameters ?? new Dictionary<string, object>()).Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            using (HttpResponseMessage response = Http.GetAsync(service.AbsoluteUri.TrimEnd('/') + "/" + query.QueryName + ((parameters.Length == 0) ? "" : "?" + parameters)).GetAwaiter().GetResult())
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException("The query " + query.QueryName + " failed: " + (int)response.StatusCode + " " + response.ReasonPhrase, null, response.StatusCode);
                }
                return ((QueryResult<TEntity>)(new DataContractSerializer(typeof(QueryResult<TEntity>)).ReadObject(response.Content.ReadAsStream())));
            }
        }
    }

    /// <summary>
    /// A named query of a domain service with its parameters and any projection composed on the client.
    /// </summary>
    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName, IDictionary<string, object> parameters, Func<TEntity, TEntity> selector)
        {
            this.QueryName = queryName;
            this.Parameters = parameters;
            this.Selector = selector;
        }

        public string QueryName { get; }

        public IDictionary<string, object> Parameters { get; }

        internal Func<TEntity, TEntity> Selector { get; }
    }

    /// <summary>
    /// Composes a query on the client.
    /// </summary>
    public static class EntityQueryable
    {
        /// <summary>
        /// Applies the selector to each entity the query loads.
        /// </summary>
        public static EntityQuery<TEntity> Select<TEntity>(this EntityQuery<TEntity> source, Expression<Func<TEntity, TEntity>> selector) where TEntity : Entity
        {
            Func<TEntity, TEntity> next = selector.Compile();
            Func<TEntity, TEntity> previous = source.Selector;
            return new EntityQuery<TEntity>(source.QueryName, source.Parameters, (previous == null) ? next : e => next(previous(e)));
        }
    }

    /// <summary>
    /// The outcome of <see cref="DomainContext.Load{TEntity}"/>.
    /// </summary>
    public sealed class LoadOperation<TEntity> where TEntity : Entity
    {
        internal LoadOperation(IEnumerable<TEntity> entities)
        {
            this.Entities = entities;
        }

        public IEnumerable<TEntity> Entities { get; }
    }

    /// <summary>
    /// A query's answer as the service writes it.
    /// </summary>
    [DataContract(Name = "QueryResultOf{0}", Namespace = "DomainServices")]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public IEnumerable<T> RootResults { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// The fault a domain service operation answers with.
    /// </summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class DomainServiceFault
    {
    }

    /// <summary>
    /// One change sent by SubmitChanges.
    /// </summary>
    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
    }
}
