/*
 * Server entry point for every command. Chat goes straight to the single IM server. Every other
 * command runs either through a workflow or through one shared root handler, chosen by the
 * WorkflowEnabled setting. After a successful command the user is refreshed, and sign-up and
 * sign-out keep the IM server's sessions in step under the key "user@database". The handler, the
 * instance store and the IM server are static, so every call in the process shares them.
 */
using System;
using System.Activities;
using System.Activities.DurableInstancing;
using System.Collections.Generic;
using System.Entity;
using System.Entity.IM;
using System.Entity.User;
using Infrastructure;
using Registry = Infrastructure.Registry;
using System.Runtime.DurableInstancing;
using System.Threading;

namespace Services {
	public static class Global {
		private static IHandler _iHandler = null;
		private static SqlWorkflowInstanceStore _instanceStore;
		private static IM.Server _IMServer = IM.Server.Instance;

		public static Context Execute(Context context) {
			// Chat returns before the success step below, so it never refreshes the user.
			if (context.Command == CommandType.Chat) return _IMServer.Execute(context);

			if (Registry.SystemInfo.Instance.WorkflowEnabled.Value) {
				context = ExecuteViaWF(context);
			} else {
				if (null == _iHandler)
					_iHandler = new System.Entity.Handler(true);
				context = _iHandler.Execute(context);
			}

			// This runs only on Success, so a failed sign-out leaves the IM session open. SignUp
			// both registers the new user and signs them in. RefreshUser runs before SignOut.
			if (context.Result == CommandResult.Success) {
				string user = context.User.UserName + "@" + context.Database;
				if (context.Command == CommandType.SignUp) {
					_IMServer.SignUp(user, context.User.Password);
					_IMServer.SignIn(user, context.User.Password, true);
				}
				new System.Entity.User.Handler().RefreshUser(context);
				if (context.Command == CommandType.SignOut) {
					_IMServer.SignOut(user);
				}
			}

			return context;
		}

		public static Letter Receive(string user) {
			return _IMServer.Receive(user);
		}

		public static bool CheckVersion(Version version) {
			// Returns true exactly when the required version is later than the one given. Equal
			// versions give false.
			if (Registry.SystemInfo.Instance.ClientVersionRequired.CompareTo(version) == 1) return true;
			return false;
		}

		#region 工作流相关操作

		private static Context ExecuteViaWF(Context context) {
			IDictionary<String, Object> inputs = new Dictionary<String, Object>();
			inputs.Add("Context", context);
			WorkflowApplication workflowApp = new WorkflowApplication(new Workflows.Workflow(), inputs);
			// The instance store is built once from the persistence database setting, then reused
			// by every later workflow.
			if (null == _instanceStore)
				_instanceStore = new SqlWorkflowInstanceStore(Registry.SystemInfo.Instance.WorkflowPersistenceDb.Value.ToString());
			workflowApp.InstanceStore = _instanceStore;

			//配置持久化事件
			workflowApp.PersistableIdle = WorkflowPersistableIdle;
			//未处理的异常事件
			workflowApp.OnUnhandledException = WorkflowUnhandledException;
			//终止
			workflowApp.Aborted = WorkflowAborted;
			//等待输入
			workflowApp.Idle = WorkflowIdle;
			//完成
			workflowApp.Completed = WorkflowCompleted;
			// This context runs posted callbacks inline, so Run does not return until the work the
			// runtime posts has run on this thread.
			workflowApp.SynchronizationContext = new Infrastructure.SynchronizationContext();
			// 激活
			workflowApp.Run();

			return inputs["Context"] as Context;
		}

		private static void WorkflowCompleted(WorkflowApplicationCompletedEventArgs e) {
		}

		private static void WorkflowAborted(WorkflowApplicationAbortedEventArgs e) {
		}

		private static UnhandledExceptionAction WorkflowUnhandledException(WorkflowApplicationUnhandledExceptionEventArgs e) {
			// Cancel makes the runtime cancel the workflow after an unhandled exception, instead
			// of terminating or aborting it.
			return UnhandledExceptionAction.Cancel;
		}

		private static void WorkflowIdle(WorkflowApplicationIdleEventArgs e) {
		}

		private static PersistableIdleAction WorkflowPersistableIdle(WorkflowApplicationIdleEventArgs e) {
			// Unload persists an idle workflow to the instance store and removes it from memory.
			return PersistableIdleAction.Unload;
		}

		// 卸载
		private static void WorkflowUnload(WorkflowApplicationEventArgs e) {
		}
		#endregion
	}
}
