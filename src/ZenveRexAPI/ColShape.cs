/*
 * Gives a collision shape entity enter and exit events. The handlers live in two static
 * dictionaries keyed by the shape's handle value, not in the instance. Subscribing adds a delegate
 * under that key or combines it with the one already there. The internal invoke methods look up
 * the current handle and call the combined delegate with this shape and the player.
 * InitializeEvents must run before any subscribe, unsubscribe or invoke, because both dictionaries
 * are null until it does. DeleteEvents drops both entries for an id.
 */
using System.Collections.Generic;

namespace ZenveRexAPI
{
    public class ColShape : Entity
    {
        public delegate void ColShapeEvent(ColShape colShape, Player client);

        internal static Dictionary<ushort, ColShapeEvent> EnterHandlers;
        internal static Dictionary<ushort, ColShapeEvent> ExitHandlers;

        #region Events

        public event ColShapeEvent OnEntityEnterColShape
        {
            add
            {
                // The first subscriber creates the key, and later ones are combined with +=, so
                // several handlers run in the order they subscribed.
                if (!EnterHandlers.ContainsKey(Handle.Value))
                    EnterHandlers.Add(Handle.Value, value);
                else
                    EnterHandlers[Handle.Value] += value;
            }
            remove
            {
                // Removing the last handler leaves the key mapped to null rather than removing it,
                // which the ?. in the invoke methods tolerates.
                if (EnterHandlers.ContainsKey(Handle.Value))
                    EnterHandlers[Handle.Value] -= value;
            }
        }

        public event ColShapeEvent OnEntityExitColShape
        {
            add
            {
                if (!ExitHandlers.ContainsKey(Handle.Value))
                    ExitHandlers.Add(Handle.Value, value);
                else
                    ExitHandlers[Handle.Value] += value;
            }
            remove
            {
                if (ExitHandlers.ContainsKey(Handle.Value))
                    ExitHandlers[Handle.Value] -= value;
            }
        }

        /// <summary>
        /// Because handlers are keyed by id and not by instance, a later shape with the same handle
        /// value would find these handlers until they are removed here.
        /// </summary>
        internal static void DeleteEvents(ushort id)
        {
            if (EnterHandlers.ContainsKey(id))
                EnterHandlers.Remove(id);

            if (ExitHandlers.ContainsKey(id))
                ExitHandlers.Remove(id);
        }

        internal void InvokeEnterColshape(Player ent)
        {
            var id = Handle.Value;

            // The key check avoids a KeyNotFoundException for shapes that never had a subscriber.
            if (EnterHandlers.ContainsKey(id))
                EnterHandlers[id]?.Invoke(this, ent);
        }

        internal void InvokeExitColshape(Player ent)
        {
            var id = Handle.Value;

            if (ExitHandlers.ContainsKey(id))
                ExitHandlers[id]?.Invoke(this, ent);
        }

        internal static void InitializeEvents()
        {
            EnterHandlers = new Dictionary<ushort, ColShapeEvent>();
            ExitHandlers = new Dictionary<ushort, ColShapeEvent>();
        }

        #endregion Events

        internal ColShape(NetHandle handle) : base(handle)
        {
        }

        public bool IsPointWithin(Vector3 point) => NAPI.ColShape.IsPointWithinColshape(this, point);
    }
}
