/*
 * Creates markers and reads or changes their type, scale, bobbing, direction and color by handle.
 * Every CreateMarker overload converts its type to uint and its color to a Color, then calls the
 * uint overload. That overload runs only on the main thread, calls the native creator, and looks
 * the marker up by the returned handle. A marker's type is stored as its entity model, so type
 * reads and changes go through the NAPI.Entity model calls.
 */
using ZenveRexAPI;
using Bootstrapper;
using static Bootstrapper.EventInternalClass;
using ZenveRexMethods;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZenveRexMethods
{
    public class Marker : Clean, IMarker
    {
        public ZenveRexAPI.Marker CreateMarker(uint markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color,
                                                 bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            // Off the main thread, the call is reported through API.NotThreadSafeFunc and null is
            // returned, with no marker created.
            if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc("CreateMarker");

                return null;
            }

            // The native call takes rotation before direction, the reverse of this method's
            // parameter order; it takes no bobUpAndDown, so that is set after creation.
            var handle = Rage.CreateMarker(markerType, pos.X, pos.Y, pos.Z, rot.X, rot.Y, rot.Z, dir.X, dir.Y, dir.Z, scale, color.ToInt32(), dimension);

            // Bobbing is set only when requested, so the native default applies otherwise.
            if (bobUpAndDown) Rage.SetMarkerBobUpAndDown(handle, true);

            return RAGE.Entities.Markers.GetAt(handle);
        }

        public ZenveRexAPI.Marker CreateMarker(int markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color,
                                                 bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            return CreateMarker((uint) markerType, pos, dir, rot, scale, color, bobUpAndDown, dimension);
        }

        public ZenveRexAPI.Marker CreateMarker(MarkerType markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color,
                                                 bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            return CreateMarker((uint) markerType, pos, dir, rot, scale, color, bobUpAndDown, dimension);
        }

        public ZenveRexAPI.Marker CreateMarker(int markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, int red, int green, int blue,
                                                 bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            // The three channel values become a Color before the call reaches the shared uint
            // overload.
            return CreateMarker((uint) markerType, pos, dir, rot, scale, new Color(red, green, blue), bobUpAndDown, dimension);
        }

        public void SetMarkerType(NetHandle marker, int type)
        {
            // The marker type is its entity model, so this goes through the general model setter.
            // The int overload of that setter casts the value to uint.
            NAPI.Entity.SetEntityModel(marker, type);
        }

        public void SetMarkerType(NetHandle marker, uint type)
        {
            NAPI.Entity.SetEntityModel(marker, type);
        }

        public uint GetMarkerType(NetHandle marker)
        {
            return NAPI.Entity.GetEntityModel(marker);
        }

        public void SetMarkerScale(NetHandle marker, float scale)
        {
            Rage.SetMarkerScale(marker.Value, scale);
        }

        public bool GetMarkerBobUpAndDown(NetHandle marker)
        {
            return Rage.GetMarkerBobUpAndDown(marker.Value);
        }

        public void SetMarkerBobUpAndDown(NetHandle marker, bool state)
        {
            Rage.SetMarkerBobUpAndDown(marker.Value, state);
        }

        public float GetMarkerScale(NetHandle marker)
        {
            return Rage.GetMarkerScale(marker.Value);
        }

        public void SetMarkerDirection(NetHandle marker, Vector3 dir)
        {
            Rage.SetMarkerDirection(marker.Value, dir.X, dir.Y, dir.Z);
        }

        public Vector3 GetMarkerDirection(NetHandle marker)
        {
            var vectorPtr = Rage.GetMarkerDirection(marker.Value);
            
            // The native call returns a pointer, which is read as a Vector3 struct by marshalling.
            return Marshal.PtrToStructure<Vector3>(vectorPtr);
        }

        public void SetMarkerColor(NetHandle marker, int alpha, int red, int green, int blue)
        {
            // Packs alpha into the top byte, then blue, green and red. For example, alpha 255, red
            // 1, green 2 and blue 3 give 0xFF030201. The channels are added, not masked, so each
            // must stay within 0–255 or it carries into the next byte.
            Rage.SetMarkerColor(marker.Value, (alpha << 24) + (blue << 16) + (green << 8) + red);
        }

        public Color GetMarkerColor(NetHandle marker)
        {
            // The packed int from the native call is passed to the Color constructor to rebuild
            // the channels.
            return new Color(Rage.GetMarkerColor(marker.Value));
        }
    }
}
