// Stand-in for the .NET Framework workflow runtime (System.Activities), which Mono lacks:
// only the members that Workflows and Services call. An activity runs at once over its workflow's
// arguments (one dictionary by name): an activity written in code overrides Execute; one built from XAML
// (an x:Class activity such as Workflows.Workflow) runs the body its XAML sets as its Implementation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Activities
{
    public abstract class Activity
    {
        /// <summary>The body, set by the activity's XAML (public: Mono's System.Xaml sets no protected member).</summary>
        public virtual Activity Implementation { get; set; }

        protected internal virtual void Execute(IDictionary<string, object> arguments)
        {
            if (Implementation != null) Implementation.Execute(arguments);
        }
    }

    public abstract class Argument
    {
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

        /// <summary>
        /// Runs the workflow through the SynchronizationContext (Infrastructure's runs it at once), then copies its
        /// InOut arguments back into the inputs and raises Completed; an exception goes to OnUnhandledException.
        /// </summary>
        public void Run()
        {
            (SynchronizationContext ?? new SynchronizationContext()).Post(state => Execute(), null);
        }

        private void Execute()
        {
            IDictionary<string, object> arguments = new Dictionary<string, object>(_inputs);
            try
            {
                _workflow.Execute(arguments);
            }
            catch (Exception e)
            {
                if (OnUnhandledException != null) OnUnhandledException(new WorkflowApplicationUnhandledExceptionEventArgs { UnhandledException = e });
                return;
            }
            IDictionary<string, object> outputs = new Dictionary<string, object>();
            foreach (string name in _workflow.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(InOutArgument<>))
                .Select(p => p.Name).Where(arguments.ContainsKey))
            {
                outputs[name] = _inputs[name] = arguments[name];
            }
            if (Completed != null) Completed(new WorkflowApplicationCompletedEventArgs { Outputs = outputs });
        }
    }
}
