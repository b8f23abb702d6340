[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), "MyDataTables1", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), true)]

namespace TreeViewLoadonDemandRIAServices.Web {
    
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class MyDatabaseEntities : global::System.Data.Objects.ObjectContext {
        #region Constructors
        
        /// <summary>
        /// Initializes a new MyDatabaseEntities object using the connection string found in the 'MyDatabaseEntities' section of the application configuration file.
        /// </summary>
        public MyDatabaseEntities() : 
                base("name=MyDatabaseEntities", "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        /// <summary>
        /// Initialize a new MyDatabaseEntities object.
        /// </summary>
        public MyDatabaseEntities(string connectionString) : 
                base(connectionString, "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        /// <summary>
        /// Initialize a new MyDatabaseEntities object.
        /// </summary>
        public MyDatabaseEntities(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<MyDataTable> MyDataTables {
            get {
                if ((this._MyDataTables == null)) {
                    this._MyDataTables = base.CreateObjectSet<MyDataTable>("MyDataTables");
                }
                return this._MyDataTables;
            }
        }
        private global::System.Data.Objects.ObjectSet<MyDataTable> _MyDataTables;
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the MyDataTables EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMyDataTables(MyDataTable myDataTable) {
            base.AddObject("MyDataTables", myDataTable);
        }
        #endregion
    }

    #endregion

    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MyDatabaseModel", Name="MyDataTable")]
    public class MyDataTable : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new MyDataTable object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="text">Initial value of the Text property.</param>
        public static MyDataTable CreateMyDataTable(int id, string text) {
            MyDataTable myDataTable = new MyDataTable();
            myDataTable.ID = id;
            myDataTable.Text = text;
            return myDataTable;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this._ID;
            }
            set {
                if ((this._ID != value)) {
                    this.ReportPropertyChanging("ID");
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get {
                return this._Text;
            }
            set {
                this.ReportPropertyChanging("Text");
                this._Text = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Text");
            }
        }
        private string _Text;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentID {
            get {
                return this._ParentID;
            }
            set {
                this.ReportPropertyChanging("ParentID");
                this._ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentID");
            }
        }
        private global::System.Nullable<int> _ParentID;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables1")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<MyDataTable> Children {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables1");
            }
            set {
                if ((value != null)) {

                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables1", value);

                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public MyDataTable Parent {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables").Value = value;
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<MyDataTable> ParentReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables");
            }
            set {
                if ((value != null)) {

                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables", value);

                }
            }
        }
        #endregion
    }

    #endregion
}
