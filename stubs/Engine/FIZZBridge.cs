// Stands in for the chat library's native socket plug-in (PELRERO.Bridge.FIZZBridge): the socket to
// the chat service is carried over HTTP to the chat service's stand-in (stubs/ChatServer).
// "socket/connect" opens it, "socket/emit" sends an event and returns its acknowledgement, and each
// frame "socket/poll" fetches the events pushed since, which reach the registered callback on the
// main thread, as the plug-in delivers them.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;

namespace PELRERO.Bridge
{
	public static class FIZZBridge
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static Action<string, string, bool> socketEventCallback;
		static string socketToken, socketUrl;
		static FIZZBridgePump pump;

		public static void RegisterSocketEventCallback(Action<string, string, bool> callback)
		{
			socketEventCallback = callback;
		}

		/// <summary>Opens the socket; "connect" (or "error" with the reason) follows on the next frame.</summary>
		public static void InitializeSocket(string token, string serverUrl, string apiVersion)
		{
			socketToken = token;
			socketUrl = WWW.MapUrl(serverUrl).TrimEnd('/') + "/socket/";
			JsonObject answer = post("connect", new JsonObject());
			if (pump == null || !pump)
			{
				GameObject go = new GameObject("FIZZBridge");
				UnityEngine.Object.DontDestroyOnLoad(go);
				pump = go.AddComponent<FIZZBridgePump>();
			}
			if (answer != null && (int)answer["errorCode"] == 0)
				pump.Queue("connect", string.Empty, true);
			else
			{
				pump.Queue("error", answer == null ? "cannot connect" : answer.ToJsonString(), false);
				socketToken = null;
			}
		}

		/// <summary>Sends an event; the acknowledgement's JSON comes back to ackCallback (null response: true
		/// when the service did not answer).</summary>
		public static void EmitBinaryDataWithAck(string eventName, string eventData, Action<string, bool> ackCallback)
		{
			JsonObject answer = socketToken == null ? null : post("emit", new JsonObject { ["event"] = eventName, ["data"] = eventData });
			if (ackCallback != null)
				ackCallback(answer == null ? null : answer.ToJsonString(), answer == null);
		}

		public static void FetchAppMetaWithAck(string token, Action<string, bool> ackCallback)
		{
			EmitBinaryDataWithAck("appMeta", "{}", ackCallback);
		}

		public static void DisconnectSocket()
		{
			if (socketToken == null) return;
			post("disconnect", new JsonObject());
			socketToken = null;
			if (pump) pump.Queue("disconnect", string.Empty, true);
		}

		/// <summary>The events pushed to this user since the last poll, delivered in order.</summary>
		internal static void Poll()
		{
			if (socketToken == null) return;
			JsonObject answer = post("poll", new JsonObject());
			if (answer == null || answer["events"] == null)
			{
				socketToken = null;
				pump.Queue("disconnect", string.Empty, true);
				return;
			}
			foreach (JsonNode e in (JsonArray)answer["events"])
				pump.Queue((string)e["event"], (string)e["data"], false);
		}

		internal static void Deliver(string eventName, string eventData, bool isNullResponse)
		{
			if (socketEventCallback != null)
				socketEventCallback(eventName, eventData, isNullResponse);
		}

		static JsonObject post(string path, JsonObject body)
		{
			body["token"] = socketToken;
			try
			{
				var content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json");
				HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Post, socketUrl + path) { Content = content });
				string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				return response.IsSuccessStatusCode ? (JsonObject)JsonNode.Parse(text) : null;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>Runs the socket's deliveries on the main thread, once a frame.</summary>
	public class FIZZBridgePump : MonoBehaviour
	{
		readonly Queue<Tuple<string, string, bool>> pending = new Queue<Tuple<string, string, bool>>();

		internal void Queue(string eventName, string eventData, bool isNullResponse)
		{
			pending.Enqueue(Tuple.Create(eventName, eventData, isNullResponse));
		}

		void Update()
		{
			FIZZBridge.Poll();
			while (pending.Count > 0)
			{
				var e = pending.Dequeue();
				FIZZBridge.Deliver(e.Item1, e.Item2, e.Item3);
			}
		}
	}
}
