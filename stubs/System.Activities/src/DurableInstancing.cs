// Stand-in for System.Activities.DurableInstancing, which Mono lacks: the SQL Server instance store
// that WorkflowApplication is given; it keeps no instances of its own.
using System;
using System.Runtime.DurableInstancing;

namespace System.Activities.DurableInstancing
{
    public sealed class SqlWorkflowInstanceStore : InstanceStore
    {
        public SqlWorkflowInstanceStore(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        protected override IAsyncResult BeginTryCommand(InstancePersistenceContext context, InstancePersistenceCommand command, TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException("The workflow instance store stand-in persists nothing.");
        }

        protected override bool EndTryCommand(IAsyncResult result)
        {
            throw new NotSupportedException("The workflow instance store stand-in persists nothing.");
        }
    }
}
