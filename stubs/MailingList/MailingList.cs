// Stand-in for the newsletter's mailing-list server (http://mailinglist.example/subscribe): a small HTTP server on 127.0.0.1, reached through http_proxy, that keeps each subscription in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MailingList
{
	// POST .../subscribe with the form fields name, email and list: 200 and one line "name<TAB>email<TAB>list"
	// appended to the file; 400 when a field is missing or empty.
	public sealed class MailingListServer : IDisposable
	{
		readonly TcpListener listener;
		readonly string file;
		readonly object gate = new object();

		public MailingListServer(int port, string file)
		{
			this.file = file;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			_ = Accept();
		}

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		async Task Accept()
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(client));
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				string[] line = (reader.ReadLine() ?? "").Split(' ');
				int length = 0;
				for (string h = reader.ReadLine(); !string.IsNullOrEmpty(h); h = reader.ReadLine())
					if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
				var body = new char[length];
				for (int read = 0, n; read < length && (n = reader.Read(body, read, length - read)) > 0; read += n) { }
				var form = new Dictionary<string, string>();
				foreach (string pair in new string(body).Split('&'))
				{
					string[] kv = pair.Split('=', 2);
					if (kv.Length == 2) form[Decode(kv[0])] = Decode(kv[1]);
				}
				int status = 404;
				if (line.Length > 1 && line[0] == "POST" && line[1].EndsWith("/subscribe"))
				{
					status = 400;
					if (Has(form, "name") && Has(form, "email") && Has(form, "list"))
					{
						lock (gate) File.AppendAllText(file, Clean(form["name"]) + "\t" + Clean(form["email"]) + "\t" + Clean(form["list"]) + "\n");
						status = 200;
					}
				}
				string text = status == 200 ? "{\"status\":\"subscribed\"}" : status == 400 ? "{\"error\":\"missing field\"}" : "{\"error\":\"not found\"}";
				string reason = status == 200 ? "OK" : status == 400 ? "Bad Request" : "Not Found";
				byte[] answer = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: application/json\r\nContent-Length: "
					+ Encoding.UTF8.GetByteCount(text) + "\r\nConnection: close\r\n\r\n" + text);
				stream.Write(answer, 0, answer.Length);
			}
		}

		static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
		static bool Has(Dictionary<string, string> form, string key) => form.TryGetValue(key, out string v) && v.Trim().Length > 0;
		static string Clean(string s) => s.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');

		public void Dispose() => listener.Stop();

		// Usage: MailingList [port (default 8025)] [file (default subscriptions.txt)]
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8025;
			string file = Path.GetFullPath(args.Length > 1 ? args[1] : "subscriptions.txt");
			using var server = new MailingListServer(port, file);
			Console.WriteLine("Mailing-list stand-in on http://127.0.0.1:" + server.Port + " (set http_proxy to it); subscriptions in " + file);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
