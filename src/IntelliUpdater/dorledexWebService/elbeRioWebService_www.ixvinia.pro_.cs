namespace IntelliUpdater.dorledexWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="elbeRioWebServiceBinding", Namespace="urn:elbeRioWebServicewsdl")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aRowForGCs))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aComment))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aNotification))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aMessage))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aRowForGDEL))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(aDataExpertRow))]
    public class elbeRioWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback exportDataExpertOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDataExpertListByIdAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDataExpertListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDataExpertByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback verifyClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback verifyClientByCIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCommentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNotificationStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback changeNotificationStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback synchronizeDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public elbeRioWebService() {
            this.Url = global::IntelliUpdater.Properties.Settings.Default.IntelliUpdater_dorledexWebService_elbeRioWebService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event exportDataExpertCompletedEventHandler exportDataExpertCompleted;
        
        public event getDataExpertListByIdAreaCompletedEventHandler getDataExpertListByIdAreaCompleted;
        
        public event getDataExpertListCompletedEventHandler getDataExpertListCompleted;
        
        public event getDataExpertByIdCompletedEventHandler getDataExpertByIdCompleted;
        
        public event verifyClientCompletedEventHandler verifyClientCompleted;
        
        public event verifyClientByCIDCompletedEventHandler verifyClientByCIDCompleted;
        
        public event sendNotificationCompletedEventHandler sendNotificationCompleted;
        
        public event sendCommentCompletedEventHandler sendCommentCompleted;
        
        public event getCommentsCompletedEventHandler getCommentsCompleted;
        
        public event getCommentCompletedEventHandler getCommentCompleted;
        
        public event getNotificationStatusCompletedEventHandler getNotificationStatusCompleted;
        
        public event changeNotificationStatusCompletedEventHandler changeNotificationStatusCompleted;
        
        public event removeNotificationCompletedEventHandler removeNotificationCompleted;
        
        public event removeCommentCompletedEventHandler removeCommentCompleted;
        
        public event synchronizeDataCompletedEventHandler synchronizeDataCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:exportDataExpertwsdl#exportDataExpert", RequestNamespace="urn:exportDataExpertwsdl", ResponseNamespace="urn:exportDataExpertwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aMessages")]
        public aMessage[] exportDataExpert(aExpertData aDataExpert) {
            object[] results = this.Invoke("exportDataExpert", new object[] {
                        aDataExpert});
            return ((aMessage[])(results[0]));
        }
        
        public void exportDataExpertAsync(aExpertData aDataExpert) {
            this.exportDataExpertAsync(aDataExpert, null);
        }
        
        public void exportDataExpertAsync(aExpertData aDataExpert, object userState) {
            if ((this.exportDataExpertOperationCompleted == null)) {
                this.exportDataExpertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnexportDataExpertOperationCompleted);
            }
            this.InvokeAsync("exportDataExpert", new object[] {
                        aDataExpert}, this.exportDataExpertOperationCompleted, userState);
        }
        
        private void OnexportDataExpertOperationCompleted(object arg) {
            if ((this.exportDataExpertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.exportDataExpertCompleted(this, new exportDataExpertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getDataExpertListByIdAreawsdl#getDataExpertListByIdArea", RequestNamespace="urn:getDataExpertListByIdAreawsdl", ResponseNamespace="urn:getDataExpertListByIdAreawsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGDELBIA getDataExpertListByIdArea(string id_area) {
            object[] results = this.Invoke("getDataExpertListByIdArea", new object[] {
                        id_area});
            return ((aReturnDataForGDELBIA)(results[0]));
        }
        
        public void getDataExpertListByIdAreaAsync(string id_area) {
            this.getDataExpertListByIdAreaAsync(id_area, null);
        }
        
        public void getDataExpertListByIdAreaAsync(string id_area, object userState) {
            if ((this.getDataExpertListByIdAreaOperationCompleted == null)) {
                this.getDataExpertListByIdAreaOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataExpertListByIdAreaOperationCompleted);
            }
            this.InvokeAsync("getDataExpertListByIdArea", new object[] {
                        id_area}, this.getDataExpertListByIdAreaOperationCompleted, userState);
        }
        
        private void OngetDataExpertListByIdAreaOperationCompleted(object arg) {
            if ((this.getDataExpertListByIdAreaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDataExpertListByIdAreaCompleted(this, new getDataExpertListByIdAreaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getDataExpertListwsdl#getDataExpertList", RequestNamespace="urn:getDataExpertListwsdl", ResponseNamespace="urn:getDataExpertListwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGDEL getDataExpertList() {
            object[] results = this.Invoke("getDataExpertList", new object[0]);
            return ((aReturnDataForGDEL)(results[0]));
        }
        
        public void getDataExpertListAsync() {
            this.getDataExpertListAsync(null);
        }
        
        public void getDataExpertListAsync(object userState) {
            if ((this.getDataExpertListOperationCompleted == null)) {
                this.getDataExpertListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataExpertListOperationCompleted);
            }
            this.InvokeAsync("getDataExpertList", new object[0], this.getDataExpertListOperationCompleted, userState);
        }
        
        private void OngetDataExpertListOperationCompleted(object arg) {
            if ((this.getDataExpertListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDataExpertListCompleted(this, new getDataExpertListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getDataExpertByIdAreawsdl#getDataExpertByIdArea", RequestNamespace="urn:getDataExpertByIdAreawsdl", ResponseNamespace="urn:getDataExpertByIdAreawsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGDEBIA getDataExpertById(int id_dataExpert, int id_user) {
            object[] results = this.Invoke("getDataExpertById", new object[] {
                        id_dataExpert,
                        id_user});
            return ((aReturnDataForGDEBIA)(results[0]));
        }
        
        public void getDataExpertByIdAsync(int id_dataExpert, int id_user) {
            this.getDataExpertByIdAsync(id_dataExpert, id_user, null);
        }
        
        public void getDataExpertByIdAsync(int id_dataExpert, int id_user, object userState) {
            if ((this.getDataExpertByIdOperationCompleted == null)) {
                this.getDataExpertByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataExpertByIdOperationCompleted);
            }
            this.InvokeAsync("getDataExpertById", new object[] {
                        id_dataExpert,
                        id_user}, this.getDataExpertByIdOperationCompleted, userState);
        }
        
        private void OngetDataExpertByIdOperationCompleted(object arg) {
            if ((this.getDataExpertByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDataExpertByIdCompleted(this, new getDataExpertByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:verifyClientwsdl#verifyClient", RequestNamespace="urn:verifyClientwsdl", ResponseNamespace="urn:verifyClientwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForVC verifyClient(string login, string password, int id_language) {
            object[] results = this.Invoke("verifyClient", new object[] {
                        login,
                        password,
                        id_language});
            return ((aReturnDataForVC)(results[0]));
        }
        
        public void verifyClientAsync(string login, string password, int id_language) {
            this.verifyClientAsync(login, password, id_language, null);
        }
        
        public void verifyClientAsync(string login, string password, int id_language, object userState) {
            if ((this.verifyClientOperationCompleted == null)) {
                this.verifyClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyClientOperationCompleted);
            }
            this.InvokeAsync("verifyClient", new object[] {
                        login,
                        password,
                        id_language}, this.verifyClientOperationCompleted, userState);
        }
        
        private void OnverifyClientOperationCompleted(object arg) {
            if ((this.verifyClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyClientCompleted(this, new verifyClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:verifyClientByCIDwsdl#verifyClientByCID", RequestNamespace="urn:verifyClientByCIDwsdl", ResponseNamespace="urn:verifyClientByCIDwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForVC verifyClientByCID(string cid, int id_language) {
            object[] results = this.Invoke("verifyClientByCID", new object[] {
                        cid,
                        id_language});
            return ((aReturnDataForVC)(results[0]));
        }
        
        public void verifyClientByCIDAsync(string cid, int id_language) {
            this.verifyClientByCIDAsync(cid, id_language, null);
        }
        
        public void verifyClientByCIDAsync(string cid, int id_language, object userState) {
            if ((this.verifyClientByCIDOperationCompleted == null)) {
                this.verifyClientByCIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyClientByCIDOperationCompleted);
            }
            this.InvokeAsync("verifyClientByCID", new object[] {
                        cid,
                        id_language}, this.verifyClientByCIDOperationCompleted, userState);
        }
        
        private void OnverifyClientByCIDOperationCompleted(object arg) {
            if ((this.verifyClientByCIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyClientByCIDCompleted(this, new verifyClientByCIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:sendNotificationwsdl#sendNotification", RequestNamespace="urn:sendNotificationwsdl", ResponseNamespace="urn:sendNotificationwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForSN sendNotification(int cid, int id_user, int id_type, int id_status, int id_action, int rating, string user_name, string login, string action_name, string subject, string text, string datetime) {
            object[] results = this.Invoke("sendNotification", new object[] {
                        cid,
                        id_user,
                        id_type,
                        id_status,
                        id_action,
                        rating,
                        user_name,
                        login,
                        action_name,
                        subject,
                        text,
                        datetime});
            return ((aReturnDataForSN)(results[0]));
        }
        
        public void sendNotificationAsync(int cid, int id_user, int id_type, int id_status, int id_action, int rating, string user_name, string login, string action_name, string subject, string text, string datetime) {
            this.sendNotificationAsync(cid, id_user, id_type, id_status, id_action, rating, user_name, login, action_name, subject, text, datetime, null);
        }
        
        public void sendNotificationAsync(int cid, int id_user, int id_type, int id_status, int id_action, int rating, string user_name, string login, string action_name, string subject, string text, string datetime, object userState) {
            if ((this.sendNotificationOperationCompleted == null)) {
                this.sendNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendNotificationOperationCompleted);
            }
            this.InvokeAsync("sendNotification", new object[] {
                        cid,
                        id_user,
                        id_type,
                        id_status,
                        id_action,
                        rating,
                        user_name,
                        login,
                        action_name,
                        subject,
                        text,
                        datetime}, this.sendNotificationOperationCompleted, userState);
        }
        
        private void OnsendNotificationOperationCompleted(object arg) {
            if ((this.sendNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendNotificationCompleted(this, new sendNotificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:sendCommentwsdl#sendComment", RequestNamespace="urn:sendCommentwsdl", ResponseNamespace="urn:sendCommentwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForSC sendComment(int cid, int id_user, int id_notification, string datetime, string user_name, string login, string subject, string text) {
            object[] results = this.Invoke("sendComment", new object[] {
                        cid,
                        id_user,
                        id_notification,
                        datetime,
                        user_name,
                        login,
                        subject,
                        text});
            return ((aReturnDataForSC)(results[0]));
        }
        
        public void sendCommentAsync(int cid, int id_user, int id_notification, string datetime, string user_name, string login, string subject, string text) {
            this.sendCommentAsync(cid, id_user, id_notification, datetime, user_name, login, subject, text, null);
        }
        
        public void sendCommentAsync(int cid, int id_user, int id_notification, string datetime, string user_name, string login, string subject, string text, object userState) {
            if ((this.sendCommentOperationCompleted == null)) {
                this.sendCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendCommentOperationCompleted);
            }
            this.InvokeAsync("sendComment", new object[] {
                        cid,
                        id_user,
                        id_notification,
                        datetime,
                        user_name,
                        login,
                        subject,
                        text}, this.sendCommentOperationCompleted, userState);
        }
        
        private void OnsendCommentOperationCompleted(object arg) {
            if ((this.sendCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendCommentCompleted(this, new sendCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getCommentswsdl#getComments", RequestNamespace="urn:getCommentswsdl", ResponseNamespace="urn:getCommentswsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGCs getComments(int id_notification, int id_max, int id_user) {
            object[] results = this.Invoke("getComments", new object[] {
                        id_notification,
                        id_max,
                        id_user});
            return ((aReturnDataForGCs)(results[0]));
        }
        
        public void getCommentsAsync(int id_notification, int id_max, int id_user) {
            this.getCommentsAsync(id_notification, id_max, id_user, null);
        }
        
        public void getCommentsAsync(int id_notification, int id_max, int id_user, object userState) {
            if ((this.getCommentsOperationCompleted == null)) {
                this.getCommentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCommentsOperationCompleted);
            }
            this.InvokeAsync("getComments", new object[] {
                        id_notification,
                        id_max,
                        id_user}, this.getCommentsOperationCompleted, userState);
        }
        
        private void OngetCommentsOperationCompleted(object arg) {
            if ((this.getCommentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCommentsCompleted(this, new getCommentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getCommentwsdl#getComment", RequestNamespace="urn:getCommentwsdl", ResponseNamespace="urn:getCommentwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGC getComment(int id_notification) {
            object[] results = this.Invoke("getComment", new object[] {
                        id_notification});
            return ((aReturnDataForGC)(results[0]));
        }
        
        public void getCommentAsync(int id_notification) {
            this.getCommentAsync(id_notification, null);
        }
        
        public void getCommentAsync(int id_notification, object userState) {
            if ((this.getCommentOperationCompleted == null)) {
                this.getCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCommentOperationCompleted);
            }
            this.InvokeAsync("getComment", new object[] {
                        id_notification}, this.getCommentOperationCompleted, userState);
        }
        
        private void OngetCommentOperationCompleted(object arg) {
            if ((this.getCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCommentCompleted(this, new getCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:getNotificationStatuswsdl#getNotificationStatus", RequestNamespace="urn:getNotificationStatuswsdl", ResponseNamespace="urn:getNotificationStatuswsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForGC getNotificationStatus(int id_notification) {
            object[] results = this.Invoke("getNotificationStatus", new object[] {
                        id_notification});
            return ((aReturnDataForGC)(results[0]));
        }
        
        public void getNotificationStatusAsync(int id_notification) {
            this.getNotificationStatusAsync(id_notification, null);
        }
        
        public void getNotificationStatusAsync(int id_notification, object userState) {
            if ((this.getNotificationStatusOperationCompleted == null)) {
                this.getNotificationStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNotificationStatusOperationCompleted);
            }
            this.InvokeAsync("getNotificationStatus", new object[] {
                        id_notification}, this.getNotificationStatusOperationCompleted, userState);
        }
        
        private void OngetNotificationStatusOperationCompleted(object arg) {
            if ((this.getNotificationStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNotificationStatusCompleted(this, new getNotificationStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:changeNotificationStatuswsdl#changeNotificationStatus", RequestNamespace="urn:changeNotificationStatuswsdl", ResponseNamespace="urn:changeNotificationStatuswsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForCNS changeNotificationStatus(int id_notification, int id_status) {
            object[] results = this.Invoke("changeNotificationStatus", new object[] {
                        id_notification,
                        id_status});
            return ((aReturnDataForCNS)(results[0]));
        }
        
        public void changeNotificationStatusAsync(int id_notification, int id_status) {
            this.changeNotificationStatusAsync(id_notification, id_status, null);
        }
        
        public void changeNotificationStatusAsync(int id_notification, int id_status, object userState) {
            if ((this.changeNotificationStatusOperationCompleted == null)) {
                this.changeNotificationStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchangeNotificationStatusOperationCompleted);
            }
            this.InvokeAsync("changeNotificationStatus", new object[] {
                        id_notification,
                        id_status}, this.changeNotificationStatusOperationCompleted, userState);
        }
        
        private void OnchangeNotificationStatusOperationCompleted(object arg) {
            if ((this.changeNotificationStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.changeNotificationStatusCompleted(this, new changeNotificationStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:removeNotificationwsdl#removeNotification", RequestNamespace="urn:removeNotificationwsdl", ResponseNamespace="urn:removeNotificationwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForRN removeNotification(int id_notification, int id_status) {
            object[] results = this.Invoke("removeNotification", new object[] {
                        id_notification,
                        id_status});
            return ((aReturnDataForRN)(results[0]));
        }
        
        public void removeNotificationAsync(int id_notification, int id_status) {
            this.removeNotificationAsync(id_notification, id_status, null);
        }
        
        public void removeNotificationAsync(int id_notification, int id_status, object userState) {
            if ((this.removeNotificationOperationCompleted == null)) {
                this.removeNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveNotificationOperationCompleted);
            }
            this.InvokeAsync("removeNotification", new object[] {
                        id_notification,
                        id_status}, this.removeNotificationOperationCompleted, userState);
        }
        
        private void OnremoveNotificationOperationCompleted(object arg) {
            if ((this.removeNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeNotificationCompleted(this, new removeNotificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:removeCommentwsdl#removeComment", RequestNamespace="urn:removeCommentwsdl", ResponseNamespace="urn:removeCommentwsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForRC removeComment(int id_comment, int id_status) {
            object[] results = this.Invoke("removeComment", new object[] {
                        id_comment,
                        id_status});
            return ((aReturnDataForRC)(results[0]));
        }
        
        public void removeCommentAsync(int id_comment, int id_status) {
            this.removeCommentAsync(id_comment, id_status, null);
        }
        
        public void removeCommentAsync(int id_comment, int id_status, object userState) {
            if ((this.removeCommentOperationCompleted == null)) {
                this.removeCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveCommentOperationCompleted);
            }
            this.InvokeAsync("removeComment", new object[] {
                        id_comment,
                        id_status}, this.removeCommentOperationCompleted, userState);
        }
        
        private void OnremoveCommentOperationCompleted(object arg) {
            if ((this.removeCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeCommentCompleted(this, new removeCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:synchronizeDatawsdl#synchronizeData", RequestNamespace="urn:synchronizeDatawsdl", ResponseNamespace="urn:synchronizeDatawsdl")]
        [return: System.Xml.Serialization.SoapElementAttribute("aReturnData")]
        public aReturnDataForSD synchronizeData(int id_client) {
            object[] results = this.Invoke("synchronizeData", new object[] {
                        id_client});
            return ((aReturnDataForSD)(results[0]));
        }
        
        public void synchronizeDataAsync(int id_client) {
            this.synchronizeDataAsync(id_client, null);
        }
        
        public void synchronizeDataAsync(int id_client, object userState) {
            if ((this.synchronizeDataOperationCompleted == null)) {
                this.synchronizeDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsynchronizeDataOperationCompleted);
            }
            this.InvokeAsync("synchronizeData", new object[] {
                        id_client}, this.synchronizeDataOperationCompleted, userState);
        }
        
        private void OnsynchronizeDataOperationCompleted(object arg) {
            if ((this.synchronizeDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.synchronizeDataCompleted(this, new synchronizeDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
