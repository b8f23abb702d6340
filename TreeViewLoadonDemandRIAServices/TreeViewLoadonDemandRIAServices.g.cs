namespace TreeViewLoadonDemandRIAServices.Web {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Windows;
    using System.Xml.Serialization;
    using TreeViewLoadonDemandRIAServices.Web;

    /// <summary>
    /// The 'MyDataTable' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TreeViewLoadonDemandRIAServices.Web")]
    public sealed class MyDataTable : Entity {
        
        private EntityCollection<MyDataTable> _children;
        
        private int _childrenCount;
        
        private int _id;
        
        private EntityRef<MyDataTable> _parent;
        
        private Nullable<int> _parentID;
        
        private string _text;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MyDataTable"/> class.
        /// </summary>
        public MyDataTable() {
        }
        
        /// <summary>
        /// Gets the 'Children' association.
        /// </summary>
        [Association("MyDataTable_MyDataTable", "ID", "ParentID")]
        [XmlIgnore()]
        public EntityCollection<MyDataTable> Children {
            get {
                if ((this._children == null)) {
                    this._children = new EntityCollection<MyDataTable>(this, "Children", this.FilterChildren, this.AttachChildren, this.DetachChildren);
                }
                return this._children;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ChildrenCount' value.
        /// </summary>
        [DataMember()]
        [Editable(false)]
        public int ChildrenCount {
            get {
                return this._childrenCount;
            }
            set {
                if ((this._childrenCount != value)) {
                    this.ValidateProperty("ChildrenCount", value);
                    this._childrenCount = value;
                    this.RaisePropertyChanged("ChildrenCount");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int ID {
            get {
                return this._id;
            }
            set {
                if ((this._id != value)) {
                    this.ValidateProperty("ID", value);
                    this._id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Parent' association.
        /// </summary>
        [Association("MyDataTable_MyDataTable", "ParentID", "ID", IsForeignKey=true)]
        [XmlIgnore()]
        public MyDataTable Parent {
            get {
                if ((this._parent == null)) {
                    this._parent = new EntityRef<MyDataTable>(this, "Parent", this.FilterParent);
                }
                return this._parent.Entity;
            }
            set {
                if ((this.Parent != value)) {
                    this.ValidateProperty("Parent", value);
                    var previousValue = this.Parent;
                    if ((previousValue != null)) {
                        this._parent.Entity = null;
                        previousValue.Children.Remove(this);
                    }
                    if ((value != null)) {
                        this.ParentID = value.ID;
                    }
                    else {
                        this.ParentID = default(Nullable<int>);
                    }
                    this._parent.Entity = value;
                    if ((value != null)) {
                        value.Children.Add(this);
                    }
                    this.RaisePropertyChanged("Parent");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ParentID' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        public Nullable<int> ParentID {
            get {
                return this._parentID;
            }
            set {
                if ((this._parentID != value)) {
                    this.RaiseDataMemberChanging("ParentID");
                    this.ValidateProperty("ParentID", value);
                    this._parentID = value;
                    this.RaiseDataMemberChanged("ParentID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Text' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(10)]
        public string Text {
            get {
                return this._text;
            }
            set {
                if ((this._text != value)) {
                    this.RaiseDataMemberChanging("Text");
                    this.ValidateProperty("Text", value);
                    this._text = value;
                    this.RaiseDataMemberChanged("Text");
                }
            }
        }
        
        /// <summary>
        /// Called when the entity is added to the supplied EntitySet.
        /// </summary>
        /// <param name="entity">The entity being attached.</param>
        private void AttachChildren(MyDataTable entity) {
            entity.Parent = this;
        }
        
        /// <summary>
        /// Called when the entity is removed from the supplied EntitySet.
        /// </summary>
        /// <param name="entity">The entity being detached.</param>
        private void DetachChildren(MyDataTable entity) {
            entity.Parent = null;
        }
        
        private bool FilterChildren(MyDataTable entity) {
            return ((entity.ParentID == this.ID) 
                        && (entity.ParentID != null));
        }
        
        private bool FilterParent(MyDataTable entity) {
            return ((entity.ID == this.ParentID) 
                        && (this.ParentID != null));
        }
        
        /// <summary>
        /// Gets the unique identity of this instance.
        /// </summary>
        /// <returns>
        /// The key of this entity
        /// </returns>
        public override object GetIdentity() {
            return this._id;
        }
    }

    /// <summary>
    /// Represents the DomainContext corresponding to 'MyDomainService'.
    /// </summary>
    public sealed class MyDomainContext : DomainContext {
        
        /// <summary>
        /// Initializes a new instance of the 'MyDomainContext' class.
        /// </summary>
        public MyDomainContext() : 
                this(new WebDomainClient<IMyDomainServiceContract>(new System.Uri("TreeViewLoadonDemandRIAServices-Web-MyDomainService.svc", System.UriKind.Relative))) {
        }
        
        /// <summary>
        /// Initializes a new instance of the 'MyDomainContext' class with the
        /// specified 'serviceUri'.
        /// </summary>
        /// <param name="serviceUri">Absolute URI to the domain service.</param>
        public MyDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<IMyDomainServiceContract>(serviceUri)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the 'MyDomainContext' class with the
        /// specified 'domainClient'.
        /// </summary>
        /// <param name="domainClient">DomainClient instance used to communicate with the service.</param>
        /// <exception cref="System.ArgumentNullException">
        /// domainClient is null.
        /// </exception>
        public MyDomainContext(DomainClient domainClient) : 
                base(domainClient) {
        }
        
        /// <summary>
        /// Gets the set of <see cref="MyDataTable"/> entities which are currently loaded
        /// into this DomainContext instance.
        /// </summary>
        /// <remarks>
        /// Use <see cref="MyDomainContext.GetMyDataTablesQuery"/> or <see
        /// cref="MyDomainContext.GetChildrenByParentIDQuery"/> to populate this
        /// collection.
        /// </remarks>
        public EntitySet<MyDataTable> MyDataTables {
            get {
                return base.EntityContainer.GetEntitySet<MyDataTable>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery&lt;MyDataTable&gt;"/> which, when loaded, will invoke the
        /// 'GetChildrenByParentID' method of the 'MyDomainService' domain service.
        /// </summary>
        /// <param name="parentID">The 'parentID' value for the method invocation.</param>
        /// <returns>
        /// The new <see cref="EntityQuery&lt;MyDataTable&gt;"/> instance.
        /// </returns>
        /// <remarks>
        /// See the class topic about 'Query Methods' for information about how to invoke 'Query' methods.
        /// </remarks>
        public EntityQuery<MyDataTable> GetChildrenByParentIDQuery(Nullable<int> parentID) {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("parentID", parentID);
            this.ValidateMethod("GetChildrenByParentIDQuery", parameters);
            return base.CreateQuery<MyDataTable>("GetChildrenByParentID", parameters, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery&lt;MyDataTable&gt;"/> which, when loaded, will invoke the
        /// 'GetMyDataTables' method of the 'MyDomainService' domain service.
        /// </summary>
        /// <returns>
        /// The new <see cref="EntityQuery&lt;MyDataTable&gt;"/> instance.
        /// </returns>
        /// <remarks>
        /// See the class topic about 'Query Methods' for information about how to invoke 'Query' methods.
        /// </remarks>
        public EntityQuery<MyDataTable> GetMyDataTablesQuery() {
            this.ValidateMethod("GetMyDataTablesQuery", null);
            return base.CreateQuery<MyDataTable>("GetMyDataTables", null, false, true);
        }
        
        /// <summary>
        /// Creates the 'MyDomainContext' entity container.
        /// </summary>
        /// <returns>The created entity container.</returns>
        protected override EntityContainer CreateEntityContainer() {
            return new MyDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Service contract derived from the WCF service
        /// endpoint.
        /// </summary>
        [System.ServiceModel.ServiceContractAttribute()]
        public interface IMyDomainServiceContract {
            
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/MyDomainService/GetChildrenByParentIDDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyDomainService/GetChildrenByParentID", ReplyAction="http://tempuri.org/MyDomainService/GetChildrenByParentIDResponse")]
            [System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetChildrenByParentID(Nullable<int> parentID, System.AsyncCallback callback, object asyncState);
            
            QueryResult<MyDataTable> EndGetChildrenByParentID(System.IAsyncResult result);
            
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/MyDomainService/GetMyDataTablesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyDomainService/GetMyDataTables", ReplyAction="http://tempuri.org/MyDomainService/GetMyDataTablesResponse")]
            [System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetMyDataTables(System.AsyncCallback callback, object asyncState);
            
            QueryResult<MyDataTable> EndGetMyDataTables(System.IAsyncResult result);
            
            [System.ServiceModel.FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/MyDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyDomainService/SubmitChanges", ReplyAction="http://tempuri.org/MyDomainService/SubmitChangesResponse")]
            System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        /// <summary>
        /// Contains the entity container information for the 'MyDomainContext'.
        /// </summary>
        internal sealed class MyDomainContextEntityContainer : EntityContainer {
            public MyDomainContextEntityContainer() {
                this.CreateEntitySet<MyDataTable>(EntitySetOperations.All);
            }
        }
    }
}
