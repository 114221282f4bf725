/*
 * Creates checkpoints through native calls and gets or sets their scale, direction and color by
 * handle. Creation is allowed only on the main thread; the int and CheckpointType overloads cast
 * to uint and delegate to the main overload, which wraps the native identifier through
 * RAGE.Entities.Checkpoints. Color travels as one packed int, both when created and when set.
 */
using ZenveRexAPI;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZenveRexMethods
{
	public class Checkpoint : Clean, ICheckpoint
	{
		public ZenveRexAPI.Checkpoint CreateCheckpoint(uint model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue)
		{
			// A call from any other thread is reported and gets a default value, and no native
			// call is made.
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(CreateCheckpoint));
				return default;
			}

			// The color is packed with ToInt32 and the direction is passed as three separate
			// components.
			var value = Bootstrapper.Rage.CreateCheckpoint(model, pos.X, pos.Y, pos.Z, dir.X, dir.Y, dir.Z, scale, color.ToInt32(), dimension);
			return RAGE.Entities.Checkpoints.GetAt(value);
		}

		public ZenveRexAPI.Checkpoint CreateCheckpoint(int model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue) => CreateCheckpoint((uint)model, pos, dir, scale, color, dimension);

		/// <summary>
		/// The enum value is passed on as a raw model number.
		/// </summary>
		public ZenveRexAPI.Checkpoint CreateCheckpoint(CheckpointType model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue) => CreateCheckpoint((uint)model, pos, dir, scale, color, dimension);

		public float GetCheckpointScale(NetHandle marker)
		{
			return Bootstrapper.Rage.GetCheckpointScale(marker.Value);
		}

		public void SetCheckpointScale(NetHandle marker, float scale)
		{
			Bootstrapper.Rage.SetCheckpointScale(marker.Value, scale);
		}

		public void SetCheckpointDirection(NetHandle marker, Vector3 dir)
		{
			Bootstrapper.Rage.SetCheckpointDirection(marker.Value, dir.X, dir.Y, dir.Z);
		}

		public Vector3 GetCheckpointDirection(NetHandle marker)
		{
			// The native returns a pointer to three floats, which PtrToStructure copies into a
			// managed Vector3; this depends on Vector3 matching that layout.
			return Marshal.PtrToStructure<Vector3>(Bootstrapper.Rage.GetCheckpointDirection(marker.Value));
		}

		public void SetCheckpointColor(NetHandle marker, int alpha, int red, int green, int blue)
		{
			// Alpha goes in the top byte, then blue, then green, with red lowest. For example,
			// alpha 255, red 255, green 0 and blue 0 give 0xFF0000FF, which is -16776961 as an
			// int. Channels outside 0–255 are not masked and spill into the next byte.
			Bootstrapper.Rage.SetCheckpointColor(marker.Value, (alpha << 24) + (blue << 16) + (green << 8) + red);
		}

		public Color GetCheckpointColor(NetHandle marker)
		{
			// The packed int from the native getter is wrapped in a Color.
			return new Color(Bootstrapper.Rage.GetCheckpointColor(marker.Value));
		}
	}
}
