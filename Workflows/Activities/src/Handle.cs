using System;
using System.Activities;
using System.Collections.Generic;
using Infrastructure;

namespace Workflows.Activities
{
    /// <summary>
    /// 处理: runs the workflow's Context argument through the root handler, as Services.Global does without a
    /// workflow, and gives the workflow the context the handler returns.
    /// </summary>
    public sealed class Handle : Activity
    {
        private static IHandler _iHandler;

        protected override void Execute(IDictionary<string, object> arguments)
        {
            if (null == _iHandler)
                _iHandler = new System.Entity.Handler(true);
            arguments["Context"] = _iHandler.Execute(arguments["Context"] as Context);
        }
    }
}
