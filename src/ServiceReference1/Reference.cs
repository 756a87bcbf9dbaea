namespace WinAddress5.ServiceReference1 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyInfo", Namespace="http://schemas.datacontract.org/2004/07/WcfMed")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class KeyInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string appField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string c_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string notesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string payerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string r_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regcountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regkeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serialnumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string app {
            get {
                return this.appField;
            }
            set {
                if ((object.ReferenceEquals(this.appField, value) != true)) {
                    this.appField = value;
                    this.RaisePropertyChanged("app");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string c_time {
            get {
                return this.c_timeField;
            }
            set {
                if ((object.ReferenceEquals(this.c_timeField, value) != true)) {
                    this.c_timeField = value;
                    this.RaisePropertyChanged("c_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer {
            get {
                return this.customerField;
            }
            set {
                if ((object.ReferenceEquals(this.customerField, value) != true)) {
                    this.customerField = value;
                    this.RaisePropertyChanged("customer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                if ((object.ReferenceEquals(this.notesField, value) != true)) {
                    this.notesField = value;
                    this.RaisePropertyChanged("notes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string payer {
            get {
                return this.payerField;
            }
            set {
                if ((object.ReferenceEquals(this.payerField, value) != true)) {
                    this.payerField = value;
                    this.RaisePropertyChanged("payer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string r_time {
            get {
                return this.r_timeField;
            }
            set {
                if ((object.ReferenceEquals(this.r_timeField, value) != true)) {
                    this.r_timeField = value;
                    this.RaisePropertyChanged("r_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string regcount {
            get {
                return this.regcountField;
            }
            set {
                if ((object.ReferenceEquals(this.regcountField, value) != true)) {
                    this.regcountField = value;
                    this.RaisePropertyChanged("regcount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string regkey {
            get {
                return this.regkeyField;
            }
            set {
                if ((object.ReferenceEquals(this.regkeyField, value) != true)) {
                    this.regkeyField = value;
                    this.RaisePropertyChanged("regkey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serialnumber {
            get {
                return this.serialnumberField;
            }
            set {
                if ((object.ReferenceEquals(this.serialnumberField, value) != true)) {
                    this.serialnumberField = value;
                    this.RaisePropertyChanged("serialnumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace WinAddress5.ServiceReference1 {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IService1")]
    public interface IService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/IsRegister", ReplyAction="http://tempuri.org/IService1/IsRegisterResponse")]
        bool IsRegister(string name, string email, string regKey, string app, string serialNumber, string culture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/IsRegister", ReplyAction="http://tempuri.org/IService1/IsRegisterResponse")]
        System.Threading.Tasks.Task<bool> IsRegisterAsync(string name, string email, string regKey, string app, string serialNumber, string culture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetStringList", ReplyAction="http://tempuri.org/IService1/GetStringListResponse")]
        string[] GetStringList(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetStringList", ReplyAction="http://tempuri.org/IService1/GetStringListResponse")]
        System.Threading.Tasks.Task<string[]> GetStringListAsync(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetKeysList", ReplyAction="http://tempuri.org/IService1/GetKeysListResponse")]
        WinAddress5.ServiceReference1.KeyInfo[] GetKeysList(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetKeysList", ReplyAction="http://tempuri.org/IService1/GetKeysListResponse")]
        System.Threading.Tasks.Task<WinAddress5.ServiceReference1.KeyInfo[]> GetKeysListAsync(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Execute", ReplyAction="http://tempuri.org/IService1/ExecuteResponse")]
        void Execute(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Execute", ReplyAction="http://tempuri.org/IService1/ExecuteResponse")]
        System.Threading.Tasks.Task ExecuteAsync(string sql);
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Service1Client : System.ServiceModel.ClientBase<WinAddress5.ServiceReference1.IService1>, WinAddress5.ServiceReference1.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool IsRegister(string name, string email, string regKey, string app, string serialNumber, string culture) {
            return base.Channel.IsRegister(name, email, regKey, app, serialNumber, culture);
        }
        
        public System.Threading.Tasks.Task<bool> IsRegisterAsync(string name, string email, string regKey, string app, string serialNumber, string culture) {
            return base.Channel.IsRegisterAsync(name, email, regKey, app, serialNumber, culture);
        }
        
        public string[] GetStringList(string sql) {
            return base.Channel.GetStringList(sql);
        }
        
        public System.Threading.Tasks.Task<string[]> GetStringListAsync(string sql) {
            return base.Channel.GetStringListAsync(sql);
        }
        
        public WinAddress5.ServiceReference1.KeyInfo[] GetKeysList(string sql) {
            return base.Channel.GetKeysList(sql);
        }
        
        public System.Threading.Tasks.Task<WinAddress5.ServiceReference1.KeyInfo[]> GetKeysListAsync(string sql) {
            return base.Channel.GetKeysListAsync(sql);
        }
        
        public void Execute(string sql) {
            base.Channel.Execute(sql);
        }
        
        public System.Threading.Tasks.Task ExecuteAsync(string sql) {
            return base.Channel.ExecuteAsync(sql);
        }
    }
}
