/*
 * Attaches data annotations to the MyDataTable entity without changing its generated code: the
 * entity's MetadataType attribute points at the nested MyDataTableMetadata class, and WCF RIA
 * Services reads attributes from that class's members as if they were placed on the entity
 * properties with the same names. Only the Children member carries an attribute with an effect
 * beyond the property itself; the other members just mirror entity property names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Server;

namespace TreeViewLoadonDemandRIAServices.Web
{
    // The MetadataTypeAttribute identifies MyDataTableMetadata as the class
    // that carries additional metadata for the MyDataTable class.
    public partial class MyDataTable
    {
        // This class allows you to attach custom attributes to properties
        // of the MyDataTable class.
        [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=27, Column=2)]
        internal sealed class MyDataTableMetadata
        {
            /// <summary>
            /// Include with a member path and a name projects the Count of this node's Children
            /// collection onto the client entity as a ChildrenCount property. The client can then
            /// tell whether a node has children without loading the child entities themselves.
            /// </summary>
            [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=35, Column=3)]
            [Include("Count", "ChildrenCount")]
            public IList<MyDataTable> Children { get; set; }
    
            [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=38, Column=3)]
            public int ID { get; set; }
    
            [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=40, Column=3)]
            public int ParentID { get; set; }
    
            [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.metadata.cs", Line=42, Column=3)]
            public string Text { get; set; }
        }
    }
}
