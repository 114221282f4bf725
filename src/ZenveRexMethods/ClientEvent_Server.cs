/*
 * Sends client events and registers remote event handlers. EventPusher writes arguments to the
 * native side one at a time, with no slot object. Each ClientEvent trigger pushes its arguments
 * and then calls a native trigger that receives only the target and the event-name hash, so the
 * pushed values go out with that next trigger. Names are hashed with XXHash64 over their UTF-8
 * bytes, both for sending and for Register and Unregister.
 */
using ZenveRexAPI;
using NeoSmart.Hashing.XXHash;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Text;

namespace ZenveRexMethods
{
	internal unsafe class EventPusher
	{
		/// <summary>
		/// The typed overloads call the matching native pusher directly, with no boxing and no type
		/// switch.
		/// </summary>
		internal static void PushOneExplicit(int obj)
		{
			Bootstrapper.Rage.PushEventInt32(obj);
		}

		internal static void PushOneExplicit(uint obj)
		{
			Bootstrapper.Rage.PushEventUInt32(obj);
		}

		internal static void PushOneExplicit(long obj)
		{
			Bootstrapper.Rage.PushEventInt64(obj);
		}

		internal static void PushOneExplicit(ulong obj)
		{
			Bootstrapper.Rage.PushEventUInt64(obj);
		}

		internal static void PushOneExplicit(float obj)
		{
			Bootstrapper.Rage.PushEventFloat(obj);
		}

		internal static void PushOneExplicit(bool obj)
		{
			Bootstrapper.Rage.PushEventBoolean(obj);
		}

		internal static void PushOneExplicit(string obj)
		{
			Bootstrapper.Rage.PushEventString(obj);
		}

		internal static void PushOneExplicit(byte[] obj)
		{
			// The array stays pinned only while the native call reads it.
			fixed (byte* ptr = obj)
			{
				Bootstrapper.Rage.PushEventBinBuffer(ptr, obj.Length);
			}
		}

		internal static void PushOneExplicit(ZenveRexAPI.Entity obj)
		{
			var ent = obj.Handle;
			Bootstrapper.Rage.PushEventEntity(ent.Value, (byte)ent.Type);
		}

		internal static void PushOneExplicit(NetHandle nh)
		{
			Bootstrapper.Rage.PushEventEntity(nh.Value, (byte)nh.Type);
		}

		internal static void PushOneExplicit(Vector3 obj)
		{
			Bootstrapper.Rage.PushEventVector(obj.X, obj.Y, obj.Z);
		}

		/// <summary>
		/// Converts one boxed value the same way as the thread-safe pusher, except that a char is
		/// sent as a one-character string.
		/// </summary>
		internal static void PushOne(object obj)
		{
			if (obj == null)
			{
				Bootstrapper.Rage.PushEventNull();
				return;
			}

			var type = obj.GetType();
			var typeCode = Type.GetTypeCode(type);

			switch (typeCode)
			{
				case TypeCode.Int32:
					Bootstrapper.Rage.PushEventInt32((int)obj);
					break;

				case TypeCode.UInt32:
					Bootstrapper.Rage.PushEventUInt32((uint)obj);
					break;

				case TypeCode.Int64:
					Bootstrapper.Rage.PushEventInt64((long)obj);
					break;

				case TypeCode.UInt64:
					Bootstrapper.Rage.PushEventUInt64((ulong)obj);
					break;

				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Decimal:
					// For example, (byte)200 and (short)-5 go out as Int32, and a decimal is
					// rounded to the nearest even integer.
					Bootstrapper.Rage.PushEventInt32(Convert.ToInt32(obj));
					break;

				case TypeCode.Single:
					Bootstrapper.Rage.PushEventFloat((float)obj);
					break;

				case TypeCode.Double:
					Bootstrapper.Rage.PushEventFloat(Convert.ToSingle((double)obj));
					break;

				case TypeCode.Boolean:
					Bootstrapper.Rage.PushEventBoolean((bool)obj);
					break;

				case TypeCode.Char:
					Bootstrapper.Rage.PushEventString(((char)obj).ToString());
					break;

				case TypeCode.String:
					Bootstrapper.Rage.PushEventString((string)obj);
					break;

				// The checks run in this order: entity, byte array, NetHandle, Vector3, and JSON
				// for anything else.
				case TypeCode.Object:

					if (obj is ZenveRexAPI.Entity)
					{
						var ent = ((ZenveRexAPI.Entity)obj).Handle;
						Bootstrapper.Rage.PushEventEntity(ent.Value, (byte)ent.Type);
					}
					else if (obj is byte[])
					{
						byte[] buffer = (byte[])obj;

						fixed (byte* ptr = buffer)
						{
							Bootstrapper.Rage.PushEventBinBuffer(ptr, buffer.Length);
						}
					}
					else if (type == typeof(NetHandle))
					{
						var ent = (NetHandle)obj;
						Bootstrapper.Rage.PushEventEntity(ent.Value, (byte)ent.Type);
					}
					else if (type == typeof(Vector3))
					{
						var vec = (Vector3)obj;
						Bootstrapper.Rage.PushEventVector(vec.X, vec.Y, vec.Z);
					}
					else
					{
						var json = JsonConvert.SerializeObject(obj);
						Bootstrapper.Rage.PushEventObject(json);
					}

					break;

				default:
					Bootstrapper.Rage.PushEventNull();
					break;
			}
		}

		internal static void Push(params object[] args)
		{
			// A null args array pushes nothing, so the event fires with no arguments.
			if (args == null) return;

			for (int i = 0; i < args.Length; i++)
			{
				PushOne(args[i]);
			}
		}
	}

	public class ClientEvent : Clean, IClientEvent
	{
		public void TriggerClientEventForAll(string eventName, params object[] args)
		{
			EventPusher.Push(args);

			byte[] bytes = Encoding.UTF8.GetBytes(eventName);

			var hash = XXHash64.Hash(bytes);
			Bootstrapper.Rage.TriggerClientEventForAll(hash);
		}

		public void TriggerClientEventToPlayers(ZenveRexAPI.Player[] players, string eventName, params object[] args)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(eventName);

			// The handle values are collected before any argument is pushed, so a null player
			// throws before anything reaches the native side.
			var ids = new ushort[players.Length];

			for (int i = 0; i < players.Length; i++)
			{
				ids[i] = players[i].Handle.Value;
			}

			EventPusher.Push(args);

			var hash = XXHash64.Hash(bytes);
			Bootstrapper.Rage.TriggerClientEventForPlayers(ids, players.Length, hash);
		}

		public void TriggerClientEvent(ZenveRexAPI.Player player, string eventName, params object[] args)
		{
			EventPusher.Push(args);

			var bytes = Encoding.UTF8.GetBytes(eventName);
			var hash = XXHash64.Hash(bytes);
			Bootstrapper.Rage.TriggerClientEvent(player.Handle.Value, hash);
		}

		public void TriggerClientEventInRange(Vector3 pos, float range, string eventName, params object[] args)
		{
			EventPusher.Push(args);

			var bytes = Encoding.UTF8.GetBytes(eventName);
			var hash = XXHash64.Hash(bytes);
			// The range trigger always uses API.GlobalDimension; use TriggerClientEventInDimension
			// to target one dimension.
			Bootstrapper.Rage.TriggerClientEventInRange(pos.X, pos.Y, pos.Z, range, API.GlobalDimension, hash);
		}

		public void TriggerClientEventInDimension(uint dimension, string eventName, params object[] args)
		{
			EventPusher.Push(args);

			var bytes = Encoding.UTF8.GetBytes(eventName);
			var hash = XXHash64.Hash(bytes);
			Bootstrapper.Rage.TriggerClientEventInDimension(dimension, hash);
		}

		/// <summary>
		/// Both the hash and the original name are passed with the method and its instance, so a
		/// handler is keyed by the hash of the exact name.
		/// </summary>
		public void Register(MethodInfo method, string eventName, object classInstance) => VelsaRia.GameServer.RemoteEventHandler.RegisterRuntime(XXHash64.Hash(Encoding.UTF8.GetBytes(eventName)), eventName, method, classInstance);

		/// <summary>
		/// Only the hash is needed, so the name must match the registered one byte for byte after
		/// UTF-8 encoding.
		/// </summary>
		public void Unregister(string eventName) => VelsaRia.GameServer.RemoteEventHandler.UnregisterRuntime(XXHash64.Hash(Encoding.UTF8.GetBytes(eventName)));
	}
}
