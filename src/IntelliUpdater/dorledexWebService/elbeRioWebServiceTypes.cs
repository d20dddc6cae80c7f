// The data classes, delegates and event arguments that go with elbeRioWebService, in the
// shape a web reference generates; only what the client class names is here.
namespace IntelliUpdater.dorledexWebService {
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aRowForGCs {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aComment {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aNotification {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aMessage {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aRowForGDEL {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aDataExpertRow {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aExpertData {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForCNS {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForGC {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForGCs {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForGDEBIA {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForGDEL {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForGDELBIA {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForRC {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForRN {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForSC {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForSD {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForSN {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:elbeRioWebServicewsdl")]
    public partial class aReturnDataForVC {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void exportDataExpertCompletedEventHandler(object sender, exportDataExpertCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class exportDataExpertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal exportDataExpertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getDataExpertListByIdAreaCompletedEventHandler(object sender, getDataExpertListByIdAreaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getDataExpertListByIdAreaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getDataExpertListByIdAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getDataExpertListCompletedEventHandler(object sender, getDataExpertListCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getDataExpertListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getDataExpertListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getDataExpertByIdCompletedEventHandler(object sender, getDataExpertByIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getDataExpertByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getDataExpertByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void verifyClientCompletedEventHandler(object sender, verifyClientCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class verifyClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal verifyClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void verifyClientByCIDCompletedEventHandler(object sender, verifyClientByCIDCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class verifyClientByCIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal verifyClientByCIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void sendNotificationCompletedEventHandler(object sender, sendNotificationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class sendNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal sendNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void sendCommentCompletedEventHandler(object sender, sendCommentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class sendCommentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal sendCommentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getCommentsCompletedEventHandler(object sender, getCommentsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getCommentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getCommentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getCommentCompletedEventHandler(object sender, getCommentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getCommentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getCommentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void getNotificationStatusCompletedEventHandler(object sender, getNotificationStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class getNotificationStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal getNotificationStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void changeNotificationStatusCompletedEventHandler(object sender, changeNotificationStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class changeNotificationStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal changeNotificationStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void removeNotificationCompletedEventHandler(object sender, removeNotificationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class removeNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal removeNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void removeCommentCompletedEventHandler(object sender, removeCommentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class removeCommentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal removeCommentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void synchronizeDataCompletedEventHandler(object sender, synchronizeDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public partial class synchronizeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal synchronizeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
