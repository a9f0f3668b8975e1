#pragma warning disable 1591

namespace CRMHelpers.Crm.OrganizationService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OrganizationServiceClient : System.ServiceModel.ClientBase<IOrganizationService>, IOrganizationService {
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginCreateDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndCreateDelegate;
        
        private System.Threading.SendOrPostCallback onCreateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginRetrieveDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndRetrieveDelegate;
        
        private System.Threading.SendOrPostCallback onRetrieveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginUpdateDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndUpdateDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginDeleteDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginExecuteDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndExecuteDelegate;
        
        private System.Threading.SendOrPostCallback onExecuteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginAssociateDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndAssociateDelegate;
        
        private System.Threading.SendOrPostCallback onAssociateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginDisassociateDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndDisassociateDelegate;
        
        private System.Threading.SendOrPostCallback onDisassociateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate onBeginRetrieveMultipleDelegate;
        
        private System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate onEndRetrieveMultipleDelegate;
        
        private System.Threading.SendOrPostCallback onRetrieveMultipleCompletedDelegate;
        
        public OrganizationServiceClient() {
        }
        
        public OrganizationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrganizationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrganizationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrganizationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<CreateCompletedEventArgs> CreateCompleted;
        
        public event System.EventHandler<RetrieveCompletedEventArgs> RetrieveCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteCompleted;
        
        public event System.EventHandler<ExecuteCompletedEventArgs> ExecuteCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AssociateCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisassociateCompleted;
        
        public event System.EventHandler<RetrieveMultipleCompletedEventArgs> RetrieveMultipleCompleted;

        public System.Guid Create(Microsoft.Xrm.Sdk.Entity entity) {
            return base.Channel.Create(entity);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreate(Microsoft.Xrm.Sdk.Entity entity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreate(entity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Guid EndCreate(System.IAsyncResult result) {
            return base.Channel.EndCreate(result);
        }
        
        private System.IAsyncResult OnBeginCreate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Microsoft.Xrm.Sdk.Entity entity = ((Microsoft.Xrm.Sdk.Entity)(inValues[0]));
            return this.BeginCreate(entity, callback, asyncState);
        }
        
        private object[] OnEndCreate(System.IAsyncResult result) {
            System.Guid retVal = this.EndCreate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateCompleted(object state) {
            if ((this.CreateCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateCompleted(this, new CreateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateAsync(Microsoft.Xrm.Sdk.Entity entity) {
            this.CreateAsync(entity, null);
        }
        
        public void CreateAsync(Microsoft.Xrm.Sdk.Entity entity, object userState) {
            if ((this.onBeginCreateDelegate == null)) {
                this.onBeginCreateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginCreate);
            }
            if ((this.onEndCreateDelegate == null)) {
                this.onEndCreateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndCreate);
            }
            if ((this.onCreateCompletedDelegate == null)) {
                this.onCreateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateCompleted);
            }
            base.InvokeAsync(this.onBeginCreateDelegate, new object[] {
                        entity}, this.onEndCreateDelegate, this.onCreateCompletedDelegate, userState);
        }
        
        public Microsoft.Xrm.Sdk.Entity Retrieve(string entityName, System.Guid id, Microsoft.Xrm.Sdk.Query.ColumnSet columnSet) {
            return base.Channel.Retrieve(entityName, id, columnSet);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRetrieve(string entityName, System.Guid id, Microsoft.Xrm.Sdk.Query.ColumnSet columnSet, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetrieve(entityName, id, columnSet, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Microsoft.Xrm.Sdk.Entity EndRetrieve(System.IAsyncResult result) {
            return base.Channel.EndRetrieve(result);
        }
        
        private System.IAsyncResult OnBeginRetrieve(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string entityName = ((string)(inValues[0]));
            System.Guid id = ((System.Guid)(inValues[1]));
            Microsoft.Xrm.Sdk.Query.ColumnSet columnSet = ((Microsoft.Xrm.Sdk.Query.ColumnSet)(inValues[2]));
            return this.BeginRetrieve(entityName, id, columnSet, callback, asyncState);
        }
        
        private object[] OnEndRetrieve(System.IAsyncResult result) {
            Microsoft.Xrm.Sdk.Entity retVal = this.EndRetrieve(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRetrieveCompleted(object state) {
            if ((this.RetrieveCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.RetrieveCompleted(this, new RetrieveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RetrieveAsync(string entityName, System.Guid id, Microsoft.Xrm.Sdk.Query.ColumnSet columnSet) {
            this.RetrieveAsync(entityName, id, columnSet, null);
        }
        
        public void RetrieveAsync(string entityName, System.Guid id, Microsoft.Xrm.Sdk.Query.ColumnSet columnSet, object userState) {
            if ((this.onBeginRetrieveDelegate == null)) {
                this.onBeginRetrieveDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginRetrieve);
            }
            if ((this.onEndRetrieveDelegate == null)) {
                this.onEndRetrieveDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndRetrieve);
            }
            if ((this.onRetrieveCompletedDelegate == null)) {
                this.onRetrieveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetrieveCompleted);
            }
            base.InvokeAsync(this.onBeginRetrieveDelegate, new object[] {
                        entityName,
                        id,
                        columnSet}, this.onEndRetrieveDelegate, this.onRetrieveCompletedDelegate, userState);
        }
        
        public void Update(Microsoft.Xrm.Sdk.Entity entity) {
            base.Channel.Update(entity);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdate(Microsoft.Xrm.Sdk.Entity entity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdate(entity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdate(System.IAsyncResult result) {
            base.Channel.EndUpdate(result);
        }
        
        private System.IAsyncResult OnBeginUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Microsoft.Xrm.Sdk.Entity entity = ((Microsoft.Xrm.Sdk.Entity)(inValues[0]));
            return this.BeginUpdate(entity, callback, asyncState);
        }
        
        private object[] OnEndUpdate(System.IAsyncResult result) {
            this.EndUpdate(result);
            return null;
        }
        
        private void OnUpdateCompleted(object state) {
            if ((this.UpdateCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateAsync(Microsoft.Xrm.Sdk.Entity entity) {
            this.UpdateAsync(entity, null);
        }
        
        public void UpdateAsync(Microsoft.Xrm.Sdk.Entity entity, object userState) {
            if ((this.onBeginUpdateDelegate == null)) {
                this.onBeginUpdateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginUpdate);
            }
            if ((this.onEndUpdateDelegate == null)) {
                this.onEndUpdateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndUpdate);
            }
            if ((this.onUpdateCompletedDelegate == null)) {
                this.onUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDelegate, new object[] {
                        entity}, this.onEndUpdateDelegate, this.onUpdateCompletedDelegate, userState);
        }
        
        public void Delete(string entityName, System.Guid id) {
            base.Channel.Delete(entityName, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDelete(string entityName, System.Guid id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDelete(entityName, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDelete(System.IAsyncResult result) {
            base.Channel.EndDelete(result);
        }
        
        private System.IAsyncResult OnBeginDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string entityName = ((string)(inValues[0]));
            System.Guid id = ((System.Guid)(inValues[1]));
            return this.BeginDelete(entityName, id, callback, asyncState);
        }
        
        private object[] OnEndDelete(System.IAsyncResult result) {
            this.EndDelete(result);
            return null;
        }
        
        private void OnDeleteCompleted(object state) {
            if ((this.DeleteCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteAsync(string entityName, System.Guid id) {
            this.DeleteAsync(entityName, id, null);
        }
        
        public void DeleteAsync(string entityName, System.Guid id, object userState) {
            if ((this.onBeginDeleteDelegate == null)) {
                this.onBeginDeleteDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginDelete);
            }
            if ((this.onEndDeleteDelegate == null)) {
                this.onEndDeleteDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndDelete);
            }
            if ((this.onDeleteCompletedDelegate == null)) {
                this.onDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDelegate, new object[] {
                        entityName,
                        id}, this.onEndDeleteDelegate, this.onDeleteCompletedDelegate, userState);
        }
        
        public Microsoft.Xrm.Sdk.OrganizationResponse Execute(Microsoft.Xrm.Sdk.OrganizationRequest request) {
            return base.Channel.Execute(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecute(Microsoft.Xrm.Sdk.OrganizationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecute(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Microsoft.Xrm.Sdk.OrganizationResponse EndExecute(System.IAsyncResult result) {
            return base.Channel.EndExecute(result);
        }
        
        private System.IAsyncResult OnBeginExecute(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Microsoft.Xrm.Sdk.OrganizationRequest request = ((Microsoft.Xrm.Sdk.OrganizationRequest)(inValues[0]));
            return this.BeginExecute(request, callback, asyncState);
        }
        
        private object[] OnEndExecute(System.IAsyncResult result) {
            Microsoft.Xrm.Sdk.OrganizationResponse retVal = this.EndExecute(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExecuteCompleted(object state) {
            if ((this.ExecuteCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteCompleted(this, new ExecuteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExecuteAsync(Microsoft.Xrm.Sdk.OrganizationRequest request) {
            this.ExecuteAsync(request, null);
        }
        
        public void ExecuteAsync(Microsoft.Xrm.Sdk.OrganizationRequest request, object userState) {
            if ((this.onBeginExecuteDelegate == null)) {
                this.onBeginExecuteDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginExecute);
            }
            if ((this.onEndExecuteDelegate == null)) {
                this.onEndExecuteDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndExecute);
            }
            if ((this.onExecuteCompletedDelegate == null)) {
                this.onExecuteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteCompleted);
            }
            base.InvokeAsync(this.onBeginExecuteDelegate, new object[] {
                        request}, this.onEndExecuteDelegate, this.onExecuteCompletedDelegate, userState);
        }
        
        public void Associate(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities) {
            base.Channel.Associate(entityName, entityId, relationship, relatedEntities);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAssociate(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAssociate(entityName, entityId, relationship, relatedEntities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAssociate(System.IAsyncResult result) {
            base.Channel.EndAssociate(result);
        }
        
        private System.IAsyncResult OnBeginAssociate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string entityName = ((string)(inValues[0]));
            System.Guid entityId = ((System.Guid)(inValues[1]));
            Microsoft.Xrm.Sdk.Relationship relationship = ((Microsoft.Xrm.Sdk.Relationship)(inValues[2]));
            EntityReferenceCollection relatedEntities = ((EntityReferenceCollection)(inValues[3]));
            return this.BeginAssociate(entityName, entityId, relationship, relatedEntities, callback, asyncState);
        }
        
        private object[] OnEndAssociate(System.IAsyncResult result) {
            this.EndAssociate(result);
            return null;
        }
        
        private void OnAssociateCompleted(object state) {
            if ((this.AssociateCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.AssociateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AssociateAsync(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities) {
            this.AssociateAsync(entityName, entityId, relationship, relatedEntities, null);
        }
        
        public void AssociateAsync(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities, object userState) {
            if ((this.onBeginAssociateDelegate == null)) {
                this.onBeginAssociateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginAssociate);
            }
            if ((this.onEndAssociateDelegate == null)) {
                this.onEndAssociateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndAssociate);
            }
            if ((this.onAssociateCompletedDelegate == null)) {
                this.onAssociateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAssociateCompleted);
            }
            base.InvokeAsync(this.onBeginAssociateDelegate, new object[] {
                        entityName,
                        entityId,
                        relationship,
                        relatedEntities}, this.onEndAssociateDelegate, this.onAssociateCompletedDelegate, userState);
        }
        
        public void Disassociate(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities) {
            base.Channel.Disassociate(entityName, entityId, relationship, relatedEntities);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisassociate(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisassociate(entityName, entityId, relationship, relatedEntities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDisassociate(System.IAsyncResult result) {
            base.Channel.EndDisassociate(result);
        }
        
        private System.IAsyncResult OnBeginDisassociate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string entityName = ((string)(inValues[0]));
            System.Guid entityId = ((System.Guid)(inValues[1]));
            Microsoft.Xrm.Sdk.Relationship relationship = ((Microsoft.Xrm.Sdk.Relationship)(inValues[2]));
            EntityReferenceCollection relatedEntities = ((EntityReferenceCollection)(inValues[3]));
            return this.BeginDisassociate(entityName, entityId, relationship, relatedEntities, callback, asyncState);
        }
        
        private object[] OnEndDisassociate(System.IAsyncResult result) {
            this.EndDisassociate(result);
            return null;
        }
        
        private void OnDisassociateCompleted(object state) {
            if ((this.DisassociateCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.DisassociateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DisassociateAsync(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities) {
            this.DisassociateAsync(entityName, entityId, relationship, relatedEntities, null);
        }
        
        public void DisassociateAsync(string entityName, System.Guid entityId, Microsoft.Xrm.Sdk.Relationship relationship, EntityReferenceCollection relatedEntities, object userState) {
            if ((this.onBeginDisassociateDelegate == null)) {
                this.onBeginDisassociateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginDisassociate);
            }
            if ((this.onEndDisassociateDelegate == null)) {
                this.onEndDisassociateDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndDisassociate);
            }
            if ((this.onDisassociateCompletedDelegate == null)) {
                this.onDisassociateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisassociateCompleted);
            }
            base.InvokeAsync(this.onBeginDisassociateDelegate, new object[] {
                        entityName,
                        entityId,
                        relationship,
                        relatedEntities}, this.onEndDisassociateDelegate, this.onDisassociateCompletedDelegate, userState);
        }
        
        public Microsoft.Xrm.Sdk.EntityCollection RetrieveMultiple(Microsoft.Xrm.Sdk.Query.QueryBase query) {
            return base.Channel.RetrieveMultiple(query);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRetrieveMultiple(Microsoft.Xrm.Sdk.Query.QueryBase query, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetrieveMultiple(query, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Microsoft.Xrm.Sdk.EntityCollection EndRetrieveMultiple(System.IAsyncResult result) {
            return base.Channel.EndRetrieveMultiple(result);
        }
        
        private System.IAsyncResult OnBeginRetrieveMultiple(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Microsoft.Xrm.Sdk.Query.QueryBase query = ((Microsoft.Xrm.Sdk.Query.QueryBase)(inValues[0]));
            return this.BeginRetrieveMultiple(query, callback, asyncState);
        }
        
        private object[] OnEndRetrieveMultiple(System.IAsyncResult result) {
            Microsoft.Xrm.Sdk.EntityCollection retVal = this.EndRetrieveMultiple(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRetrieveMultipleCompleted(object state) {
            if ((this.RetrieveMultipleCompleted != null)) {
                System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IOrganizationService>.InvokeAsyncCompletedEventArgs)(state));
                this.RetrieveMultipleCompleted(this, new RetrieveMultipleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RetrieveMultipleAsync(Microsoft.Xrm.Sdk.Query.QueryBase query) {
            this.RetrieveMultipleAsync(query, null);
        }
        
        public void RetrieveMultipleAsync(Microsoft.Xrm.Sdk.Query.QueryBase query, object userState) {
            if ((this.onBeginRetrieveMultipleDelegate == null)) {
                this.onBeginRetrieveMultipleDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.BeginOperationDelegate(this.OnBeginRetrieveMultiple);
            }
            if ((this.onEndRetrieveMultipleDelegate == null)) {
                this.onEndRetrieveMultipleDelegate = new System.ServiceModel.ClientBase<IOrganizationService>.EndOperationDelegate(this.OnEndRetrieveMultiple);
            }
            if ((this.onRetrieveMultipleCompletedDelegate == null)) {
                this.onRetrieveMultipleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetrieveMultipleCompleted);
            }
            base.InvokeAsync(this.onBeginRetrieveMultipleDelegate, new object[] {
                        query}, this.onEndRetrieveMultipleDelegate, this.onRetrieveMultipleCompletedDelegate, userState);
        }
    }
}
#pragma warning restore 1591
