namespace Client.Service {
    using System;
    using System.ServiceModel;
    using System.Entity.IM;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReceiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReceiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Entity.IM.Letter Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Entity.IM.Letter)(this.results[0]));
            }
        }
    }
}
