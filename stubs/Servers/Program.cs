// Stand-in for the game's servers: the promo code server (/claim), the new-user promotion server (/promotion.xml) and
// the crash log server (/upload), on this machine.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class GameServers
{
	// Usage: Servers PORT [LOGS]; uploaded crash logs are kept in LOGS (default: logs in the current folder).
	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]), args.Length > 1 ? args[1] : "logs");
		Console.WriteLine("servers: listening on http://localhost:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	// Answers on http://localhost:PORT until the returned listener is stopped.
	public static HttpListener Start(int port, string logs)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		new Thread(delegate ()
		{
			while (listener.IsListening)
			{
				try
				{
					Answer(listener.GetContext(), logs);
				}
				catch (Exception e)
				{
					Console.WriteLine("servers: " + e.Message);
				}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer(HttpListenerContext context, string logs)
	{
		NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
		string path = context.Request.Url.AbsolutePath;
		string answer = "";
		if (path == "/claim")
		{
			answer = "0";
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "codes.txt")))
			{
				string[] fields = line.Split(',');
				if (fields[0] == form["code"])
				{
					answer = form["nonce"] + "," + fields[1] + "," + fields[2];
				}
			}
		}
		else if (path == "/promotion.xml")
		{
			answer = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "promotion.xml"));
		}
		else if (path == "/upload")
		{
			Directory.CreateDirectory(logs);
			string file = Path.Combine(logs, DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + ".log");
			File.WriteAllBytes(file, Convert.FromBase64String(form["data"]));
			answer = "OK";
			path += " " + file;
		}
		else
		{
			context.Response.StatusCode = 404;
		}
		Console.WriteLine("servers: " + path + " " + context.Response.StatusCode + (path == "/claim" ? " " + form["code"] + " " + answer : ""));
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}
}
