/*
 * Implements IService by forwarding each call to Global: Execute passes failures on, while Receive
 * and CheckVersion turn them into fixed default results.
 */
using System;
using Infrastructure;
using Entities = System.Entity;
using System.ServiceModel;
using Registry = Infrastructure.Registry;
using System.Activities.DurableInstancing;

namespace Services {
	public class Service : IService {
		public Context Execute(Context context) {
			try {
				return Global.Execute(context);
			} catch {
				throw;
			}
		}

		public Entities.IM.Letter Receive(string user) {
			try {
				return Global.Receive(user);
			} catch {

			}
			// Reached only when Global.Receive throws; the caller gets a Letter of five empty
			// strings instead of an exception.
			return new Entities.IM.Letter("", "", "", "", "");
		}

		public bool CheckVersion(Version version) {
			try {
				return Global.CheckVersion(version);
			} catch {

			}
			// Any exception from Global.CheckVersion yields false, the same result as a rejected
			// version.
			return false;
		}
	}
}
