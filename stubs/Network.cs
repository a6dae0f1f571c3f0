// Stand-in for the game engine's legacy network (Network, NetworkView, NetworkPlayer, NetworkMessageInfo and
// the RPC attribute). There is one machine and it hosts the game: it is the server, it owns every view,
// its pings are 0, and an RPC runs the named [RPC] method in this process.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct NetworkPlayer
	{
		internal int Index;

		public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.Index == b.Index; }
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.Index != b.Index; }
		public override bool Equals(object other) { return other is NetworkPlayer && ((NetworkPlayer)other).Index == Index; }
		public override int GetHashCode() { return Index; }
	}

	public struct NetworkViewID
	{
		public NetworkPlayer owner { get { return Network.player; } }
	}

	/// <summary>
	/// A timestamp of 0 is a call made here; a call that arrives through an RPC is stamped.
	/// </summary>
	public struct NetworkMessageInfo
	{
		public double timestamp { get; internal set; }
		public NetworkPlayer sender { get; internal set; }
	}

	public enum RPCMode
	{
		Server,
	}

	public enum NetworkStateSynchronization
	{
		Off,
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute
	{
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
		public static bool isServer { get { return true; } }

		public static int GetAveragePing(NetworkPlayer player)
		{
			return 0;
		}
	}

	public sealed class NetworkView : Component
	{
		public Component observed { get; set; }
		public NetworkStateSynchronization stateSynchronization { get; set; }
		public NetworkViewID viewID { get { return new NetworkViewID(); } }
		public NetworkPlayer owner { get { return Network.player; } }

		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			Run(name, args);
		}

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Run(name, args);
		}

		private void Run(string name, object[] args)
		{
			NetworkMessageInfo info = new NetworkMessageInfo();
			info.timestamp = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
			info.sender = Network.player;
			foreach(Component component in gameObject.Components.ToArray())
			{
				MethodInfo method = Host.Find(component, name, args.Length + 1);
				if(method != null && method.IsDefined(typeof(RPC)))
				{
					List<object> values = new List<object>(args);
					values.Add(info);
					method.Invoke(component, values.ToArray());
					return;
				}
			}
		}
	}
}
