// Stand-in for the game's server: a plain HTTP server on 127.0.0.1 that answers the RPCs RPCFactory
// builds (login, config, save_game), computed from what it holds: the saves it was sent, each user's
// wallet and the config tables of its data file (data.json). It also serves the files the bundle
// index points at, under /assets/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public class GameServer : IDisposable
	{
		class UserState
		{
			public string SavedGame = string.Empty;
			public double SaveTime;
			public double InstallDate;
			public Dictionary<string, long> Wallet;
		}

		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, UserState> users = new Dictionary<string, UserState>();
		readonly JsonObject data;
		readonly object gate = new object();

		public string Url { get; private set; }
		public string BaseUrl { get; private set; }

		/// <summary>The methods called so far, in order, e.g. "save_game".</summary>
		public List<string> Calls { get; } = new List<string>();

		/// <summary>The tables sent in the last config answer.</summary>
		public List<string> TablesSent { get; } = new List<string>();

		readonly Dictionary<string, string> filenames = new Dictionary<string, string>();

		/// <summary>Sends a table under the given file name instead of its own.</summary>
		public void SetFilename(string table, string filename)
		{
			lock (gate)
				filenames[table] = filename;
		}

		public GameServer(string dataFile = null)
		{
			dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json");
			data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
		}

		/// <summary>Replaces (or adds) a config table of the data file, given as JSON.</summary>
		public void SetTable(string name, string json)
		{
			lock (gate)
				data["tables"][name] = JsonNode.Parse(json);
		}

		/// <summary>The save last stored for a user (compressed base64), or null.</summary>
		public string GetSavedGame(string uid)
		{
			lock (gate)
				return users.ContainsKey(uid) ? users[uid].SavedGame : null;
		}

		public GameServer Start()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port;
			Url = BaseUrl + "/rpc";
			listener.Prefixes.Add(BaseUrl + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
			return this;
		}

		public void Dispose()
		{
			try { listener.Stop(); } catch (ObjectDisposedException) { }
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				try
				{
					Handle(context);
				}
				catch (Exception ex)
				{
					try
					{
						context.Response.StatusCode = 500;
						Write(context, Encoding.UTF8.GetBytes(ex.Message));
					}
					catch (Exception)
					{
						// The listener was stopped while answering: the response went with it.
					}
				}
			}
		}

		static void Write(HttpListenerContext context, byte[] body)
		{
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		void Handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			if (path.StartsWith("/assets/"))
			{
				string name = Uri.UnescapeDataString(path.Substring("/assets/".Length));
				JsonNode asset;
				lock (gate)
					asset = data["assets"] != null ? data["assets"][name] : null;
				if (asset == null)
				{
					context.Response.StatusCode = 404;
					Write(context, new byte[0]);
					return;
				}
				Write(context, Encoding.UTF8.GetBytes(asset.GetValue<string>()));
				return;
			}
			if (path != "/rpc" || context.Request.HttpMethod != "POST")
			{
				context.Response.StatusCode = 404;
				Write(context, new byte[0]);
				return;
			}
			JsonNode request;
			using (var reader = new StreamReader(context.Request.InputStream))
				request = JsonNode.Parse(reader.ReadToEnd());
			string uid = request["uid"].GetValue<string>();
			var results = new JsonArray();
			lock (gate)
			{
				foreach (JsonNode call in request["calls"].AsArray())
				{
					string method = call["method"].GetValue<string>();
					Calls.Add(method);
					var result = new JsonObject { ["id"] = call["id"].GetValue<long>() };
					JsonNode answer = Answer(uid, method, call["params"] as JsonObject ?? new JsonObject());
					result["success"] = answer != null;
					if (answer != null)
						result["result"] = answer;
					else
						result["error"] = "Unknown method " + method;
					results.Add(result);
				}
			}
			context.Response.ContentType = "application/json";
			Write(context, Encoding.UTF8.GetBytes(new JsonObject { ["results"] = results }.ToJsonString()));
		}

		static double Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
		}

		UserState User(string uid)
		{
			UserState user;
			if (!users.TryGetValue(uid, out user))
			{
				user = new UserState { InstallDate = Now(), SaveTime = Now() };
				user.Wallet = data["wallet"].AsObject().ToDictionary(p => p.Key, p => p.Value.GetValue<long>());
				users[uid] = user;
			}
			return user;
		}

		JsonNode Answer(string uid, string method, JsonObject parameters)
		{
			UserState user = User(uid);
			switch (method)
			{
				case "login":
					double now = Now();
					var wallet = new JsonObject();
					foreach (var pair in user.Wallet)
						wallet[pair.Key] = pair.Value;
					return new JsonObject
					{
						["saved_game"] = user.SavedGame,
						["server_time"] = now,
						["slept_time"] = Math.Max(0, now - user.SaveTime),
						["install_date"] = user.InstallDate,
						["wallet"] = wallet,
					};
				case "config":
					return Config(parameters);
				case "save_game":
					user.SavedGame = parameters["saved_game"].GetValue<string>();
					user.SaveTime = Now();
					return new JsonObject { ["saved"] = true };
				default:
					return null;
			}
		}

		/// <summary>
		/// Each table the client names, unless the hash it sent is the table's own hash: then the
		/// client's cached copy is current and the table is left out.
		/// </summary>
		JsonObject Config(JsonObject requested)
		{
			var answer = new JsonObject();
			TablesSent.Clear();
			JsonObject tables = data["tables"].AsObject();
			foreach (var pair in requested)
			{
				JsonNode table = tables[pair.Key];
				if (table == null)
					continue;
				string base64 = Convert.ToBase64String(Encode(pair.Key, table));
				string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(base64))).ToLowerInvariant();
				if (pair.Value != null && pair.Value.GetValue<string>() == hash)
					continue;
				string filename;
				if (!filenames.TryGetValue(pair.Key, out filename))
					filename = pair.Key + "-" + hash + ".bin";
				answer[pair.Key] = new JsonObject { ["filename"] = filename, ["hash"] = hash, ["data"] = base64 };
				TablesSent.Add(pair.Key);
			}
			return answer;
		}

		byte[] Encode(string name, JsonNode table)
		{
			Type type = RecordType(name);
			Type tableType = table is JsonArray ? typeof(List<>).MakeGenericType(type) : typeof(Dictionary<,>).MakeGenericType(typeof(string), type);
			object value = table.Deserialize(tableType);
			if (type == typeof(BundleIndex.BundleIndexConfig))
			{
				foreach (BundleIndex.BundleIndexConfig entry in ((Dictionary<string, BundleIndex.BundleIndexConfig>)value).Values)
				{
					if (entry.Url != null && entry.Url.StartsWith("/"))
						entry.Url = BaseUrl + entry.Url;
				}
			}
			using (var stream = new MemoryStream())
			{
				new PBConfigSerializer().Serialize(stream, value);
				return stream.ToArray();
			}
		}

		static Type RecordType(string name)
		{
			if (name.StartsWith("TextConfig"))
				return typeof(PBConfig.TextConfig);
			return typeof(PBConfig.PBConfig).Assembly.GetType("PBConfig." + name) ?? typeof(PBConfig.PBConfig).Assembly.GetType("BundleIndex." + name);
		}
	}
}
