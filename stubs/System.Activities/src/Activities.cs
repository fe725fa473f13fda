// Stand-in for the .NET Framework workflow runtime (System.Activities), which Mono lacks:
// only the members that 005_Workflows and 006_Services call.
using System;
using System.Collections.Generic;
using System.Threading;

namespace System.Activities
{
    public abstract class Activity
    {
    }

    public abstract class Argument
    {
        public object Value { get; set; }
    }

    public sealed class InOutArgument<T> : Argument
    {
    }

    public enum UnhandledExceptionAction
    {
        Terminate, Cancel, Abort
    }

    public enum PersistableIdleAction
    {
        None, Unload, Persist
    }

    public class WorkflowApplicationEventArgs : EventArgs
    {
        public Guid InstanceId { get; internal set; }
    }

    public class WorkflowApplicationCompletedEventArgs : WorkflowApplicationEventArgs
    {
        public IDictionary<string, object> Outputs { get; internal set; }
        public Exception TerminationException { get; internal set; }
    }

    public class WorkflowApplicationAbortedEventArgs : WorkflowApplicationEventArgs
    {
        public Exception Reason { get; internal set; }
    }

    public class WorkflowApplicationIdleEventArgs : WorkflowApplicationEventArgs
    {
    }

    public class WorkflowApplicationUnhandledExceptionEventArgs : WorkflowApplicationEventArgs
    {
        public Exception UnhandledException { get; internal set; }
    }

    public sealed class WorkflowApplication
    {
        private readonly Activity _workflow;
        private readonly IDictionary<string, object> _inputs;

        public WorkflowApplication(Activity workflowDefinition, IDictionary<string, object> inputs)
        {
            _workflow = workflowDefinition;
            _inputs = inputs;
        }

        public System.Runtime.DurableInstancing.InstanceStore InstanceStore { get; set; }
        public SynchronizationContext SynchronizationContext { get; set; }
        public Func<WorkflowApplicationIdleEventArgs, PersistableIdleAction> PersistableIdle { get; set; }
        public Func<WorkflowApplicationUnhandledExceptionEventArgs, UnhandledExceptionAction> OnUnhandledException { get; set; }
        public Action<WorkflowApplicationAbortedEventArgs> Aborted { get; set; }
        public Action<WorkflowApplicationIdleEventArgs> Idle { get; set; }
        public Action<WorkflowApplicationCompletedEventArgs> Completed { get; set; }

        public void Run()
        {
            throw new NotSupportedException("The workflow runtime stand-in does not run workflows yet.");
        }
    }
}
