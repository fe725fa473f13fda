using System;
using System.ServiceModel;
using System.Threading;

namespace Services
{
	/// <summary>
	/// 服务宿主: opens the service on the endpoint of its config file and runs until stopped.
	/// </summary>
	static class Program
	{
		static void Main(string[] args)
		{
			using (ServiceHost host = new ServiceHost(typeof(Service)))
			{
				host.Open();
				foreach (var endpoint in host.Description.Endpoints)
					Console.WriteLine("服务已启动: " + endpoint.Address);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
