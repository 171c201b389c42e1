namespace SilverlightApplication6.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;


    /// <summary>
    /// The 'OrdersDomainContext' DomainContext.
    /// </summary>
    public sealed class OrdersDomainContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrdersDomainContext"/> class.
        /// </summary>
        public OrdersDomainContext() :
                this(new WebDomainClient<IOrdersDomainServiceContract>(new System.Uri("SilverlightApplication6-Web-OrdersDomainService.svc", System.UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrdersDomainContext"/> class.
        /// </summary>
        /// <param name="serviceUri">Uri to the Web service for the DomainContext.</param>
        public OrdersDomainContext(System.Uri serviceUri) :
                this(new WebDomainClient<IOrdersDomainServiceContract>(serviceUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrdersDomainContext"/> class.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this DomainContext.</param>
        public OrdersDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        /// <summary>
        /// Gets the set of <see cref="Order_Detail"/> entities
        /// retrieved by this <see cref="DomainContext"/> instance that
        /// have not been marked for deletion.
        /// </summary>
        public EntitySet<Order_Detail> Order_Details
        {
            get
            {
                // Returns the container's shared set: entities loaded by any query on this context
                // land here.
                return base.EntityContainer.GetEntitySet<Order_Detail>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="Order"/> entities
        /// retrieved by this <see cref="DomainContext"/> instance that
        /// have not been marked for deletion.
        /// </summary>
        public EntitySet<Order> Orders
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Order>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="Product"/> entities
        /// retrieved by this <see cref="DomainContext"/> instance that
        /// have not been marked for deletion.
        /// </summary>
        public EntitySet<Product> Products
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Product>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Order_Detail}"/> to query <see cref="Order_Detail"/> entities.
        /// </summary>
        /// <returns>A new <see cref="EntityQuery{Order_Detail}"/> query object.</returns>
        public EntityQuery<Order_Detail> GetOrder_DetailsQuery()
        {
            // Checks the operation name against this context's operations before the query is
            // built.
            this.ValidateMethod("GetOrder_DetailsQuery", null);
            // hasSideEffects is false, which fits the WebGet transport, and isComposable is true,
            // so callers may add Select, Where or ordering on the client, as MainPage does.
            return base.CreateQuery<Order_Detail>("GetOrder_Details", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Order}"/> to query <see cref="Order"/> entities.
        /// </summary>
        /// <returns>A new <see cref="EntityQuery{Order}"/> query object.</returns>
        public EntityQuery<Order> GetOrdersQuery()
        {
            this.ValidateMethod("GetOrdersQuery", null);
            return base.CreateQuery<Order>("GetOrders", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Product}"/> to query <see cref="Product"/> entities.
        /// </summary>
        /// <returns>A new <see cref="EntityQuery{Product}"/> query object.</returns>
        public EntityQuery<Product> GetProductsQuery()
        {
            this.ValidateMethod("GetProductsQuery", null);
            return base.CreateQuery<Product>("GetProducts", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Product}"/> to query <see cref="Product"/> entities.
        /// </summary>
        /// <param name="pK">The value for the 'pK' parameter of the query.</param>
        /// <returns>A new <see cref="EntityQuery{Product}"/> query object.</returns>
        public EntityQuery<Product> GetRelatedProductsQuery(int pK)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            // The key must be "pK" to match the service operation's parameter name; its value is
            // sent with the request.
            parameters.Add("pK", pK);
            this.ValidateMethod("GetRelatedProductsQuery", parameters);
            return base.CreateQuery<Product>("GetRelatedProducts", parameters, false, true);
        }
        
        /// <summary>
        /// Returns the <see cref="EntityContainer"/> object to use during construction of the <see cref="DomainContext"/>.
        /// </summary>
        /// <returns>An <see cref="EntityContainer"/> object.</returns>
        protected override EntityContainer CreateEntityContainer()
        {
            // Called by the base class during construction; the sets created there are the only
            // ones this context can hold.
            return new OrdersDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Contains the <see cref="DomainOperationEntry"/> instances for 
        /// the domain operations.
        /// </summary>
        internal sealed class OrdersDomainContextEntityContainer : EntityContainer
        {
            
            /// <summary>
            /// Initializes a new instance of the <see cref="OrdersDomainContextEntityContainer"/> class.
            /// </summary>
            public OrdersDomainContextEntityContainer()
            {
                // GetEntitySet in the properties above relies on these three sets existing.
                // EntitySetOperations.All lets each set accept additions, edits and removals that
                // SubmitChanges can send.
                this.CreateEntitySet<Order>(EntitySetOperations.All);
                this.CreateEntitySet<Order_Detail>(EntitySetOperations.All);
                this.CreateEntitySet<Product>(EntitySetOperations.All);
            }
        }

        /// <summary>
        /// Client proxy interface for the service contract
        /// containing the associated domain operations query methods.
        /// </summary>
        [ServiceContractAttribute()]
        public interface IOrdersDomainServiceContract
        {
            
            /// <summary>
            /// Each query is a Begin/End pair in the asynchronous pattern. The Action strings must
            /// match the service operations, and WebGet sends the queries as HTTP GET.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/OrdersDomainService/GetOrder_Details", ReplyAction="http://tempuri.org/OrdersDomainService/GetOrder_DetailsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/OrdersDomainService/GetOrder_DetailsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetOrder_Details(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Order_Detail> EndGetOrder_Details(System.IAsyncResult result);
            
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/OrdersDomainService/GetOrders", ReplyAction="http://tempuri.org/OrdersDomainService/GetOrdersResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/OrdersDomainService/GetOrdersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetOrders(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Order> EndGetOrders(System.IAsyncResult result);
            
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/OrdersDomainService/GetProducts", ReplyAction="http://tempuri.org/OrdersDomainService/GetProductsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/OrdersDomainService/GetProductsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetProducts(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Product> EndGetProducts(System.IAsyncResult result);
            
            /// <summary>
            /// The pK argument comes before the callback and state, in the order the query
            /// parameters were added.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/OrdersDomainService/GetRelatedProducts", ReplyAction="http://tempuri.org/OrdersDomainService/GetRelatedProductsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/OrdersDomainService/GetRelatedProductsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetRelatedProducts(int pK, System.AsyncCallback callback, object asyncState);
            
            QueryResult<Product> EndGetRelatedProducts(System.IAsyncResult result);
            
            /// <summary>
            /// SubmitChanges has no WebGet, so it is not sent as a GET like the queries; it carries
            /// the whole change set at once.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/OrdersDomainService/SubmitChanges", ReplyAction="http://tempuri.org/OrdersDomainService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/OrdersDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Returns the change set entries with the service's results for each submitted change.
            /// </summary>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
    }
}
