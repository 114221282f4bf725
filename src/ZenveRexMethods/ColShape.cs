/*
 * Creates collision shapes of several geometries through native calls, tests points against them
 * and deletes them. Each create method refuses to run off the main thread, reporting through
 * API.NotThreadSafeFunc and returning a default value, and otherwise resolves the native result
 * through RAGE.Entities.Colshapes. The point test and deletion take no thread check and work only
 * from the shape's handle.
 */
using ZenveRexAPI;
using System.Threading;

namespace ZenveRexMethods
{
	public class ColShape : Clean, IColShape
	{
		/// <summary>
		/// The native side decides containment from the shape's handle value and the point's three
		/// coordinates; a null shape throws when its Handle is read.
		/// </summary>
		public bool IsPointWithinColshape(ZenveRexAPI.ColShape shape, Vector3 point)
		{
			return Bootstrapper.Rage.IsPointWithinColshape(shape.Handle.Value, point.X, point.Y, point.Z);
		}

		public ZenveRexAPI.ColShape CreatCircleColShape(float x, float y, float range, uint dimension = uint.MaxValue)
		{
			// The same main-thread guard appears in every create method below.
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(CreatCircleColShape));
				return default;
			}

			// The circle takes only x and y, with no height coordinate.
			var value = Bootstrapper.Rage.CreateCircleColShape(x, y, range, dimension);
			return RAGE.Entities.Colshapes.GetAt(value);
		}

		public ZenveRexAPI.ColShape CreateSphereColShape(Vector3 position, float range, uint dimension = uint.MaxValue)
		{
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(CreateSphereColShape));
				return default;
			}

			// The sphere is centered on position and uses range as its extent.
			var value = Bootstrapper.Rage.CreateSphereColShape(position.X, position.Y, position.Z, range, dimension);
			return RAGE.Entities.Colshapes.GetAt(value);
		}

		public ZenveRexAPI.ColShape CreateCylinderColShape(Vector3 position, float range, float height, uint dimension = uint.MaxValue)
		{
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(CreateCylinderColShape));
				return default;
			}

			// The cylinder adds a height to the sphere's position and range.
			var value = Bootstrapper.Rage.CreateCylinderColShape(position.X, position.Y, position.Z, range, height, dimension);
			return RAGE.Entities.Colshapes.GetAt(value);
		}

		public ZenveRexAPI.ColShape Create2DColShape(float x, float y, float width, float height, uint dimension = uint.MaxValue)
		{
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(Create2DColShape));
				return default;
			}

			// The 2D shape takes x, y, width and height, with no z.
			var value = Bootstrapper.Rage.Create2DColShape(x, y, width, height, dimension);
			return RAGE.Entities.Colshapes.GetAt(value);
		}

		public ZenveRexAPI.ColShape Create3DColShape(Vector3 start, Vector3 end, uint dimension = uint.MaxValue)
		{
			if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
			{
				API.NotThreadSafeFunc(nameof(Create3DColShape));
				return default;
			}

			// The 3D shape is given by the start and end points as six separate coordinates.
			var value = Bootstrapper.Rage.Create3DColShape(start.X, start.Y, start.Z, end.X, end.Y, end.Z, dimension);
			return RAGE.Entities.Colshapes.GetAt(value);
		}

		public void DeleteColShape(ZenveRexAPI.ColShape shape)
		{
			// There is no shape-specific delete; the generic entity delete is called with the
			// shape's handle.
			NAPI.Entity.DeleteEntity(shape.Handle);
		}
	}
}
