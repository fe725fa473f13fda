namespace Client.Service {
    using System;
    using System.ServiceModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<IService>, IService {

        private BeginOperationDelegate onBeginExecuteDelegate;

        private EndOperationDelegate onEndExecuteDelegate;

        private System.Threading.SendOrPostCallback onExecuteCompletedDelegate;

        private BeginOperationDelegate onBeginReceiveDelegate;

        private EndOperationDelegate onEndReceiveDelegate;

        private System.Threading.SendOrPostCallback onReceiveCompletedDelegate;

        private BeginOperationDelegate onBeginCheckVersionDelegate;

        private EndOperationDelegate onEndCheckVersionDelegate;

        private System.Threading.SendOrPostCallback onCheckVersionCompletedDelegate;

        public event EventHandler<ExecuteCompletedEventArgs> ExecuteCompleted;

        public event EventHandler<ReceiveCompletedEventArgs> ReceiveCompleted;

        public event EventHandler<CheckVersionCompletedEventArgs> CheckVersionCompleted;

        public ServiceClient() {
        }

        public ServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public Infrastructure.Context Execute(Infrastructure.Context context) {
            return base.Channel.Execute(context);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecute(Infrastructure.Context context, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecute(context, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Infrastructure.Context EndExecute(System.IAsyncResult result) {
            return base.Channel.EndExecute(result);
        }

        private System.IAsyncResult OnBeginExecute(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Infrastructure.Context context = ((Infrastructure.Context)(inValues[0]));
            return this.BeginExecute(context, callback, asyncState);
        }

        private object[] OnEndExecute(System.IAsyncResult result) {
            Infrastructure.Context retVal = this.EndExecute(result);
            return new object[] {
                    retVal};
        }

        private void OnExecuteCompleted(object state) {
            if ((this.ExecuteCompleted != null)) {
                System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteCompleted(this, new ExecuteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ExecuteAsync(Infrastructure.Context context) {
            this.ExecuteAsync(context, null);
        }

        public void ExecuteAsync(Infrastructure.Context context, object userState) {
            if ((this.onBeginExecuteDelegate == null)) {
                this.onBeginExecuteDelegate = new BeginOperationDelegate(this.OnBeginExecute);
            }
            if ((this.onEndExecuteDelegate == null)) {
                this.onEndExecuteDelegate = new EndOperationDelegate(this.OnEndExecute);
            }
            if ((this.onExecuteCompletedDelegate == null)) {
                this.onExecuteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteCompleted);
            }
            base.InvokeAsync(this.onBeginExecuteDelegate, new object[] {
                        context}, this.onEndExecuteDelegate, this.onExecuteCompletedDelegate, userState);
        }

        public System.Entity.IM.Letter Receive(string user) {
            return base.Channel.Receive(user);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginReceive(string user, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReceive(user, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Entity.IM.Letter EndReceive(System.IAsyncResult result) {
            return base.Channel.EndReceive(result);
        }

        private System.IAsyncResult OnBeginReceive(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string user = ((string)(inValues[0]));
            return this.BeginReceive(user, callback, asyncState);
        }

        private object[] OnEndReceive(System.IAsyncResult result) {
            System.Entity.IM.Letter retVal = this.EndReceive(result);
            return new object[] {
                    retVal};
        }

        private void OnReceiveCompleted(object state) {
            if ((this.ReceiveCompleted != null)) {
                System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs)(state));
                this.ReceiveCompleted(this, new ReceiveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ReceiveAsync(string user) {
            this.ReceiveAsync(user, null);
        }

        public void ReceiveAsync(string user, object userState) {
            if ((this.onBeginReceiveDelegate == null)) {
                this.onBeginReceiveDelegate = new BeginOperationDelegate(this.OnBeginReceive);
            }
            if ((this.onEndReceiveDelegate == null)) {
                this.onEndReceiveDelegate = new EndOperationDelegate(this.OnEndReceive);
            }
            if ((this.onReceiveCompletedDelegate == null)) {
                this.onReceiveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReceiveCompleted);
            }
            base.InvokeAsync(this.onBeginReceiveDelegate, new object[] {
                        user}, this.onEndReceiveDelegate, this.onReceiveCompletedDelegate, userState);
        }

        public bool CheckVersion(System.Version version) {
            return base.Channel.CheckVersion(version);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckVersion(System.Version version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckVersion(version, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCheckVersion(System.IAsyncResult result) {
            return base.Channel.EndCheckVersion(result);
        }

        private System.IAsyncResult OnBeginCheckVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Version version = ((System.Version)(inValues[0]));
            return this.BeginCheckVersion(version, callback, asyncState);
        }

        private object[] OnEndCheckVersion(System.IAsyncResult result) {
            bool retVal = this.EndCheckVersion(result);
            return new object[] {
                    retVal};
        }

        private void OnCheckVersionCompleted(object state) {
            if ((this.CheckVersionCompleted != null)) {
                System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckVersionCompleted(this, new CheckVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CheckVersionAsync(System.Version version) {
            this.CheckVersionAsync(version, null);
        }

        public void CheckVersionAsync(System.Version version, object userState) {
            if ((this.onBeginCheckVersionDelegate == null)) {
                this.onBeginCheckVersionDelegate = new BeginOperationDelegate(this.OnBeginCheckVersion);
            }
            if ((this.onEndCheckVersionDelegate == null)) {
                this.onEndCheckVersionDelegate = new EndOperationDelegate(this.OnEndCheckVersion);
            }
            if ((this.onCheckVersionCompletedDelegate == null)) {
                this.onCheckVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckVersionCompleted);
            }
            base.InvokeAsync(this.onBeginCheckVersionDelegate, new object[] {
                        version}, this.onEndCheckVersionDelegate, this.onCheckVersionCompletedDelegate, userState);
        }
    }
}
