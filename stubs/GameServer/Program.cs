// Stand-in for the game's servers: the HTTP login/rank server (LoginGlobe.cs) and the TCP gateway (NetIO.cs), on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

class Player
{
	public string did, name = "", icon = "";
	public int lv, score;
}

static class Program
{
	// LoginGlobe and UIRankWindow drop the first character of every reply before parsing it.
	const string ReplyLead = "\n";
	static readonly List<Player> players = new List<Player>();
	static int httpPort, tcpPort, connected;

	static int Setting(string[] args, int i, string env, int fallback)
	{
		string v = args.Length > i ? args[i] : Environment.GetEnvironmentVariable(env);
		return string.IsNullOrEmpty(v) ? fallback : int.Parse(v);
	}

	static void Main(string[] args)
	{
		httpPort = Setting(args, 0, "GAMESERVER_HTTP_PORT", 9701);
		tcpPort = Setting(args, 1, "GAMESERVER_TCP_PORT", 9702);
		var http = new HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
		http.Start();
		var gateway = new TcpListener(IPAddress.Loopback, tcpPort);
		gateway.Start();
		tcpPort = ((IPEndPoint)gateway.LocalEndpoint).Port;
		Console.WriteLine("GameServer http 127.0.0.1:" + httpPort + " tcp 127.0.0.1:" + tcpPort);
		// Own threads, not the thread pool: the gateway's blocking reads must not starve HttpListener's callbacks.
		Background(() => { while (true) { var c = gateway.AcceptTcpClient(); Background(() => Gateway(c)); } });
		while (true)
		{
			var ctx = http.GetContext();
			string reply;
			try { reply = ReplyLead + Handle(ctx.Request); ctx.Response.StatusCode = 200; }
			catch (Exception ex) { reply = ex.Message; ctx.Response.StatusCode = 400; }
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
	}

	// The posted form field "data" is a MessageJson: { username, pack: [ { M, A, P } ] } where P is a JSON string.
	static string Handle(HttpListenerRequest req)
	{
		string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
		string data = System.Web.HttpUtility.ParseQueryString(body)["data"];
		var reply = new Dictionary<string, object>();
		using var doc = JsonDocument.Parse(data);
		foreach (JsonElement pack in doc.RootElement.GetProperty("pack").EnumerateArray())
		{
			using var p = JsonDocument.Parse(pack.GetProperty("P").GetString());
			JsonElement P = p.RootElement;
			string action = pack.GetProperty("A").GetString();
			Console.WriteLine(pack.GetProperty("M").GetString() + "." + action + " " + P.GetRawText());
			if (action == "login")
			{
				Player pl = Find(Text(P, "did"));
				pl.name = Text(P, "name") ?? "";
				pl.icon = Text(P, "icon") ?? "";
				pl.lv = P.GetProperty("lv").GetInt32();
				reply["UserInfo"] = new { pl.name, pl.icon, pl.lv, pl.did, rank = Ranked().IndexOf(pl) + 1 };
			}
			else if (action == "uploadScore")
			{
				Player pl = Find(Text(P, "did"));
				pl.score = P.GetProperty("score").GetInt32();
				reply["UserInfo"] = new { pl.name, pl.icon, pl.lv, pl.did, rank = Ranked().IndexOf(pl) + 1 };
			}
			else if (action == "rank")
			{
				// rankPackp reads every field as a string.
				reply["Ranks"] = Ranked().Select((pl, i) => new Dictionary<string, string> {
					{ "name", pl.name }, { "did", pl.did }, { "rank", (i + 1).ToString() }, { "icon", pl.icon },
					{ "score", pl.score.ToString() }, { "goldNum", "0" }, { "jewelNum", "0" }, { "lv", pl.lv.ToString() } }).ToList();
			}
			else throw new InvalidDataException("unknown action " + action);
		}
		return JsonSerializer.Serialize(reply);
	}

	static void Background(ThreadStart work)
	{
		new Thread(work) { IsBackground = true }.Start();
	}

	static string Text(JsonElement e, string name)
	{
		return e.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
	}

	static Player Find(string did)
	{
		Player pl = players.Find(x => x.did == did);
		if (pl == null) players.Add(pl = new Player { did = did });
		return pl;
	}

	static List<Player> Ranked()
	{
		return players.OrderByDescending(x => x.score).ToList();
	}

	// Request (GateWayModelSend): ushort length (header included), ushort type, body, all numbers in the
	// client's host byte order (little-endian). Reply (NetIO.decode, GateWayHandler): the same header in
	// big-endian, then ip, port, status byte, num, new version, url, each string after a big-endian ushort length.
	static void Gateway(TcpClient client)
	{
		Interlocked.Increment(ref connected);
		using (client)
		using (var s = client.GetStream())
		{
			var r = new BinaryReader(s);
			try
			{
				while (true)
				{
					ushort len = r.ReadUInt16(), type = r.ReadUInt16();
					var body = new BinaryReader(new MemoryStream(r.ReadBytes(len - 4)));
					if (type != 60000) continue;
					ushort platform = body.ReadUInt16();
					string version = Encoding.UTF8.GetString(body.ReadBytes(body.ReadUInt16()));
					int appid = body.ReadInt32(), id = body.ReadInt32();
					string clientid = Encoding.UTF8.GetString(body.ReadBytes(body.ReadUInt16()));
					Console.WriteLine("gateway platform=" + platform + " version=" + version + " appid=" + appid + " id=" + id + " clientid=" + clientid);
					var reply = new MemoryStream();
					Str(reply, "127.0.0.1");
					BE(reply, (ushort)tcpPort);
					reply.WriteByte(1); // status: open
					BE(reply, (ushort)connected);
					Str(reply, version);
					Str(reply, "http://127.0.0.1:" + httpPort + "/");
					var packet = new MemoryStream();
					BE(packet, (ushort)(reply.Length + 4));
					BE(packet, type);
					reply.WriteTo(packet);
					packet.WriteTo(s);
				}
			}
			catch (EndOfStreamException) { }
			catch (IOException) { }
		}
		Interlocked.Decrement(ref connected);
	}

	static void BE(Stream s, ushort v)
	{
		s.WriteByte((byte)(v >> 8));
		s.WriteByte((byte)v);
	}

	static void Str(Stream s, string v)
	{
		byte[] b = Encoding.UTF8.GetBytes(v);
		BE(s, (ushort)b.Length);
		s.Write(b, 0, b.Length);
	}
}
