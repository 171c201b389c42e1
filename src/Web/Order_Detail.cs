/*
 * Client-side order line joining one Order and one Product, identified by the OrderID and
 * ProductID pair. Scalar setters act only on a real change and follow the changing notice,
 * validate, store, changed notice sequence. The Order and Product references live in EntityRef
 * wrappers created on first read and matched by key; their setters keep the foreign key, the
 * reference and the other entity's Order_Details collection in step, leaving the old parent before
 * joining the new one.
 */
namespace SilverlightApplication6.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order_Detail' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication6.Web")]
    public sealed class Order_Detail : Entity
    {
        private float _discount;

        /// <summary>
        /// Lazy wrapper for the parent order, null until Order is first read.
        /// </summary>
        private EntityRef<Order> _order;

        private int _orderID;

        private EntityRef<Product> _product;

        private int _productID;

        private short _quantity;

        private decimal _unitPrice;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order_Detail"/> class.
        /// </summary>
        public Order_Detail()
        {
        }

        /// <summary>
        /// Gets or sets the 'Discount' value.
        /// </summary>
        [DataMember()]
        public float Discount
        {
            get
            {
                return this._discount;
            }
            set
            {
                if ((this._discount != value))
                {
                    this.RaiseDataMemberChanging("Discount");
                    this.ValidateProperty("Discount", value);
                    this._discount = value;
                    this.RaiseDataMemberChanged("Discount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Order"/> entity.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore()]
        public Order Order
        {
            get
            {
                if ((this._order == null))
                {
                    // The filter lets the wrapper find its parent among loaded orders by matching
                    // OrderID.
                    this._order = new EntityRef<Order>(this, "Order", this.FilterOrder);
                }
                return this._order.Entity;
            }
            set
            {
                // Reading through the getter rather than the field both yields the current parent
                // and creates _order if needed, so the writes to _order.Entity below never meet a
                // null wrapper.
                Order previous = this.Order;
                if ((previous != value))
                {
                    this.ValidateProperty("Order", value);
                    if ((previous != null))
                    {
                        // The old reference is cleared before the detail leaves the old parent's
                        // Order_Details, so it no longer points at that order while being removed.
                        this._order.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The foreign key follows the new parent, e.g. assigning an order with
                        // OrderID 10248 sets this OrderID to 10248 through its own setter, notices
                        // and validation included.
                        this.OrderID = value.OrderID;
                    }
                    else
                    {
                        // Clearing the parent resets the key to 0, the int default.
                        this.OrderID = default(int);
                    }
                    // The reference is stored after the key is updated, so the detail already
                    // carries the OrderID that FilterOrder_Details compares when it is added to
                    // the new parent below.
                    this._order.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    // A single property-changed notice for Order runs last, after key, reference
                    // and collections are all updated.
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [DataMember()]
        [Key()]
        [RoundtripOriginal()]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                // Unlike Order.OrderID, this key part is written with the full changing and
                // changed pair.
                if ((this._orderID != value))
                {
                    this.RaiseDataMemberChanging("OrderID");
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaiseDataMemberChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Product"/> entity.
        /// </summary>
        [Association("Product_Order_Detail", "ProductID", "ProductID", IsForeignKey=true)]
        [XmlIgnore()]
        public Product Product
        {
            get
            {
                if ((this._product == null))
                {
                    this._product = new EntityRef<Product>(this, "Product", this.FilterProduct);
                }
                return this._product.Entity;
            }
            set
            {
                // Same sequence as the Order setter on the product side: leave the old product's
                // Order_Details, copy ProductID, store the reference, join the new product's
                // Order_Details.
                Product previous = this.Product;
                if ((previous != value))
                {
                    this.ValidateProperty("Product", value);
                    if ((previous != null))
                    {
                        this._product.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.ProductID = value.ProductID;
                    }
                    else
                    {
                        // Clearing the product resets ProductID to 0.
                        this.ProductID = default(int);
                    }
                    this._product.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Product");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [DataMember()]
        [Key()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                if ((this._productID != value))
                {
                    this.RaiseDataMemberChanging("ProductID");
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Quantity' value.
        /// </summary>
        [DataMember()]
        public short Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public decimal UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }

        private bool FilterOrder(Order entity)
        {
            // Parent lookup for the Order wrapper: a loaded order matches when its OrderID equals
            // this detail's.
            return (entity.OrderID == this.OrderID);
        }

        private bool FilterProduct(Product entity)
        {
            // Product lookup for the Product wrapper, matched on ProductID.
            return (entity.ProductID == this.ProductID);
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity()
        {
            // Composite identity from both key parts, so order 10248 with product 11 and order
            // 10248 with product 42 are distinct, while two copies of 10248 and 11 share one
            // identity.
            return EntityKey.Create(this._orderID, this._productID);
        }
    }
}
