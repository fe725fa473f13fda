using System;
using System.Threading;

namespace Infrastructure
{
    /// <summary>
    /// Runs what the workflow runtime posts at once on the calling thread, so that a workflow
    /// has finished when WorkflowApplication.Run returns.
    /// </summary>
    public class SynchronizationContext : System.Threading.SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            d(state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            d(state);
        }

        public override System.Threading.SynchronizationContext CreateCopy()
        {
            return new SynchronizationContext();
        }
    }
}
