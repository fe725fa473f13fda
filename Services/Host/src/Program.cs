using System;
using System.IO;
using System.Net;
using System.ServiceModel;

namespace Services
{
	/// <summary>
	/// 服务宿主: opens the service on the endpoint of its config file, serves the print templates
	/// (Templates/) beside it, and runs until stopped.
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
				// The print templates beside the exe answer at the service's /Templates/ address until stopped.
				HttpListener templates = new HttpListener();
				templates.Prefixes.Add("http://+:" + host.Description.Endpoints[0].Address.Uri.Port + "/Templates/");
				templates.Start();
				while (true)
				{
					HttpListenerContext context = templates.GetContext();
					string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", Path.GetFileName(context.Request.Url.LocalPath));
					if (File.Exists(file))
					{
						byte[] data = File.ReadAllBytes(file);
						context.Response.ContentType = "text/xsl";
						context.Response.OutputStream.Write(data, 0, data.Length);
					}
					else context.Response.StatusCode = 404;
					context.Response.Close();
				}
			}
		}
	}
}
