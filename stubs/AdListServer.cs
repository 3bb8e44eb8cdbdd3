// Replacement for the ad-list site that allAds reads: a small HTTP proxy on 127.0.0.1 that answers
// each GET, whatever host the URL names, with the file of that name from stubs/ads/, and 404 for any
// other. Start points .NET's proxy setting at it.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class AdListServer {

	public static void Start () {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() => { while (true) Answer(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}

	static void Answer (TcpClient client) {
		try {
			using (client) {
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				string target = reader.ReadLine().Split(' ')[1];
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string file = Path.Combine(AppContext.BaseDirectory, "ads", Path.GetFileName(new Uri(new Uri("http://localhost"), target).AbsolutePath));
				bool found = File.Exists(file);
				byte[] body = found ? File.ReadAllBytes(file) : new byte[0];
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		} catch (Exception e) {
			Console.WriteLine("Ad-list server: " + e.Message);
		}
	}
}
