namespace Client.Service {
    using System;
    using System.ServiceModel;
    using Infrastructure;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExecuteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ExecuteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Infrastructure.Context Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Infrastructure.Context)(this.results[0]));
            }
        }
    }
}
