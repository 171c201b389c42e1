/*
 * Client-side Order entity whose data members are serialized under the data contract, with each
 * setter acting only when the value actually changes: it signals the coming change, runs the
 * property's validation, stores the value and signals again. Its Order_Details collection is built
 * on first read and tied to each Order_Detail's Order reference through the attach, detach and
 * filter callbacks near the end. An order's identity is its OrderID key alone.
 */
namespace SilverlightApplication6.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication6.Web")]
    public sealed class Order : Entity
    {
        /// <summary>
        /// Backing value for CustomerID; the StringLength(5) rule on the property is checked
        /// through ValidateProperty whenever a different value is assigned.
        /// </summary>
        private string _customerID;

        private Nullable<int> _employeeID;

        private Nullable<decimal> _freight;

        /// <summary>
        /// Stays null until Order_Details is first read, so an order whose details are never
        /// touched builds no collection.
        /// </summary>
        private EntityCollection<Order_Detail> _order_Details;

        private Nullable<DateTime> _orderDate;

        /// <summary>
        /// Primary key; GetIdentity returns it, and FilterOrder_Details compares each detail's
        /// OrderID against it.
        /// </summary>
        private int _orderID;

        private Nullable<DateTime> _requiredDate;

        private string _shipAddress;

        private string _shipCity;

        private string _shipCountry;

        private string _shipName;

        private Nullable<DateTime> _shippedDate;

        private string _shipPostalCode;

        private string _shipRegion;

        private Nullable<int> _shipVia;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [DataMember()]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                // String != compares by value, so assigning an equal string, or null over null,
                // raises no notices and skips validation.
                if ((this._customerID != value))
                {
                    // The changing notice runs while the old value is still stored and the changed
                    // notice only after the new one is written, so the two calls bracket the
                    // store.
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'EmployeeID' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> EmployeeID
        {
            get
            {
                return this._employeeID;
            }
            set
            {
                // Lifted nullable comparison: null against null counts as equal and exits early,
                // while null against 5 counts as a change and runs the full sequence.
                if ((this._employeeID != value))
                {
                    this.RaiseDataMemberChanging("EmployeeID");
                    this.ValidateProperty("EmployeeID", value);
                    this._employeeID = value;
                    this.RaiseDataMemberChanged("EmployeeID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Freight' value.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Freight
        {
            get
            {
                return this._freight;
            }
            set
            {
                // Decimal equality ignores scale, so replacing 0.0 with 0 is treated as no change
                // and raises nothing.
                if ((this._freight != value))
                {
                    this.RaiseDataMemberChanging("Freight");
                    this.ValidateProperty("Freight", value);
                    this._freight = value;
                    this.RaiseDataMemberChanged("Freight");
                }
            }
        }

        /// <summary>
        /// Gets the collection of associated <see cref="Order_Detail"/> entity instances.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID")]
        [XmlIgnore()]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                // Lazy creation on first read; every later read returns the same instance.
                if ((this._order_Details == null))
                {
                    // Registers this order as owner under the name Order_Details together with
                    // three callbacks: FilterOrder_Details decides which loaded details belong
                    // here, and the attach and detach callbacks rewrite a detail's Order as it is
                    // added to or removed from the collection.
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                if ((this._orderDate != value))
                {
                    this.RaiseDataMemberChanging("OrderDate");
                    this.ValidateProperty("OrderDate", value);
                    this._orderDate = value;
                    this.RaiseDataMemberChanged("OrderDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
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
                if ((this._orderID != value))
                {
                    // Unlike the other setters, a new key is not bracketed by
                    // RaiseDataMemberChanging and RaiseDataMemberChanged; only validation and a
                    // plain property-changed notice run.
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'RequiredDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> RequiredDate
        {
            get
            {
                return this._requiredDate;
            }
            set
            {
                if ((this._requiredDate != value))
                {
                    this.RaiseDataMemberChanging("RequiredDate");
                    this.ValidateProperty("RequiredDate", value);
                    this._requiredDate = value;
                    this.RaiseDataMemberChanged("RequiredDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipAddress' value.
        /// </summary>
        [DataMember()]
        [StringLength(60)]
        public string ShipAddress
        {
            get
            {
                return this._shipAddress;
            }
            set
            {
                if ((this._shipAddress != value))
                {
                    this.RaiseDataMemberChanging("ShipAddress");
                    this.ValidateProperty("ShipAddress", value);
                    this._shipAddress = value;
                    this.RaiseDataMemberChanged("ShipAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCity' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCity
        {
            get
            {
                return this._shipCity;
            }
            set
            {
                if ((this._shipCity != value))
                {
                    this.RaiseDataMemberChanging("ShipCity");
                    this.ValidateProperty("ShipCity", value);
                    this._shipCity = value;
                    this.RaiseDataMemberChanged("ShipCity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCountry' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCountry
        {
            get
            {
                return this._shipCountry;
            }
            set
            {
                if ((this._shipCountry != value))
                {
                    this.RaiseDataMemberChanging("ShipCountry");
                    this.ValidateProperty("ShipCountry", value);
                    this._shipCountry = value;
                    this.RaiseDataMemberChanged("ShipCountry");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipName' value.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        public string ShipName
        {
            get
            {
                return this._shipName;
            }
            set
            {
                if ((this._shipName != value))
                {
                    this.RaiseDataMemberChanging("ShipName");
                    this.ValidateProperty("ShipName", value);
                    this._shipName = value;
                    this.RaiseDataMemberChanged("ShipName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShippedDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> ShippedDate
        {
            get
            {
                return this._shippedDate;
            }
            set
            {
                if ((this._shippedDate != value))
                {
                    this.RaiseDataMemberChanging("ShippedDate");
                    this.ValidateProperty("ShippedDate", value);
                    this._shippedDate = value;
                    this.RaiseDataMemberChanged("ShippedDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipPostalCode' value.
        /// </summary>
        [DataMember()]
        [StringLength(10)]
        public string ShipPostalCode
        {
            get
            {
                return this._shipPostalCode;
            }
            set
            {
                if ((this._shipPostalCode != value))
                {
                    this.RaiseDataMemberChanging("ShipPostalCode");
                    // A postal code longer than the StringLength(10) limit, say 11 characters,
                    // fails this validation step.
                    this.ValidateProperty("ShipPostalCode", value);
                    this._shipPostalCode = value;
                    this.RaiseDataMemberChanged("ShipPostalCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipRegion' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipRegion
        {
            get
            {
                return this._shipRegion;
            }
            set
            {
                if ((this._shipRegion != value))
                {
                    this.RaiseDataMemberChanging("ShipRegion");
                    this.ValidateProperty("ShipRegion", value);
                    this._shipRegion = value;
                    this.RaiseDataMemberChanged("ShipRegion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipVia' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> ShipVia
        {
            get
            {
                return this._shipVia;
            }
            set
            {
                if ((this._shipVia != value))
                {
                    this.RaiseDataMemberChanging("ShipVia");
                    this.ValidateProperty("ShipVia", value);
                    this._shipVia = value;
                    this.RaiseDataMemberChanged("ShipVia");
                }
            }
        }

        /// <summary>
        /// Called with a detail added to Order_Details; pointing its Order at this order also
        /// copies this OrderID into the detail through that setter, e.g. 10248.
        /// </summary>
        private void AttachOrder_Details(Order_Detail entity)
        {
            entity.Order = this;
        }

        /// <summary>
        /// Called with a detail removed from Order_Details; clearing its Order also resets the
        /// detail's OrderID to 0 through that setter.
        /// </summary>
        private void DetachOrder_Details(Order_Detail entity)
        {
            entity.Order = null;
        }

        private bool FilterOrder_Details(Order_Detail entity)
        {
            // A detail belongs here exactly when the OrderIDs match, e.g. a detail with OrderID
            // 10248 counts only for the order whose OrderID is 10248.
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity()
        {
            // Single-key identity: the boxed OrderID alone distinguishes orders, so two Order
            // objects with the same OrderID share one identity.
            return this._orderID;
        }
    }
}
