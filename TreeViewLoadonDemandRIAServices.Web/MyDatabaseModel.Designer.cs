using System;
[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), "MyDataTables1", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), true)]
namespace TreeViewLoadonDemandRIAServices.Web {
    public partial class MyDatabaseEntities : global::System.Data.Objects.ObjectContext {
        private global::System.Data.Objects.ObjectSet<MyDataTable> _MyDataTables;
        public MyDatabaseEntities() 
            : base("name=MyDatabaseEntities", "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        public MyDatabaseEntities(string connectionString) 
            : base(connectionString, "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        public MyDatabaseEntities(global::System.Data.EntityClient.EntityConnection connection) 
            : base(connection, "MyDatabaseEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        public global::System.Data.Objects.ObjectSet<MyDataTable> MyDataTables {
            get {
								if ((this._MyDataTables == null)) {
                    this._MyDataTables = base.CreateObjectSet<MyDataTable>("MyDataTables");
								}
								return this._MyDataTables;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the MyDataTables EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMyDataTables(MyDataTable myDataTable) {
            base.AddObject("MyDataTables", myDataTable);
        }
    }
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDatabaseModel.Designer.cs", Line=110, Column=4)]
    [global::System.ComponentModel.DataAnnotations.MetadataType(typeof(MyDataTable.MyDataTableMetadata))]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MyDatabaseModel", Name="MyDataTable")]
    [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=15, Column=1)]
    public partial class MyDataTable : global::System.Data.Objects.DataClasses.EntityObject {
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
                    this.OnIDChanging(value);
                    this.ReportPropertyChanging("ID");
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                    this.OnIDChanged();
                }
            }
        }
        private int _ID;
        partial void OnIDChanging(int value);
        partial void OnIDChanged();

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
                this.OnTextChanging(value);
                this.ReportPropertyChanging("Text");
                this._Text = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Text");
                this.OnTextChanged();
            }
        }
        private string _Text;
        partial void OnTextChanging(string value);
        partial void OnTextChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> ParentID {
            get {
                return this._ParentID;
            }
            set {
                this.OnParentIDChanging(value);
                this.ReportPropertyChanging("ParentID");
                this._ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentID");
                this.OnParentIDChanged();
            }
        }
        private Nullable<int> _ParentID;
        partial void OnParentIDChanging(Nullable<int> value);
        partial void OnParentIDChanged();
        #endregion

        #region Navigation Properties
        /// <summary>
        /// This is a bi-directional navigation property.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables1")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        /// This is a bi-directional navigation property.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MyDatabaseModel", "FK_MyDataTableMyDataTable", "MyDataTables")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MyDataTable Parent {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<MyDataTable>("MyDatabaseModel.FK_MyDataTableMyDataTable", "MyDataTables").Value = value;
            }
        }
        /// <summary>
        /// Container element for the bi-directional entity reference navigation property <see cref="Parent"/>.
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
