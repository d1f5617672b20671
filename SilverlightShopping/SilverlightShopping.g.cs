#pragma warning disable 1591

namespace SilverlightShopping {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Xml.Serialization;
    using SilverlightShopping.Web;
    
    
    public sealed class WebContext : WebContextBase {
        public WebContext() {
        }
        public static WebContext Current {
            get {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}

namespace SilverlightShopping.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The 'Customer' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightShopping.Web")]
    public sealed class Customer : Entity {
        
        private string _customerCountry;
        
        private string _customerEmail;
        
        private int _customerID;
        
        private string _customerName;
        
        private EntityCollection<Order> _orders;
        
        public Customer() {
        }
        
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int CustomerID {
            get {
                return this._customerID;
            }
            set {
                if ((this._customerID != value)) {
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string CustomerCountry {
            get {
                return this._customerCountry;
            }
            set {
                if ((this._customerCountry != value)) {
                    this.RaiseDataMemberChanging("CustomerCountry");
                    this.ValidateProperty("CustomerCountry", value);
                    this._customerCountry = value;
                    this.RaiseDataMemberChanged("CustomerCountry");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string CustomerEmail {
            get {
                return this._customerEmail;
            }
            set {
                if ((this._customerEmail != value)) {
                    this.RaiseDataMemberChanging("CustomerEmail");
                    this.ValidateProperty("CustomerEmail", value);
                    this._customerEmail = value;
                    this.RaiseDataMemberChanged("CustomerEmail");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string CustomerName {
            get {
                return this._customerName;
            }
            set {
                if ((this._customerName != value)) {
                    this.RaiseDataMemberChanging("CustomerName");
                    this.ValidateProperty("CustomerName", value);
                    this._customerName = value;
                    this.RaiseDataMemberChanged("CustomerName");
                }
            }
        }
        
        [Association("Customer_Order", "CustomerID", "CustomerID")]
        [XmlIgnore()]
        public EntityCollection<Order> Orders {
            get {
                if ((this._orders == null)) {
                    this._orders = new EntityCollection<Order>(this, "Orders", this.FilterOrders, this.AttachOrders, this.DetachOrders);
                }
                return this._orders;
            }
        }
        
        private void AttachOrders(Order entity) {
            entity.Customer = this;
        }
        
        private void DetachOrders(Order entity) {
            entity.Customer = null;
        }
        
        private bool FilterOrders(Order entity) {
            return (entity.CustomerID == this.CustomerID);
        }

        public override object GetIdentity() {
            return _customerID;
        }
    }
    
    /// <summary>
    /// The 'Order' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightShopping.Web")]
    public sealed class Order : Entity {
        
        private EntityRef<Customer> _customer;
        
        private int _customerID;
        
        private int _items;
        
        private int _orderID;
        
        private DateTime _shippingDate;
        
        private EntityRef<ShoppingItem> _shoppingItem;
        
        public Order() {
        }
        
        [Association("Customer_Order", "CustomerID", "CustomerID", IsForeignKey=true)]
        [XmlIgnore()]
        public Customer Customer {
            get {
                if ((this._customer == null)) {
                    this._customer = new EntityRef<Customer>(this, "Customer", this.FilterCustomer);
                }
                return this._customer.Entity;
            }
            set {
                Customer previousValue = this.Customer;
                if ((previousValue != value)) {
                    this.ValidateProperty("Customer", value);
                    if ((previousValue != null)) {
                        this._customer.Entity = null;
                        previousValue.Orders.Remove(this);
                    }
                    if ((value != null)) {
                        this.CustomerID = value.CustomerID;
                    }
                    else {
                        this.CustomerID = default(int);
                    }
                    this._customer.Entity = value;
                    if ((value != null)) {
                        value.Orders.Add(this);
                    }
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
        
        [DataMember()]
        [RoundtripOriginal()]
        public int CustomerID {
            get {
                return this._customerID;
            }
            set {
                if ((this._customerID != value)) {
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }
        
        [DataMember()]
        [RoundtripOriginal()]
        public int Items {
            get {
                return this._items;
            }
            set {
                if ((this._items != value)) {
                    this.RaiseDataMemberChanging("Items");
                    this.ValidateProperty("Items", value);
                    this._items = value;
                    this.RaiseDataMemberChanged("Items");
                }
            }
        }
        
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int OrderID {
            get {
                return this._orderID;
            }
            set {
                if ((this._orderID != value)) {
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }
        
        [DataMember()]
        public DateTime ShippingDate {
            get {
                return this._shippingDate;
            }
            set {
                if ((this._shippingDate != value)) {
                    this.RaiseDataMemberChanging("ShippingDate");
                    this.ValidateProperty("ShippingDate", value);
                    this._shippingDate = value;
                    this.RaiseDataMemberChanged("ShippingDate");
                }
            }
        }
        
        [Association("ShoppingItem_Order", "Items", "ItemID", IsForeignKey=true)]
        [XmlIgnore()]
        public ShoppingItem ShoppingItem {
            get {
                if ((this._shoppingItem == null)) {
                    this._shoppingItem = new EntityRef<ShoppingItem>(this, "ShoppingItem", this.FilterShoppingItem);
                }
                return this._shoppingItem.Entity;
            }
            set {
                ShoppingItem previousValue = this.ShoppingItem;
                if ((previousValue != value)) {
                    this.ValidateProperty("ShoppingItem", value);
                    if ((previousValue != null)) {
                        this._shoppingItem.Entity = null;
                        previousValue.Orders.Remove(this);
                    }
                    if ((value != null)) {
                        this.Items = value.ItemID;
                    }
                    else {
                        this.Items = default(int);
                    }
                    this._shoppingItem.Entity = value;
                    if ((value != null)) {
                        value.Orders.Add(this);
                    }
                    this.RaisePropertyChanged("ShoppingItem");
                }
            }
        }
        
        private bool FilterCustomer(Customer entity) {
            return (entity.CustomerID == this.CustomerID);
        }
        
        private bool FilterShoppingItem(ShoppingItem entity) {
            return (entity.ItemID == this.Items);
        }

        public override object GetIdentity() {
            return _orderID;
        }
    }
    
    /// <summary>
    /// The 'ShoppingItem' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightShopping.Web")]
    public sealed class ShoppingItem : Entity {
        
        private string _itemColor;
        
        private string _itemDescription;
        
        private int _itemID;
        
        private string _itemName;
        
        private string _itemPicture;
        
        private double _itemPrice;
        
        private EntityCollection<Order> _orders;
        
        private int _quantity;
        
        public ShoppingItem() {
        }
        
        [DataMember()]
        [Required()]
        [StringLength(20)]
        public string ItemColor {
            get {
                return this._itemColor;
            }
            set {
                if ((this._itemColor != value)) {
                    this.RaiseDataMemberChanging("ItemColor");
                    this.ValidateProperty("ItemColor", value);
                    this._itemColor = value;
                    this.RaiseDataMemberChanged("ItemColor");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(500)]
        public string ItemDescription {
            get {
                return this._itemDescription;
            }
            set {
                if ((this._itemDescription != value)) {
                    this.RaiseDataMemberChanging("ItemDescription");
                    this.ValidateProperty("ItemDescription", value);
                    this._itemDescription = value;
                    this.RaiseDataMemberChanged("ItemDescription");
                }
            }
        }
        
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int ItemID {
            get {
                return this._itemID;
            }
            set {
                if ((this._itemID != value)) {
                    this.ValidateProperty("ItemID", value);
                    this._itemID = value;
                    this.RaisePropertyChanged("ItemID");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string ItemName {
            get {
                return this._itemName;
            }
            set {
                if ((this._itemName != value)) {
                    this.RaiseDataMemberChanging("ItemName");
                    this.ValidateProperty("ItemName", value);
                    this._itemName = value;
                    this.RaiseDataMemberChanged("ItemName");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string ItemPicture {
            get {
                return this._itemPicture;
            }
            set {
                if ((this._itemPicture != value)) {
                    this.RaiseDataMemberChanging("ItemPicture");
                    this.ValidateProperty("ItemPicture", value);
                    this._itemPicture = value;
                    this.RaiseDataMemberChanged("ItemPicture");
                }
            }
        }
        
        [DataMember()]
        public double ItemPrice {
            get {
                return this._itemPrice;
            }
            set {
                if ((this._itemPrice != value)) {
                    this.RaiseDataMemberChanging("ItemPrice");
                    this.ValidateProperty("ItemPrice", value);
                    this._itemPrice = value;
                    this.RaiseDataMemberChanged("ItemPrice");
                }
            }
        }
        
        [Association("ShoppingItem_Order", "ItemID", "Items")]
        [XmlIgnore()]
        public EntityCollection<Order> Orders {
            get {
                if ((this._orders == null)) {
                    this._orders = new EntityCollection<Order>(this, "Orders", this.FilterOrders, this.AttachOrders, this.DetachOrders);
                }
                return this._orders;
            }
        }
        
        [DataMember()]
        public int Quantity {
            get {
                return this._quantity;
            }
            set {
                if ((this._quantity != value)) {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }
        
        private void AttachOrders(Order entity) {
            entity.ShoppingItem = this;
        }
        
        private void DetachOrders(Order entity) {
            entity.ShoppingItem = null;
        }
        
        private bool FilterOrders(Order entity) {
            return (entity.Items == this.ItemID);
        }

        public override object GetIdentity() {
            return _itemID;
        }
    }
    
    /// <summary>
    /// The 'sysdiagram' entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightShopping.Web")]
    public sealed class sysdiagram : Entity {
        
        private byte[] _definition;
        
        private int _diagram_id;
        
        private string _name;
        
        private int _principal_id;
        
        private Nullable<int> _version;
        
        public sysdiagram() {
        }
        
        [DataMember()]
        public byte[] definition {
            get {
                return this._definition;
            }
            set {
                if ((this._definition != value)) {
                    this.RaiseDataMemberChanging("definition");
                    this.ValidateProperty("definition", value);
                    this._definition = value;
                    this.RaiseDataMemberChanged("definition");
                }
            }
        }
        
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int diagram_id {
            get {
                return this._diagram_id;
            }
            set {
                if ((this._diagram_id != value)) {
                    this.ValidateProperty("diagram_id", value);
                    this._diagram_id = value;
                    this.RaisePropertyChanged("diagram_id");
                }
            }
        }
        
        [DataMember()]
        [Required()]
        [StringLength(128)]
        public string name {
            get {
                return this._name;
            }
            set {
                if ((this._name != value)) {
                    this.RaiseDataMemberChanging("name");
                    this.ValidateProperty("name", value);
                    this._name = value;
                    this.RaiseDataMemberChanged("name");
                }
            }
        }
        
        [DataMember()]
        public int principal_id {
            get {
                return this._principal_id;
            }
            set {
                if ((this._principal_id != value)) {
                    this.RaiseDataMemberChanging("principal_id");
                    this.ValidateProperty("principal_id", value);
                    this._principal_id = value;
                    this.RaiseDataMemberChanged("principal_id");
                }
            }
        }
        
        [DataMember()]
        public Nullable<int> version {
            get {
                return this._version;
            }
            set {
                if ((this._version != value)) {
                    this.RaiseDataMemberChanging("version");
                    this.ValidateProperty("version", value);
                    this._version = value;
                    this.RaiseDataMemberChanged("version");
                }
            }
        }

        public override object GetIdentity() {
            return _diagram_id;
        }
    }
    
    /// <summary>
    /// Represents the DomainContext corresponding to 'StoreDS' DomainService.
    /// </summary>
    public sealed class StoreDS : DomainContext {
        
        /// <summary>
        /// Initializes a new instance of the 'StoreDS' class.
        /// </summary>
        public StoreDS() : 
                this(new WebDomainClient<IStoreDSContract>(new System.Uri("SilverlightShopping-Web-StoreDS.svc", System.UriKind.Relative))) {
        }
        
        /// <summary>
        /// Initializes a new instance of the 'StoreDS' class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">URI of the service represented by this DomainContext.</param>
        public StoreDS(System.Uri serviceUri) : 
                this(new WebDomainClient<IStoreDSContract>(serviceUri)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the 'StoreDS' class with the specified <paramref name="domainClient"/>.
        /// </summary>
        /// <param name="domainClient">The <see cref="DomainClient"/> instance to use for loading data.</param>
        public StoreDS(DomainClient domainClient) : 
                base(domainClient) {
        }
        
        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="Customer"/> entities that have been loaded by this <see cref="DomainContext"/>.
        /// </summary>
        public EntitySet<Customer> Customers {
            get {
                return this.EntityContainer.GetEntitySet<Customer>();
            }
        }
        
        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="ShoppingItem"/> entities that have been loaded by this <see cref="DomainContext"/>.
        /// </summary>
        public EntitySet<ShoppingItem> ShoppingItems {
            get {
                return this.EntityContainer.GetEntitySet<ShoppingItem>();
            }
        }
        
        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="Order"/> entities that have been loaded by this <see cref="DomainContext"/>.
        /// </summary>
        public EntitySet<Order> Orders {
            get {
                return this.EntityContainer.GetEntitySet<Order>();
            }
        }
        
        /// <summary>
        /// Gets the <see cref="EntitySet"/> of <see cref="sysdiagram"/> entities that have been loaded by this <see cref="DomainContext"/>.
        /// </summary>
        public EntitySet<sysdiagram> sysdiagrams {
            get {
                return this.EntityContainer.GetEntitySet<sysdiagram>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance that represents a call to the 'GetCustomers' query method.
        /// </summary>
        public EntityQuery<Customer> GetCustomersQuery() {
            this.ValidateMethod("GetCustomersQuery", null);
            return base.CreateQuery<Customer>("GetCustomers", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance that represents a call to the 'GetItemById' query method.
        /// </summary>
        public EntityQuery<ShoppingItem> GetItemByIdQuery(int id) {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters.Add("id", id);
            this.ValidateMethod("GetItemByIdQuery", parameters);
            return base.CreateQuery<ShoppingItem>("GetItemById", parameters, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance that represents a call to the 'GetOrders' query method.
        /// </summary>
        public EntityQuery<Order> GetOrdersQuery() {
            this.ValidateMethod("GetOrdersQuery", null);
            return base.CreateQuery<Order>("GetOrders", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance that represents a call to the 'GetShoppingItems' query method.
        /// </summary>
        public EntityQuery<ShoppingItem> GetShoppingItemsQuery() {
            this.ValidateMethod("GetShoppingItemsQuery", null);
            return base.CreateQuery<ShoppingItem>("GetShoppingItems", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance that represents a call to the 'GetSysdiagrams' query method.
        /// </summary>
        public EntityQuery<sysdiagram> GetSysdiagramsQuery() {
            this.ValidateMethod("GetSysdiagramsQuery", null);
            return base.CreateQuery<sysdiagram>("GetSysdiagrams", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityContainer"/> instance containing the entity sets and association sets that the DomainContext uses.
        /// </summary>
        /// <returns>A new <see cref="EntityContainer"/> instance.</returns>
        protected override EntityContainer CreateEntityContainer() {
            return new StoreDSEntityContainer();
        }
        
        /// <summary>
        /// An entity container with all the entity sets and association sets that the DomainContext uses.
        /// </summary>
        internal sealed class StoreDSEntityContainer : EntityContainer {
            
            public StoreDSEntityContainer() {
                this.CreateEntitySet<Customer>(EntitySetOperations.All);
                this.CreateEntitySet<Order>(EntitySetOperations.All);
                this.CreateEntitySet<ShoppingItem>(EntitySetOperations.All);
                this.CreateEntitySet<sysdiagram>(EntitySetOperations.None);
            }
        }
        
        /// <summary>
        /// Contract interface for the StoreDS.
        /// </summary>
        [System.ServiceModel.ServiceContractAttribute()]
        public interface IStoreDSContract {
            
            [System.ServiceModel.Web.WebGetAttribute()]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/GetCustomers", ReplyAction="http://tempuri.org/StoreDS/GetCustomersResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/GetCustomersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetCustomers(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Customer> EndGetCustomers(System.IAsyncResult result);
            
            [System.ServiceModel.Web.WebGetAttribute()]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/GetItemById", ReplyAction="http://tempuri.org/StoreDS/GetItemByIdResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/GetItemByIdDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetItemById(int id, System.AsyncCallback callback, object asyncState);
            
            QueryResult<ShoppingItem> EndGetItemById(System.IAsyncResult result);
            
            [System.ServiceModel.Web.WebGetAttribute()]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/GetOrders", ReplyAction="http://tempuri.org/StoreDS/GetOrdersResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/GetOrdersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetOrders(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Order> EndGetOrders(System.IAsyncResult result);
            
            [System.ServiceModel.Web.WebGetAttribute()]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/GetShoppingItems", ReplyAction="http://tempuri.org/StoreDS/GetShoppingItemsResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/GetShoppingItemsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetShoppingItems(System.AsyncCallback callback, object asyncState);
            
            QueryResult<ShoppingItem> EndGetShoppingItems(System.IAsyncResult result);
            
            [System.ServiceModel.Web.WebGetAttribute()]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/GetSysdiagrams", ReplyAction="http://tempuri.org/StoreDS/GetSysdiagramsResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/GetSysdiagramsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetSysdiagrams(System.AsyncCallback callback, object asyncState);
            
            QueryResult<sysdiagram> EndGetSysdiagrams(System.IAsyncResult result);
            
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/StoreDS/SubmitChanges", ReplyAction="http://tempuri.org/StoreDS/SubmitChangesResponse")]
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/StoreDS/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
    }
}

#pragma warning restore 1591
