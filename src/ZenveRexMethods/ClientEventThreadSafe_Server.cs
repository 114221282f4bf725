/*
 * Builds client events from a thread-safe native event object and then fires it for all players, a
 * list of players or one player. Push allocates the event, and PushOne appends one argument at a
 * time, each call returning the slot that the next argument goes into. Each argument's runtime
 * type picks a native pusher, and objects with no dedicated pusher are sent as JSON. Events are
 * named by the XXHash64 of their UTF-8 name.
 */
using ZenveRexAPI;
using NeoSmart.Hashing.XXHash;
using Newtonsoft.Json;
using System;
using System.Text;

namespace ZenveRexMethods
{
	internal unsafe class EventPusherThreadSafe
	{
		/// <summary>
		/// Returns the slot produced by the native push, which Push feeds into the next call.
		/// </summary>
		internal static IntPtr PushOne(IntPtr evSlot, object obj)
		{
			// A null argument still takes a position and is sent as null.
			if (obj == null)
			{
				return Bootstrapper.Rage.PushEventNull_TS(evSlot);
			}

			var type = obj.GetType();
			var typeCode = Type.GetTypeCode(type);

			switch (typeCode)
			{
				case TypeCode.Int32:
					return Bootstrapper.Rage.PushEventInt32_TS(evSlot, (int)obj);

				case TypeCode.UInt32:
					return Bootstrapper.Rage.PushEventUInt32_TS(evSlot, (uint)obj);

				case TypeCode.Int64:
					return Bootstrapper.Rage.PushEventInt64_TS(evSlot, (long)obj);

				case TypeCode.UInt64:
					return Bootstrapper.Rage.PushEventUInt64_TS(evSlot, (ulong)obj);

				// Small integer types and decimal widen to Int32. Convert.ToInt32 rounds a decimal
				// to the nearest even integer, so 2.5m is sent as 2 and 3.5m as 4.
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Decimal:
					return Bootstrapper.Rage.PushEventInt32_TS(evSlot, Convert.ToInt32(obj));

				case TypeCode.Single:
					return Bootstrapper.Rage.PushEventFloat_TS(evSlot, (float)obj);

				case TypeCode.Double:
					// A double is narrowed to float and loses precision beyond float range and
					// accuracy.
					return Bootstrapper.Rage.PushEventFloat_TS(evSlot, Convert.ToSingle((double)obj));
				
				case TypeCode.Boolean:
					return Bootstrapper.Rage.PushEventBoolean_TS(evSlot, (bool)obj);
				
				case TypeCode.String:
					return Bootstrapper.Rage.PushEventString_TS(evSlot, (string)obj);

				// The checks run in order: entities, byte arrays, NetHandle, Vector3, then JSON
				// for anything else.
				case TypeCode.Object:

					if (obj is ZenveRexAPI.Entity)
					{
						var ent = ((ZenveRexAPI.Entity)obj).Handle;
						return Bootstrapper.Rage.PushEventEntity_TS(evSlot, ent.Value, (byte)ent.Type);
					}

					if (obj is byte[])
					{
						byte[] buffer = (byte[])obj;

						// The array is pinned so that the garbage collector cannot move it while
						// the native side reads the pointer and length.
						fixed (byte* ptr = buffer)
						{
							return Bootstrapper.Rage.PushEventBinBuffer_TS(evSlot, ptr, buffer.Length);
						}
					}

					if (type == typeof(NetHandle))
					{
						var ent = (NetHandle)obj;
						return Bootstrapper.Rage.PushEventEntity_TS(evSlot, ent.Value, (byte)ent.Type);
					}

					if (type == typeof(Vector3))
					{
						var vec = (Vector3)obj;
						return Bootstrapper.Rage.PushEventVector_TS(evSlot, vec.X, vec.Y, vec.Z);
					}

					var json = JsonConvert.SerializeObject(obj);
					return Bootstrapper.Rage.PushEventObject_TS(evSlot, json);

				// Char, DateTime, DBNull and Empty reach this case and are sent as null.
				default:
					return Bootstrapper.Rage.PushEventNull_TS(evSlot);
			}
		}

		/// <summary>
		/// Returns the head of the event rather than the last slot, so that the trigger call
		/// receives the whole argument chain.
		/// </summary>
		internal static IntPtr Push(params object[] args)
		{
			var rawEvent = Bootstrapper.Rage.AllocEvent_TS();

			var localSlot = rawEvent;

			// When args is null, the event is returned with no arguments pushed.
			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					localSlot = PushOne(localSlot, args[i]);
				}
			}

			return rawEvent;
		}
	}

	public class ClientEventThreadSafe : Clean, IClientEventThreadSafe
	{
		public void TriggerClientEventForAll(string eventName, params object[] args)
		{
			var rawEvent = EventPusherThreadSafe.Push(args);

			byte[] bytes = Encoding.UTF8.GetBytes(eventName);

			var hash = XXHash64.Hash(bytes);
			// The argument count and name hash go along with the event, so that the count matches
			// the slots pushed.
			Bootstrapper.Rage.TriggerClientEventForAll_TS(rawEvent, args.Length, hash);
		}

		public void TriggerClientEventToPlayers(NetHandle[] players, string eventName, params object[] args)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(eventName);

			// Only the numeric handle values are sent, one ushort per player, in the same order as
			// the input array.
			var ids = new ushort[players.Length];

			for (int i = 0; i < players.Length; i++)
			{
				ids[i] = players[i].Value;
			}

			var rawEvent = EventPusherThreadSafe.Push(args);

			var hash = XXHash64.Hash(bytes);
				
			Bootstrapper.Rage.TriggerClientEventForPlayers_TS(rawEvent, args.Length, ids, players.Length, hash);
		}

		public void TriggerClientEvent(NetHandle player, string eventName, params object[] args)
		{
			var rawEvent = EventPusherThreadSafe.Push(args);

			var bytes = Encoding.UTF8.GetBytes(eventName);
			var hash = XXHash64.Hash(bytes);
			Bootstrapper.Rage.TriggerClientEvent_TS(rawEvent, args.Length, player.Value, hash);
		}
	}
}
