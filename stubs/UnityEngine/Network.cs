// Part of a stand-in for the Unity engine: legacy networking and the master server, in-process.
// There is no peer: what the opponent's machine does arrives through the Host.Remote calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RPCMode
	{
		Others
	}

	public enum NetworkConnectionError
	{
		NoError
	}

	public enum MasterServerEvent
	{
		RegistrationSucceeded
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute
	{
	}

	public struct NetworkViewID
	{
		internal int id;

		public override bool Equals(object other) { return other is NetworkViewID v && v.id == id; }
		public override int GetHashCode() { return id; }
	}

	public struct NetworkPlayer
	{
	}

	public sealed class HostData
	{
		public string gameType;
		public string gameName;
	}

	public sealed class NetworkView : Behaviour
	{
		public NetworkViewID viewID;
		public bool isMine = true;

		// In-process there is no peer to run the call: it goes to the player log.
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Debug.Log("RPC " + name + " to " + mode + " from " + gameObject.name);
		}
	}

	public static class Network
	{
		internal static readonly Dictionary<NetworkViewID, NetworkView> views = new Dictionary<NetworkViewID, NetworkView>();
		internal static readonly List<NetworkPlayer> players = new List<NetworkPlayer>();
		static int lastViewId;
		static bool server, client;

		public static int minimumAllocatableViewIDs { get; set; }
		public static bool isServer { get { return server; } }
		public static bool isClient { get { return client; } }
		public static NetworkPlayer[] connections { get { return players.ToArray(); } }

		internal static void Reset()
		{
			views.Clear();
			players.Clear();
			server = client = false;
		}

		public static bool HavePublicAddress()
		{
			return false;
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			server = true;
			client = false;
			players.Clear();
			Host.Send("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}

		// The stand-in's connection always succeeds.
		public static NetworkConnectionError Connect(HostData host)
		{
			client = true;
			server = false;
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			Disconnect(200);
		}

		public static void Disconnect(int timeout)
		{
			server = client = false;
			players.Clear();
		}

		// Instantiates locally; the copy gets a new view that this side owns.
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate(prefab, position, rotation);
			Register(copy is Component c ? c.gameObject : (GameObject)copy, true);
			return copy;
		}

		internal static void Register(GameObject go, bool mine)
		{
			NetworkView view = go.networkView ?? go.AddComponent<NetworkView>();
			view.viewID = new NetworkViewID { id = ++lastViewId };
			view.isMine = mine;
			views[view.viewID] = view;
		}

		public static void Destroy(NetworkViewID viewID)
		{
			if (views.TryGetValue(viewID, out NetworkView view))
				Object.Destroy(view.gameObject);
		}
	}

	public static class MasterServer
	{
		internal static readonly List<HostData> listed = new List<HostData>();
		static HostData own;
		static HostData[] polled = new HostData[0];

		internal static void Reset()
		{
			listed.Clear();
			own = null;
			polled = new HostData[0];
		}

		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			UnregisterHost();
			own = new HostData { gameType = gameTypeName, gameName = gameName };
			listed.Add(own);
			Host.Send("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded);
		}

		public static void UnregisterHost()
		{
			listed.Remove(own);
			own = null;
		}

		public static void RequestHostList(string gameTypeName)
		{
			polled = listed.Where(h => h.gameType == gameTypeName).ToArray();
		}

		public static HostData[] PollHostList()
		{
			return polled;
		}

		public static void ClearHostList()
		{
			polled = new HostData[0];
		}
	}

	public static partial class Host
	{
		// The opponent hosts a game under the unique name on the master server.
		public static void RemoteHost(string gameTypeName, string gameName)
		{
			MasterServer.listed.Add(new HostData { gameType = gameTypeName, gameName = gameName });
		}

		// The opponent connects to the game this side hosts.
		public static void RemoteJoin()
		{
			if (Network.isServer)
				Network.players.Add(new NetworkPlayer());
		}

		// An object that the opponent Network.Instantiates arrives: this side does not own it.
		public static GameObject RemoteInstantiate(GameObject prefab, Vector3 position)
		{
			GameObject copy = (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
			Network.Register(copy, false);
			return copy;
		}

		// An RPC that the opponent sends to the named object runs its [RPC] method.
		public static void RemoteRpc(string objectName, string method)
		{
			GameObject target = GameObject.Find(objectName);
			if (target != null)
				foreach (Component c in target.components.ToArray())
					if (c is MonoBehaviour && c.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.IsDefined(typeof(RPC), false) == true)
						Host.Call(c, method);
		}
	}
}
