/*
 * Creates map blips through the native Rage layer and reads or changes their properties by handle.
 * Creation runs only on the main thread; a call from any other thread is reported through
 * API.NotThreadSafeFunc and returns a default value. The sprite and position overloads all funnel
 * into the uint-sprite version, which turns the native result into a managed Blip through
 * RAGE.Entities.Blips. Most getters and setters pass the handle's numeric value to blip-specific
 * natives, while transparency, position and sprite go through generic entity functions.
 */
using ZenveRexAPI;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZenveRexMethods
{
	public class Blip : Clean, IBlip
	{
		public ZenveRexAPI.Blip CreateBlip(uint sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false,
			short rotation = 0, uint dimension = uint.MaxValue)
		{
			// The calling thread's managed ID is compared with the recorded main-thread ID, and on
			// a mismatch nothing native is called.
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(CreateBlip));
				return default;
			}

			// Every optional argument is passed through unchanged, and the native call returns an
			// identifier for the new blip.
			var value = Bootstrapper.Rage.CreateBlip(sprite, position.X, position.Y, position.Z, scale, color, name, alpha, drawDistance, shortRange, rotation, dimension);
			// The identifier is resolved to its managed wrapper in the blip entity pool.
			return RAGE.Entities.Blips.GetAt(value);
		}

		/// <summary>
		/// The int is cast to uint without a range check, so a negative sprite wraps; for example,
		/// -1 becomes uint.MaxValue.
		/// </summary>
		public ZenveRexAPI.Blip CreateBlip(int sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false,
			short rotation = 0, uint dimension = uint.MaxValue) => CreateBlip((uint)sprite, position, scale, color, name, alpha, drawDistance, shortRange, rotation, dimension);

		/// <summary>
		/// Uses sprite 0, scale 1, color 0, an empty name and alpha 255, and passes range as the
		/// draw distance.
		/// </summary>
		public ZenveRexAPI.Blip CreateBlip(Vector3 pos, float range, uint dimension = uint.MaxValue) => CreateBlip(0, pos, 1, 0, "", 255, range, false, 0, dimension);

		/// <summary>
		/// Same defaults as the range overload, but with a draw distance of 0.
		/// </summary>
		public ZenveRexAPI.Blip CreateBlip(Vector3 pos, uint dimension = uint.MaxValue) => CreateBlip(0, pos, 1, 0, "", 255, 0, false, 0, dimension);

		public ZenveRexAPI.Blip CreateBlip(NetHandle entity)
		{
			API.NotImplementedFunc(nameof(CreateBlip));
			return default;
		}

		public void SetBlipColor(NetHandle blip, int color)
		{
			Bootstrapper.Rage.SetBlipColor(blip.Value, color);
		}

		public int GetBlipColor(NetHandle blip)
		{
			return Bootstrapper.Rage.GetBlipColor(blip.Value);
		}

		public void SetBlipName(NetHandle blip, string name)
		{
			Bootstrapper.Rage.SetBlipName(blip.Value, name);
		}

		public string GetBlipName(NetHandle blip)
		{
			// The native getter returns a pointer to UTF-8 text, which is read into a managed
			// string.
			return Marshal.PtrToStringUTF8(Bootstrapper.Rage.GetBlipName(blip.Value));
		}

		public void SetBlipTransparency(NetHandle blip, int alpha)
		{
			// Transparency has no blip-specific native here; it is stored through the shared
			// entity API and read back the same way in GetBlipTransparency.
			NAPI.Entity.SetEntityTransparency(blip, alpha);
		}

		public int GetBlipTransparency(NetHandle blip)
		{
			return NAPI.Entity.GetEntityTransparency(blip);
		}

		public void SetBlipShortRange(NetHandle blip, bool range)
		{
			Bootstrapper.Rage.SetBlipShortRange(blip.Value, range);
		}

		public bool GetBlipShortRange(NetHandle blip)
		{
			return Bootstrapper.Rage.GetBlipShortRange(blip.Value);
		}

		public void SetBlipPosition(NetHandle blip, Vector3 newPos)
		{
			// The generic position native needs the handle's entity type, passed as a byte, as
			// well as its value.
			Bootstrapper.Rage.SetEntityPosition(blip.Value, (byte)blip.Type, newPos.X, newPos.Y, newPos.Z);
		}

		public Vector3 GetBlipPosition(NetHandle blip)
		{
			return Bootstrapper.Rage.GetEntityPosition(blip.Value, (byte)blip.Type);
		}

		public void SetBlipSprite(NetHandle blip, int sprite)
		{
			// The sprite is stored as the entity model, which is why GetBlipSprite reads it back
			// through GetEntityModel.
			NAPI.Entity.SetEntityModel(blip, sprite);
		}

		public void SetBlipSprite(NetHandle blip, uint sprite)
		{
			NAPI.Entity.SetEntityModel(blip, sprite);
		}

		public uint GetBlipSprite(NetHandle blip)
		{
			return NAPI.Entity.GetEntityModel(blip);
		}

		public void SetBlipScale(NetHandle blip, float scale)
		{
			Bootstrapper.Rage.SetBlipScale(blip.Value, scale);
		}

		public float GetBlipScale(NetHandle blip)
		{
			return Bootstrapper.Rage.GetBlipScale(blip.Value);
		}

		public void SetBlipRouteVisible(NetHandle blip, bool visible)
		{
			API.NotImplementedFunc(nameof(SetBlipRouteVisible));
		}

		public bool GetBlipRouteVisible(NetHandle blip)
		{
			API.NotImplementedFunc(nameof(GetBlipRouteVisible));
			return default;
		}

		public void SetBlipRouteColor(NetHandle blip, int color)
		{
			API.NotImplementedFunc(nameof(SetBlipRouteColor));
		}

		public int GetBlipRouteColor(NetHandle blip)
		{
			API.NotImplementedFunc(nameof(GetBlipRouteColor));
			return default;
		}
	}
}
