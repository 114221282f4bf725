/*
 * Keeps every live game entity of each kind in a per-kind pool indexed by its 16-bit id, so a type
 * and id lead back to the wrapper object that was stored for them. EntityManager holds one static
 * pool per kind and routes create, add, lookup and destroy calls to it by switching on EntityType.
 * Entities exposes the same pools to the public through EntityPoolBase, which only reads. Each
 * pool keeps two views in step, an array slot per id and a list of all members, plus a count that
 * changes on every successful add or removal. Until Create or AddToPool stores something for an
 * id, GetAt returns null there.
 */
using System.Collections.Generic;
using System.Linq;
using ZenveRexAPI;

namespace RAGE
{
    /// <summary>
    /// Read-only public face over one internal pool; each member forwards to it, so results reflect
    /// the live pool at the moment of the call.
    /// </summary>
    public class EntityPoolBase<T>
    {
        /// <summary>
        /// The same object EntityManager holds, so anything EntityManager adds or destroys shows up
        /// here at once.
        /// </summary>
        internal EntityPool<T> BasePool;

        internal EntityPoolBase(EntityPool<T> basePool)
        {
            this.BasePool = basePool;
        }
        /// <summary>
        /// Returns null for an id with nothing stored; any ushort is in range, so this does not
        /// throw.
        /// </summary>
        public T GetAt(ushort id)
        {
            return BasePool.GetAt(id);
        }
        public int Count
        {
            get { return BasePool.GetCount(); }
        }
        /// <summary>
        /// Each read builds a new copy, so callers may change or keep it without touching the pool,
        /// but it will not see later changes; read it once rather than on every loop step.
        /// </summary>
        public List<T> All
        {
            get { return BasePool.GetAll(); }
        }
    }
    /// <summary>
    /// Represents a collection of entities
    /// </summary>
    public class Entities
    {
        /// <summary>
        /// An collection of every players that exist
        /// </summary>
        /// <remarks>Players are automatically added to to pool after connecting to the server, and removed after disconnecting.</remarks>
        public static EntityPoolBase<Player> Players = new EntityPoolBase<Player>(EntityManager.Players);

        /// <summary>
        /// An collection of vehicles that exist
        /// </summary>
        public static EntityPoolBase<Vehicle> Vehicles = new EntityPoolBase<Vehicle>(EntityManager.Vehicles);

        /// <summary>
        /// An collection of objects that exist
        /// </summary>
        public static EntityPoolBase<Object> Objects = new EntityPoolBase<Object>(EntityManager.Objects);

        /// <summary>
        /// An collection of pickups that exist
        /// </summary>
        public static EntityPoolBase<Pickup> Pickups = new EntityPoolBase<Pickup>(EntityManager.Pickups);

        /// <summary>
        /// An collection of blips that exist
        /// </summary>
        public static EntityPoolBase<Blip> Blips = new EntityPoolBase<Blip>(EntityManager.Blips);

        /// <summary>
        /// An collection of checkpoints that exist
        /// </summary>
        public static EntityPoolBase<Checkpoint> Checkpoints = new EntityPoolBase<Checkpoint>(EntityManager.Checkpoints);

        /// <summary>
        /// An collection of markers that exist
        /// </summary>
        public static EntityPoolBase<Marker> Markers = new EntityPoolBase<Marker>(EntityManager.Markers);

        /// <summary>
        /// An collection of colshapes that exist
        /// </summary>
        public static EntityPoolBase<ColShape> Colshapes = new EntityPoolBase<ColShape>(EntityManager.Colshapes);

        /// <summary>
        /// An collection of text labels that exist
        /// </summary>
        public static EntityPoolBase<TextLabel> TextLabels= new EntityPoolBase<TextLabel>(EntityManager.TextLabels);

        /// <summary>
        /// An collection of dummy entities that exist
        /// </summary>
        public static EntityPoolBase<DummyEntity> DummyEntities = new EntityPoolBase<DummyEntity>(EntityManager.DummyEntities);

        /// <summary>
        /// An collection of Peds that exist
        /// </summary>
        public static EntityPoolBase<Ped> Peds = new EntityPoolBase<Ped>(EntityManager.Peds);

    }
    /// <summary>
    /// Stores entities of one kind twice: Entities maps id to entity for direct lookup, while
    /// AllEntities holds them in insertion order for enumeration and the duplicate check. Both must
    /// be changed together, and Count tracks the list's size.
    /// </summary>
    internal class EntityPool<T>
    {
        internal static readonly ushort InvalidId = ushort.MaxValue;

        /// <summary>
        /// Set from the EntityType passed in EntityManager; nothing in this class reads it back.
        /// </summary>
        internal byte EntityType;
        /// <summary>
        /// Length 65,536 (ushort.MaxValue + 1), one slot per possible id, so indexing by any ushort
        /// stays in range; empty slots hold default(T).
        /// </summary>
        internal T[] Entities;
        internal List<T> AllEntities;
        /// <summary>
        /// Stays equal to AllEntities.Count because it rises only when an entity is appended and
        /// falls only when one is removed.
        /// </summary>
        internal int Count;

        internal EntityPool(byte type)
        {
            Entities = new T[ushort.MaxValue + 1];
            AllEntities = new List<T>();
            Count = 0;
            EntityType = type;
        }

        /// <summary>
        /// List.Contains scans linearly using the entity's Equals, so each add costs time in
        /// proportion to the pool size. If an equal entity is already present, the list, the slot
        /// and Count all stay unchanged, even when id differs from the slot it was stored in.
        /// </summary>
        internal void Add(ushort id, T entity)
        {
            if (!AllEntities.Contains(entity))
            {
                AllEntities.Add(entity);
                this.Entities[id] = entity;
                Count++;
            }
        }

        /// <summary>
        /// Acts only when the slot is filled, so destroying an empty or already destroyed id does
        /// nothing and Count cannot drop twice for one entity. List.Remove drops the first member
        /// equal to the slot's entity, which keeps the list in step with the array.
        /// </summary>
        internal void Destroy(ushort id)
        {
            if (Entities[id] != null)
            {
                AllEntities.Remove(Entities[id]);
                // Clearing the slot makes later GetAt calls for this id return null.
                Entities[id] = default(T);
                Count--;
            }
        }

        /// <summary>
        /// Same steps as Add, but it returns the entity passed in whether or not it was stored,
        /// which lets EntityManager.Create build, store and return a wrapper in one expression.
        /// </summary>
        internal T Create(T entity, ushort id)
        {
            if (!AllEntities.Contains(entity))
            {
                AllEntities.Add(entity);
                this.Entities[id] = entity;
                Count++;
            }
            return entity;
        }
        /// <summary>
        /// Same steps as Create; EntityManager.AddToPool uses it for wrappers built outside this
        /// class.
        /// </summary>
        internal T AddToPool(T entity, ushort id)
        {
            if (!AllEntities.Contains(entity))
            {
                AllEntities.Add(entity);
                this.Entities[id] = entity;
                Count++;
            }
            return entity;
        }
        internal T GetAt(ushort id)
        {
            return this.Entities[id];
        }
        internal List<T> GetAll()
        {
            // A copy, so callers can iterate over it while entities are added or destroyed without
            // the list changing under them.
            return new List<T>(AllEntities); 
        }
        /// <summary>
        /// A live view of AllEntities, not a copy: adding or destroying while it is being
        /// enumerated makes the List enumerator throw InvalidOperationException.
        /// </summary>
        internal IEnumerable<T> AsEnumerable()
        {
            return AllEntities.AsEnumerable();
        }

        internal int GetCount()
        {
            return this.Count;
        }
    }

    /// <summary>
    /// One static pool per entity kind, each given its EntityType.
    /// </summary>
    internal class EntityManager
    {
        /// <summary>
        /// Each pool gets its kind's EntityType as a byte. These initializers run before
        /// EntityManager is first used, and building the public wrappers in Entities counts as such
        /// a use.
        /// </summary>
        internal static EntityPool<Player> Players = new EntityPool<Player>((byte)EntityType.Player);
        internal static EntityPool<Vehicle> Vehicles = new EntityPool<Vehicle>((byte)EntityType.Vehicle);
        internal static EntityPool<Object> Objects = new EntityPool<Object>((byte)EntityType.Object);
        internal static EntityPool<Pickup> Pickups = new EntityPool<Pickup>((byte)EntityType.Pickup);
        internal static EntityPool<Blip> Blips = new EntityPool<Blip>((byte)EntityType.Blip);
        internal static EntityPool<Checkpoint> Checkpoints = new EntityPool<Checkpoint>((byte)EntityType.Checkpoint);
        internal static EntityPool<Marker> Markers = new EntityPool<Marker>((byte)EntityType.Marker);
        internal static EntityPool<ColShape> Colshapes = new EntityPool<ColShape>((byte)EntityType.Colshape);
        internal static EntityPool<TextLabel> TextLabels = new EntityPool<TextLabel>((byte)EntityType.TextLabel);
        internal static EntityPool<DummyEntity> DummyEntities = new EntityPool<DummyEntity>((byte)EntityType.DummyEntity);
        internal static EntityPool<Ped> Peds = new EntityPool<Ped>((byte)EntityType.Ped);

        /// <summary>
        /// Picks the pool by type and returns that pool's slot as an Entity. An unknown type gives
        /// null, and so does an id with nothing stored, so callers cannot tell the two cases apart.
        /// </summary>
        internal static Entity GetAt(EntityType type, ushort entityId)
        {
            switch (type)
            {
                case EntityType.Player:
                    return Players.GetAt(entityId);
                case EntityType.Vehicle:
                    return Vehicles.GetAt(entityId);
                case EntityType.Object:
                    return Objects.GetAt(entityId);
                case EntityType.Pickup:
                    return Pickups.GetAt(entityId);
                case EntityType.Blip:
                    return Blips.GetAt(entityId);
                case EntityType.Checkpoint:
                    return Checkpoints.GetAt(entityId);
                case EntityType.Marker:
                    return Markers.GetAt(entityId);
                case EntityType.Colshape:
                    return Colshapes.GetAt(entityId);
                case EntityType.TextLabel:
                    return TextLabels.GetAt(entityId);
                case EntityType.DummyEntity:
                    return DummyEntities.GetAt(entityId);
                case EntityType.Ped:
                    return Peds.GetAt(entityId);
                default:

                    return null;
            }
        }

        /// <summary>
        /// Forwards to the matching pool's Destroy; an unknown type matches no case and nothing
        /// happens.
        /// </summary>
        internal static void Destroy(EntityType type, ushort entityId)
        {
            switch (type)
            {
                case EntityType.Player:
                    Players.Destroy(entityId);
                    break;
                case EntityType.Vehicle:
                    Vehicles.Destroy(entityId);
                    break;
                case EntityType.Object:
                    Objects.Destroy(entityId);
                    break;
                case EntityType.Pickup:
                    Pickups.Destroy(entityId);
                    break;
                case EntityType.Blip:
                    Blips.Destroy(entityId);
                    break;
                case EntityType.Checkpoint:
                    Checkpoints.Destroy(entityId);
                    break;
                case EntityType.Marker:
                    Markers.Destroy(entityId);
                    break;
                case EntityType.Colshape:
                    Colshapes.Destroy(entityId);
                    break;
                case EntityType.TextLabel:
                    TextLabels.Destroy(entityId);
                    break;
                case EntityType.DummyEntity:
                    DummyEntities.Destroy(entityId);
                    break;
                case EntityType.Ped:
                    Peds.Destroy(entityId);
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh wrapper for the id and type and stores it. Entity.Equals compares ids, so
        /// for an id already pooled nothing is stored and the new wrapper is returned while the
        /// slot keeps the first one.
        /// </summary>
        internal static Entity Create(EntityType type, ushort entityId)
        {
            // The handle pairs the id with its type and is passed into whichever wrapper the
            // switch builds.
            var ent = new NetHandle( entityId, type );

            switch (type)
            {
                case EntityType.Player:
                    return Players.Create(new Player(ent), entityId);
                case EntityType.Vehicle:
                    return Vehicles.Create(new Vehicle(ent), entityId);
                case EntityType.Object:
                    return Objects.Create(new Object(ent), entityId);
                case EntityType.Pickup:
                    return Pickups.Create(new Pickup(ent), entityId);
                case EntityType.Blip:
                    return Blips.Create(new Blip(ent), entityId);
                case EntityType.Checkpoint:
                    return Checkpoints.Create(new Checkpoint(ent), entityId);
                case EntityType.Marker:
                    return Markers.Create(new Marker(ent), entityId);
                case EntityType.Colshape:
                    return Colshapes.Create(new ColShape(ent), entityId);
                case EntityType.TextLabel:
                    return TextLabels.Create(new TextLabel(ent), entityId);
                case EntityType.DummyEntity:
                    return DummyEntities.Create(new DummyEntity(ent), entityId);
                case EntityType.Ped:
                    return Peds.Create(new Ped(ent), entityId);
                default:

                    return null;
            }
        }

        /// <summary>
        /// type must name the kind that entity really is, because the as cast yields null for any
        /// other runtime type.
        /// </summary>
        internal static Entity AddToPool(EntityType type, ushort entityId, Entity entity)
        {
            switch (type)
            {
                case EntityType.Player:
                    return Players.AddToPool(entity as Player, entityId);
                case EntityType.Vehicle:
                    return Vehicles.AddToPool(entity as Vehicle, entityId);
                case EntityType.Object:
                    return Objects.AddToPool(entity as Object, entityId);
                case EntityType.Pickup:
                    return Pickups.AddToPool(entity as Pickup, entityId);
                case EntityType.Blip:
                    return Blips.AddToPool(entity as Blip, entityId);
                case EntityType.Checkpoint:
                    return Checkpoints.AddToPool(entity as Checkpoint, entityId);
                case EntityType.Marker:
                    return Markers.AddToPool(entity as Marker, entityId);
                case EntityType.Colshape:
                    return Colshapes.AddToPool(entity as ColShape, entityId);
                case EntityType.TextLabel:
                    return TextLabels.AddToPool(entity as TextLabel, entityId);
                case EntityType.DummyEntity:
                    return DummyEntities.AddToPool(entity as DummyEntity, entityId);
                case EntityType.Ped:
                    return Peds.AddToPool(entity as Ped, entityId);
                default:
                    return null;
            }
        }
    }
}
