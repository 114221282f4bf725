/*
 * Gives callers one object that answers every member of the Entity, Chat, Blip, Checkpoint,
 * ClientEvent, ColShape, Data, Explosion, Marker, Native, Notification, Object, Particle, Ped,
 * Pickup, Player, Pools, Resource, Server, TextLabel, Util, Vehicle, World and ACL interfaces. It
 * does this by passing each call to a matching object read from NAPI. Each interface has one
 * readonly field holding that object. Each method makes exactly one call on its interface's field,
 * passes its arguments in the same order, and returns that call's result unchanged. The class
 * keeps no other state, adds no checks and catches nothing, so results, side effects and
 * exceptions are all those of the wrapped objects. The class itself imposes no order of calls once
 * an instance is constructed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZenveRexAPI;
using VelsaRia;
using ZenveRexMethods;

namespace ZenveRexAPI
{
    /// <summary>
    /// Each interface is implemented implicitly through public methods, so a call made through any
    /// of the listed interface types lands on the same method as a call made through a Father
    /// reference. Methods are grouped into regions that match the interface they satisfy.
    /// </summary>
    public class Father : Clean, IEntity, IChat, IBlip, ICheckpoint, IClientEvent, IColShape, IData, IExplosion, IMarker, INative, INotification, IObject, IParticle, IPed, IPickup, IPlayer, IPools, IResource, IServer, ITextLabel, IUtil, IVehicle, IWorld, IACL
    {
        #region Fields

        /// <summary>
        /// Instance field initializers run before the Clean base constructor, so each NAPI member
        /// is read once per Father instance, ahead of any base-class code. Because the fields are
        /// readonly, an instance keeps the object it read even if NAPI later hands out a different
        /// one. If a member yields null at that moment, every method routed through that field
        /// throws NullReferenceException when called.
        /// </summary>
        private readonly IEntity _entityImplementation = NAPI.Entity;
        private readonly IChat _chatImplementation = NAPI.Chat;
        private readonly IBlip _blipImplementation = NAPI.Blip;
        private readonly ICheckpoint _checkpointImplementation = NAPI.Checkpoint;
        private readonly IClientEvent _clientEventImplementation = NAPI.ClientEvent;
        private readonly IColShape _colShapeImplementation = NAPI.ColShape;
        private readonly IData _dataImplementation = NAPI.Data;
        private readonly IExplosion _explosionImplementation = NAPI.Explosion;
        private readonly IMarker _markerImplementation = NAPI.Marker;
        private readonly INative _nativeImplementation = NAPI.Native;
        private readonly INotification _notificationImplementation = NAPI.Notification;
        private readonly IObject _objectImplementation = NAPI.Object;
        private readonly IParticle _particleImplementation = NAPI.Particle;
        private readonly IPed _pedImplementation = NAPI.Ped;
        private readonly IPickup _pickupImplementation = NAPI.Pickup;
        private readonly IPlayer _playerImplementation = NAPI.Player;
        /// <summary>
        /// Within this class, only GetAllPlayers reads this field.
        /// </summary>
        private readonly IPools _poolsImplementation = NAPI.Pools;
        private readonly IResource _resourceImplementation = NAPI.Resource;
        private readonly IServer _serverImplementation = NAPI.Server;
        private readonly ITextLabel _textLabelImplementation = NAPI.TextLabel;
        private readonly IUtil _utilImplementation = NAPI.Util;
        private readonly IVehicle _vehicleImplementation = NAPI.Vehicle;
        private readonly IWorld _worldImplementation = NAPI.World;
        /// <summary>
        /// Backs the IACL region at the end of the class, which covers command access, groups,
        /// login and logout.
        /// </summary>
        private readonly IACL _aclImplementation = NAPI.ACL;

        #endregion Fields

        #region Entity

        /// <summary>
        /// Entity methods name their target by NetHandle and hand it on untouched. No method in
        /// this region checks whether the handle is still valid before forwarding, so the wrapped
        /// implementation decides what a stale or unknown handle does.
        /// </summary>
        public void DeleteEntity(NetHandle netHandle)
        {
            _entityImplementation.DeleteEntity(netHandle);
        }

        public bool DoesEntityExist(NetHandle entity)
        {
            return _entityImplementation.DoesEntityExist(entity);
        }

        /// <summary>
        /// Unlike the single-handle methods around it, this one takes the player first and the
        /// entity second. Both are forwarded in that order.
        /// </summary>
        public bool DoesEntityExistForPlayer(Player player, NetHandle entity)
        {
            return _entityImplementation.DoesEntityExistForPlayer(player, entity);
        }

        /// <summary>
        /// Dimension is read here as a uint, and SetEntityDimension takes the same type, so values
        /// round-trip without any conversion in this class.
        /// </summary>
        public uint GetEntityDimension(NetHandle entity)
        {
            return _entityImplementation.GetEntityDimension(entity);
        }

        /// <summary>
        /// The caller chooses the type argument, and it is forwarded unchanged. No constraint on T
        /// is declared here, so which types succeed, and what happens when the handle's entity does
        /// not match T, are both decided by the implementation.
        /// </summary>
        public T GetEntityFromHandle<T>(NetHandle handle)
        {
            return _entityImplementation.GetEntityFromHandle<T>(handle);
        }

        public uint GetEntityModel(NetHandle ent)
        {
            return _entityImplementation.GetEntityModel(ent);
        }

        public Vector3 GetEntityPosition(NetHandle entity)
        {
            return _entityImplementation.GetEntityPosition(entity);
        }

        public Vector3 GetEntityRotation(NetHandle entity)
        {
            return _entityImplementation.GetEntityRotation(entity);
        }

        public byte GetEntityTransparency(NetHandle entity)
        {
            return _entityImplementation.GetEntityTransparency(entity);
        }

        /// <summary>
        /// Returns the EntityType reported by the implementation. This is the value to check before
        /// choosing a type argument for GetEntityFromHandle&lt;T&gt;.
        /// </summary>
        public EntityType GetEntityType(NetHandle handle)
        {
            return _entityImplementation.GetEntityType(handle);
        }

        public Vector3 GetEntityVelocity(NetHandle entity)
        {
            return _entityImplementation.GetEntityVelocity(entity);
        }

        public void SetEntityDimension(NetHandle entity, uint dimension)
        {
            _entityImplementation.SetEntityDimension(entity, dimension);
        }

        /// <summary>
        /// The int and uint overloads differ only in the model parameter. An int value, including a
        /// negative one, binds here, and a uint value binds to the next overload. C# types a
        /// literal above int.MaxValue, such as 3000000000, as uint, so it picks the uint overload
        /// without a cast. A small literal such as 5 picks this one.
        /// </summary>
        public void SetEntityModel(NetHandle handle, int modelHash)
        {
            _entityImplementation.SetEntityModel(handle, modelHash);
        }

        public void SetEntityModel(NetHandle handle, uint modelHash)
        {
            _entityImplementation.SetEntityModel(handle, modelHash);
        }

        public void SetEntityPosition(NetHandle netHandle, Vector3 newPosition)
        {
            _entityImplementation.SetEntityPosition(netHandle, newPosition);
        }

        public void SetEntityRotation(NetHandle netHandle, Vector3 newRotation)
        {
            _entityImplementation.SetEntityRotation(netHandle, newRotation);
        }

        /// <summary>
        /// The setter takes an int, while GetEntityTransparency returns a byte. The int is
        /// forwarded without narrowing, so any handling of values outside 0 to 255 happens in the
        /// implementation.
        /// </summary>
        public void SetEntityTransparency(NetHandle entity, int newAlpha)
        {
            _entityImplementation.SetEntityTransparency(entity, newAlpha);
        }

        public void SetEntityVelocity(NetHandle netHandle, Vector3 newVelocity)
        {
            _entityImplementation.SetEntityVelocity(netHandle, newVelocity);
        }

        #endregion Entity

        #region Chat

        /// <summary>
        /// Defaults on this class apply only to calls made through a Father-typed reference. A call
        /// made through IChat takes that interface's declared default, because C# fills optional
        /// arguments from the declaration the compiler binds to. Either way, the value is then
        /// passed explicitly, so the implementation's own default never takes effect.
        /// </summary>
        public void SendChatMessageToAll(string message, bool oldColors = true)
        {
            _chatImplementation.SendChatMessageToAll(message, oldColors);
        }

        /// <summary>
        /// With two strings, the first is the sender and the second the message.
        /// SendChatMessageToAll(msg, false) still binds to the one-string overload, because a bool
        /// cannot convert to string.
        /// </summary>
        public void SendChatMessageToAll(string sender, string message, bool oldColors = true)
        {
            _chatImplementation.SendChatMessageToAll(sender, message, oldColors);
        }

        /// <summary>
        /// The player comes first, and the same sender/message rule as the broadcast overloads
        /// applies to the two-string form below.
        /// </summary>
        public void SendChatMessageToPlayer(Player player, string message, bool oldColors = true)
        {
            _chatImplementation.SendChatMessageToPlayer(player, message, oldColors);
        }

        public void SendChatMessageToPlayer(Player player, string sender, string message, bool oldColors = true)
        {
            _chatImplementation.SendChatMessageToPlayer(player, sender, message, oldColors);
        }

        #endregion Chat

        #region Blip

        /// <summary>
        /// Sprite comes as int or uint through overloads whose other parameters match. An int
        /// literal binds here. The uint.MaxValue dimension default is shared by every Create method
        /// in this class except CreateVehicle, whose default is 0.
        /// </summary>
        public Blip CreateBlip(int sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false, short rotation = 0, uint dimension = uint.MaxValue)
        {
            return _blipImplementation.CreateBlip(sprite, position, scale, color, name, alpha, drawDistance, shortRange, rotation, dimension);
        }

        /// <summary>
        /// Creates a blip from an existing entity alone. No sprite, scale, color or dimension is
        /// passed, so those come from the implementation.
        /// </summary>
        public Blip CreateBlip(NetHandle entity)
        {
            return _blipImplementation.CreateBlip(entity);
        }

        public Blip CreateBlip(uint sprite, Vector3 position, float scale, byte color, string name = "", byte alpha = 255, float drawDistance = 0, bool shortRange = false, short rotation = 0, uint dimension = uint.MaxValue)
        {
            return _blipImplementation.CreateBlip(sprite, position, scale, color, name, alpha, drawDistance, shortRange, rotation, dimension);
        }

        /// <summary>
        /// CreateBlip(pos, 10) with an int literal binds to this overload and treats 10 as the
        /// dimension. C# finds the conversion of an int constant to uint better than the conversion
        /// to float, and this overload needs no default. Write 10f to reach the range overload
        /// below.
        /// </summary>
        public Blip CreateBlip(Vector3 pos, uint dimension = uint.MaxValue)
        {
            return _blipImplementation.CreateBlip(pos, dimension);
        }

        /// <summary>
        /// Reached when the second argument is a float, for example CreateBlip(pos, 25f). That
        /// value is the range, and the dimension keeps its default unless it is given as the third
        /// argument.
        /// </summary>
        public Blip CreateBlip(Vector3 pos, float range, uint dimension = uint.MaxValue)
        {
            return _blipImplementation.CreateBlip(pos, range, dimension);
        }

        /// <summary>
        /// Blip color, route color and transparency are plain ints both ways. This differs from
        /// entity transparency, whose getter returns a byte.
        /// </summary>
        public int GetBlipColor(NetHandle blip)
        {
            return _blipImplementation.GetBlipColor(blip);
        }

        public string GetBlipName(NetHandle blip)
        {
            return _blipImplementation.GetBlipName(blip);
        }

        public Vector3 GetBlipPosition(NetHandle blip)
        {
            return _blipImplementation.GetBlipPosition(blip);
        }

        public int GetBlipRouteColor(NetHandle blip)
        {
            return _blipImplementation.GetBlipRouteColor(blip);
        }

        /// <summary>
        /// The route visibility and route color getters each have a setter further down. Each pair
        /// goes through the same _blipImplementation field, so reads reflect whatever that object
        /// stored.
        /// </summary>
        public bool GetBlipRouteVisible(NetHandle blip)
        {
            return _blipImplementation.GetBlipRouteVisible(blip);
        }

        public float GetBlipScale(NetHandle blip)
        {
            return _blipImplementation.GetBlipScale(blip);
        }

        public bool GetBlipShortRange(NetHandle blip)
        {
            return _blipImplementation.GetBlipShortRange(blip);
        }

        /// <summary>
        /// The getter always returns uint, while SetBlipSprite below accepts int or uint. A sprite
        /// read here can be written back through the uint overload without a cast.
        /// </summary>
        public uint GetBlipSprite(NetHandle blip)
        {
            return _blipImplementation.GetBlipSprite(blip);
        }

        public int GetBlipTransparency(NetHandle blip)
        {
            return _blipImplementation.GetBlipTransparency(blip);
        }

        public void SetBlipColor(NetHandle blip, int color)
        {
            _blipImplementation.SetBlipColor(blip, color);
        }

        public void SetBlipName(NetHandle blip, string name)
        {
            _blipImplementation.SetBlipName(blip, name);
        }

        public void SetBlipPosition(NetHandle blip, Vector3 newPos)
        {
            _blipImplementation.SetBlipPosition(blip, newPos);
        }

        public void SetBlipRouteColor(NetHandle blip, int color)
        {
            _blipImplementation.SetBlipRouteColor(blip, color);
        }

        public void SetBlipRouteVisible(NetHandle blip, bool visible)
        {
            _blipImplementation.SetBlipRouteVisible(blip, visible);
        }

        public void SetBlipScale(NetHandle blip, float scale)
        {
            _blipImplementation.SetBlipScale(blip, scale);
        }

        /// <summary>
        /// The bool is forwarded under the name range. It is the same value GetBlipShortRange
        /// returns.
        /// </summary>
        public void SetBlipShortRange(NetHandle blip, bool range)
        {
            _blipImplementation.SetBlipShortRange(blip, range);
        }

        /// <summary>
        /// Same int/uint split as CreateBlip. A negative int can only reach this overload, and
        /// whether such a value is accepted is up to the implementation.
        /// </summary>
        public void SetBlipSprite(NetHandle blip, int sprite)
        {
            _blipImplementation.SetBlipSprite(blip, sprite);
        }

        public void SetBlipSprite(NetHandle blip, uint sprite)
        {
            _blipImplementation.SetBlipSprite(blip, sprite);
        }

        public void SetBlipTransparency(NetHandle blip, int alpha)
        {
            _blipImplementation.SetBlipTransparency(blip, alpha);
        }

        #endregion Blip

        #region Checkpoint

        /// <summary>
        /// The model is int or uint, as with blips. The parameter order pos, dir, scale, color is
        /// fixed, and swapping pos and dir compiles silently, because both are Vector3.
        /// </summary>
        public Checkpoint CreateCheckpoint(int model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue)
        {
            return _checkpointImplementation.CreateCheckpoint(model, pos, dir, scale, color, dimension);
        }

        public Checkpoint CreateCheckpoint(uint model, Vector3 pos, Vector3 dir, float scale, Color color, uint dimension = uint.MaxValue)
        {
            return _checkpointImplementation.CreateCheckpoint(model, pos, dir, scale, color, dimension);
        }

        /// <summary>
        /// The checkpoint accessors name their handle parameter marker. They still forward only to
        /// _checkpointImplementation, never to the marker field.
        /// </summary>
        public Color GetCheckpointColor(NetHandle marker)
        {
            return _checkpointImplementation.GetCheckpointColor(marker);
        }

        public Vector3 GetCheckpointDirection(NetHandle marker)
        {
            return _checkpointImplementation.GetCheckpointDirection(marker);
        }

        public float GetCheckpointScale(NetHandle marker)
        {
            return _checkpointImplementation.GetCheckpointScale(marker);
        }

        /// <summary>
        /// Arguments go alpha, red, green, blue. That is the same order as SetMarkerColor, but
        /// SetTextLabelColor takes alpha last. All four are int, so a swap is not caught at compile
        /// time. The getter returns a single Color instead of four ints.
        /// </summary>
        public void SetCheckpointColor(NetHandle marker, int alpha, int red, int green, int blue)
        {
            _checkpointImplementation.SetCheckpointColor(marker, alpha, red, green, blue);
        }

        public void SetCheckpointDirection(NetHandle marker, Vector3 dir)
        {
            _checkpointImplementation.SetCheckpointDirection(marker, dir);
        }

        public void SetCheckpointScale(NetHandle marker, float scale)
        {
            _checkpointImplementation.SetCheckpointScale(marker, scale);
        }

        #endregion Checkpoint

        #region Client Event

        /// <summary>
        /// args arrives as an object[]. Passing it on as a single object[] argument makes C# use it
        /// directly as the callee's params array rather than wrapping it, so the implementation
        /// sees the same elements. For example, TriggerClientEvent(p, "e", 1, "a") forwards the
        /// two-element array {1, "a"}. No extra arguments gives an empty array, and a lone null
        /// makes args itself null.
        /// </summary>
        public void TriggerClientEvent(Player player, string eventName, params object[] args)
        {
            _clientEventImplementation.TriggerClientEvent(player, eventName, args);
        }

        /// <summary>
        /// The same params rule applies here. A caller who passes one object[] as the only extra
        /// argument has it taken as the whole argument list, not as a single element.
        /// </summary>
        public void TriggerClientEventForAll(string eventName, params object[] args)
        {
            _clientEventImplementation.TriggerClientEventForAll(eventName, args);
        }

        /// <summary>
        /// The dimension is required here and comes before the event name. Unlike the Create
        /// methods, there is no default.
        /// </summary>
        public void TriggerClientEventInDimension(uint dimension, string eventName, params object[] args)
        {
            _clientEventImplementation.TriggerClientEventInDimension(dimension, eventName, args);
        }

        /// <summary>
        /// The position and range come first, then the event name, then the forwarded params array.
        /// </summary>
        public void TriggerClientEventInRange(Vector3 pos, float range, string eventName, params object[] args)
        {
            _clientEventImplementation.TriggerClientEventInRange(pos, range, eventName, args);
        }

        /// <summary>
        /// The player array is an ordinary parameter, separate from the params array, so it is
        /// never merged into args.
        /// </summary>
        public void TriggerClientEventToPlayers(Player[] players, string eventName, params object[] args)
        {
            _clientEventImplementation.TriggerClientEventToPlayers(players, eventName, args);
        }

        /// <summary>
        /// Takes a reflected method, the event name and the object instance to go with it. This is
        /// the only use of System.Reflection in the class. Unregister below takes only the event
        /// name, with no method or instance.
        /// </summary>
        public void Register(MethodInfo method, string eventName, object classInstance)
        {
            _clientEventImplementation.Register(method, eventName, classInstance);
        }

        public void Unregister(string eventName)
        {
            _clientEventImplementation.Unregister(eventName);
        }

        #endregion Client Event

        #region ColShape

        /// <summary>
        /// The shape builders take different inputs. The circle uses x, y and range. The 2D shape
        /// uses x, y, width and height. The 3D shape uses a start and end vector. The cylinder uses
        /// a position, range and height. The sphere uses a position and range. All five default the
        /// dimension to uint.MaxValue.
        /// </summary>
        public ColShape CreatCircleColShape(float x, float y, float range, uint dimension = uint.MaxValue)
        {
            return _colShapeImplementation.CreatCircleColShape(x, y, range, dimension);
        }

        public ColShape Create2DColShape(float x, float y, float width, float height, uint dimension = uint.MaxValue)
        {
            return _colShapeImplementation.Create2DColShape(x, y, width, height, dimension);
        }

        public ColShape Create3DColShape(Vector3 start, Vector3 end, uint dimension = uint.MaxValue)
        {
            return _colShapeImplementation.Create3DColShape(start, end, dimension);
        }

        public ColShape CreateCylinderColShape(Vector3 position, float range, float height, uint dimension = uint.MaxValue)
        {
            return _colShapeImplementation.CreateCylinderColShape(position, range, height, dimension);
        }

        public ColShape CreateSphereColShape(Vector3 position, float range, uint dimension = uint.MaxValue)
        {
            return _colShapeImplementation.CreateSphereColShape(position, range, dimension);
        }

        /// <summary>
        /// Takes the ColShape object rather than a NetHandle, unlike DeleteEntity. A shape is
        /// handed back to the implementation exactly as the caller holds it.
        /// </summary>
        public void DeleteColShape(ColShape shape)
        {
            _colShapeImplementation.DeleteColShape(shape);
        }

        /// <summary>
        /// The shape comes first, then the point. The bool result comes straight from the
        /// implementation.
        /// </summary>
        public bool IsPointWithinColshape(ColShape shape, Vector3 point)
        {
            return _colShapeImplementation.IsPointWithinColshape(shape, point);
        }

        #endregion ColShape

        #region Data

        /// <summary>
        /// This region is a grid: entity or world scope, times plain or shared storage, times
        /// GetAll, Get, Has, Reset and Set, giving twenty methods. Entity-scoped methods take an
        /// Entity object, not a NetHandle like the entity region.
        /// </summary>
        public string[] GetAllEntityData(Entity entity)
        {
            return _dataImplementation.GetAllEntityData(entity);
        }

        public string[] GetAllEntitySharedData(Entity entity)
        {
            return _dataImplementation.GetAllEntitySharedData(entity);
        }

        public string[] GetAllWorldData()
        {
            return _dataImplementation.GetAllWorldData();
        }

        public string[] GetAllWorldSharedData()
        {
            return _dataImplementation.GetAllWorldSharedData();
        }

        /// <summary>
        /// The value comes back as an uncast object. Unboxing needs the exact type, so a caller
        /// writing (int)GetEntityData(e, "k") for a value stored as a long gets an
        /// InvalidCastException at the cast.
        /// </summary>
        public object GetEntityData(Entity entity, string key)
        {
            return _dataImplementation.GetEntityData(entity, key);
        }

        public object GetEntitySharedData(Entity entity, string key)
        {
            return _dataImplementation.GetEntitySharedData(entity, key);
        }

        public object GetWorldData(string key)
        {
            return _dataImplementation.GetWorldData(key);
        }

        public object GetWorldSharedData(string key)
        {
            return _dataImplementation.GetWorldSharedData(key);
        }

        /// <summary>
        /// Whether Get on a missing key throws or returns null is decided by the implementation.
        /// The Has methods let a caller test for the key first.
        /// </summary>
        public bool HasEntityData(Entity entity, string key)
        {
            return _dataImplementation.HasEntityData(entity, key);
        }

        public bool HasEntitySharedData(Entity entity, string key)
        {
            return _dataImplementation.HasEntitySharedData(entity, key);
        }

        public bool HasWorldData(string key)
        {
            return _dataImplementation.HasWorldData(key);
        }

        public bool HasWorldSharedData(string key)
        {
            return _dataImplementation.HasWorldSharedData(key);
        }

        /// <summary>
        /// Reset takes only the entity and key. This class does not check whether the key existed
        /// before it is forwarded.
        /// </summary>
        public void ResetEntityData(Entity entity, string key)
        {
            _dataImplementation.ResetEntityData(entity, key);
        }

        public void ResetEntitySharedData(Entity entity, string key)
        {
            _dataImplementation.ResetEntitySharedData(entity, key);
        }

        public void ResetWorldData(string key)
        {
            _dataImplementation.ResetWorldData(key);
        }

        public void ResetWorldSharedData(string key)
        {
            _dataImplementation.ResetWorldSharedData(key);
        }

        /// <summary>
        /// A value-type argument is boxed when it binds to the object parameter, so 5 arrives as a
        /// boxed int and 5L as a boxed long. That runtime type is what the unboxing casts on the
        /// getters must match.
        /// </summary>
        public void SetEntityData(Entity entity, string key, object value)
        {
            _dataImplementation.SetEntityData(entity, key, value);
        }

        public void SetEntitySharedData(Entity entity, string key, object value)
        {
            _dataImplementation.SetEntitySharedData(entity, key, value);
        }

        /// <summary>
        /// World data has no entity parameter. Otherwise it mirrors the entity setters, with a
        /// plain variant and a shared variant.
        /// </summary>
        public void SetWorldData(string key, object value)
        {
            _dataImplementation.SetWorldData(key, value);
        }

        public void SetWorldSharedData(string key, object value)
        {
            _dataImplementation.SetWorldSharedData(key, value);
        }

        #endregion Data

        #region Explosion

        /// <summary>
        /// damageScale defaults to 1 and dimension to uint.MaxValue. Both are always passed on
        /// explicitly.
        /// </summary>
        public void CreateExplosion(ExplosionType explosionType, Vector3 position, float damageScale = 1, uint dimension = uint.MaxValue)
        {
            _explosionImplementation.CreateExplosion(explosionType, position, damageScale, dimension);
        }

        /// <summary>
        /// The owned variants put the owning player first. Everything else lines up with the
        /// unowned forms.
        /// </summary>
        public void CreateOwnedExplosion(Player owner, ExplosionType explosionType, Vector3 position, float damageScale = 1, uint dimension = uint.MaxValue)
        {
            _explosionImplementation.CreateOwnedExplosion(owner, explosionType, position, damageScale, dimension);
        }

        /// <summary>
        /// damage is required and has no default. speed defaults to -1 and is forwarded unchanged,
        /// and this class gives that value no meaning of its own.
        /// </summary>
        public void CreateOwnedProjectile(Player owner, WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1, uint dimension = uint.MaxValue)
        {
            _explosionImplementation.CreateOwnedProjectile(owner, weapon, start, target, damage, speed, dimension);
        }

        public void CreateProjectile(WeaponHash weapon, Vector3 start, Vector3 target, int damage, float speed = -1, uint dimension = uint.MaxValue)
        {
            _explosionImplementation.CreateProjectile(weapon, start, target, damage, speed, dimension);
        }

        #endregion Explosion

        #region Marker

        /// <summary>
        /// pos, dir and rot are all Vector3, so a swap among them compiles without warning.
        /// markerType comes as int or uint, with the same overload rule as the other model
        /// parameters.
        /// </summary>
        public Marker CreateMarker(int markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color, bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            return _markerImplementation.CreateMarker(markerType, pos, dir, rot, scale, color, bobUpAndDown, dimension);
        }

        public Marker CreateMarker(uint markerType, Vector3 pos, Vector3 dir, Vector3 rot, float scale, Color color, bool bobUpAndDown = false, uint dimension = uint.MaxValue)
        {
            return _markerImplementation.CreateMarker(markerType, pos, dir, rot, scale, color, bobUpAndDown, dimension);
        }

        public bool GetMarkerBobUpAndDown(NetHandle marker)
        {
            return _markerImplementation.GetMarkerBobUpAndDown(marker);
        }

        public Color GetMarkerColor(NetHandle marker)
        {
            return _markerImplementation.GetMarkerColor(marker);
        }

        public Vector3 GetMarkerDirection(NetHandle marker)
        {
            return _markerImplementation.GetMarkerDirection(marker);
        }

        public float GetMarkerScale(NetHandle marker)
        {
            return _markerImplementation.GetMarkerScale(marker);
        }

        /// <summary>
        /// GetMarkerType returns uint, while SetMarkerType below accepts int or uint.
        /// </summary>
        public uint GetMarkerType(NetHandle marker)
        {
            return _markerImplementation.GetMarkerType(marker);
        }

        public void SetMarkerBobUpAndDown(NetHandle marker, bool state)
        {
            _markerImplementation.SetMarkerBobUpAndDown(marker, state);
        }

        /// <summary>
        /// The color arguments go alpha, red, green, blue, matching SetCheckpointColor. This is the
        /// reverse placement of alpha compared with SetTextLabelColor.
        /// </summary>
        public void SetMarkerColor(NetHandle marker, int alpha, int red, int green, int blue)
        {
            _markerImplementation.SetMarkerColor(marker, alpha, red, green, blue);
        }

        public void SetMarkerDirection(NetHandle marker, Vector3 dir)
        {
            _markerImplementation.SetMarkerDirection(marker, dir);
        }

        public void SetMarkerScale(NetHandle marker, float scale)
        {
            _markerImplementation.SetMarkerScale(marker, scale);
        }

        public void SetMarkerType(NetHandle marker, int type)
        {
            _markerImplementation.SetMarkerType(marker, type);
        }

        public void SetMarkerType(NetHandle marker, uint type)
        {
            _markerImplementation.SetMarkerType(marker, type);
        }

        #endregion Marker

        #region Native

        /// <summary>
        /// Each native call has one overload taking Hash and one taking ulong. A value typed ulong
        /// binds to the ulong form. The caller picks T, and args is forwarded as the callee's
        /// params array, as in the client-event methods.
        /// </summary>
        public T FetchNativeFromPlayer<T>(Player player, Hash native, params object[] args)
        {
            return _nativeImplementation.FetchNativeFromPlayer<T>(player, native, args);
        }

        public T FetchNativeFromPlayer<T>(Player player, ulong longHash, params object[] args)
        {
            return _nativeImplementation.FetchNativeFromPlayer<T>(player, longHash, args);
        }

        /// <summary>
        /// The broadcast form needs no player. Called with only a hash, it forwards an empty args
        /// array.
        /// </summary>
        public void SendNativeToAllPlayers(Hash native, params object[] args)
        {
            _nativeImplementation.SendNativeToAllPlayers(native, args);
        }

        public void SendNativeToAllPlayers(ulong longHash, params object[] args)
        {
            _nativeImplementation.SendNativeToAllPlayers(longHash, args);
        }

        public void SendNativeToPlayer(Player player, Hash native, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayer(player, native, args);
        }

        public void SendNativeToPlayer(Player player, ulong longHash, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayer(player, longHash, args);
        }

        /// <summary>
        /// The dimension comes first, then the hash. The parameter is named hash in the ulong form
        /// but is forwarded in the same position.
        /// </summary>
        public void SendNativeToPlayersInDimension(uint dimension, Hash native, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInDimension(dimension, native, args);
        }

        public void SendNativeToPlayersInDimension(uint dimension, ulong hash, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInDimension(dimension, hash, args);
        }

        public void SendNativeToPlayersInRange(Vector3 pos, float range, Hash native, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInRange(pos, range, native, args);
        }

        public void SendNativeToPlayersInRange(Vector3 pos, float range, ulong hash, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInRange(pos, range, hash, args);
        }

        /// <summary>
        /// The order is position, range, dimension, then hash and args. It combines the range and
        /// dimension filters of the two families above.
        /// </summary>
        public void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, Hash native, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInRangeInDimension(pos, range, dimension, native, args);
        }

        public void SendNativeToPlayersInRangeInDimension(Vector3 pos, float range, uint dimension, ulong hash, params object[] args)
        {
            _nativeImplementation.SendNativeToPlayersInRangeInDimension(pos, range, dimension, hash, args);
        }

        #endregion Native

        #region Notification

        /// <summary>
        /// flashing defaults to false. It is passed on explicitly, so the implementation's own
        /// default is never used.
        /// </summary>
        public void SendNotificationToAll(string message, bool flashing = false)
        {
            _notificationImplementation.SendNotificationToAll(message, flashing);
        }

        public void SendNotificationToPlayer(Player player, string message, bool flashing = false)
        {
            _notificationImplementation.SendNotificationToPlayer(player, message, flashing);
        }

        /// <summary>
        /// All six arguments are required. body, pic, sender and subject are all strings, so a swap
        /// among them compiles. flash is an int here, not the bool used by the plain notifications.
        /// </summary>
        public void SendPictureNotificationToAll(string body, string pic, int flash, int iconType, string sender, string subject)
        {
            _notificationImplementation.SendPictureNotificationToAll(body, pic, flash, iconType, sender, subject);
        }

        /// <summary>
        /// This is the same as the broadcast picture notification, with the target player added in
        /// front.
        /// </summary>
        public void SendPictureNotificationToPlayer(Player player, string body, string pic, int flash, int iconType, string sender, string subject)
        {
            _notificationImplementation.SendPictureNotificationToPlayer(player, body, pic, flash, iconType, sender, subject);
        }

        #endregion Notification

        #region Object

        /// <summary>
        /// ZenveRexAPI.Object is fully qualified so that it is not resolved to System.Object.
        /// </summary>
        public ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue)
        {
            // The Quaternion overloads have no alpha parameter. The dimension directly follows the
            // rotation.
            return _objectImplementation.CreateObject(model, pos, rot, dimension);
        }

        public ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Quaternion rot, uint dimension = uint.MaxValue)
        {
            return _objectImplementation.CreateObject(model, pos, rot, dimension);
        }

        /// <summary>
        /// Beware: CreateObject(m, pos, rotVec, 5) sets alpha to 5, not the dimension, because an
        /// int constant that fits converts to byte. Pass dimension: 5 by name instead. A uint such
        /// as 5u has no implicit conversion to byte and does not compile in that position.
        /// </summary>
        public ZenveRexAPI.Object CreateObject(int model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue)
        {
            return _objectImplementation.CreateObject(model, pos, rot, alpha, dimension);
        }

        public ZenveRexAPI.Object CreateObject(uint model, Vector3 pos, Vector3 rot, byte alpha = 255, uint dimension = uint.MaxValue)
        {
            return _objectImplementation.CreateObject(model, pos, rot, alpha, dimension);
        }

        #endregion Object

        #region Particles

        /// <summary>
        /// The looped variants return a ParticleEffect, while the one-shot variants below return
        /// nothing. bone defaults to -1 and is forwarded unchanged.
        /// </summary>
        public ParticleEffect CreateLoopedParticleEffectOnEntity(string ptfxLib, string ptfxName, NetHandle entity, Vector3 offset, Vector3 rotation, float scale, int bone = -1, uint dimension = uint.MaxValue)
        {
            return _particleImplementation.CreateLoopedParticleEffectOnEntity(ptfxLib, ptfxName, entity, offset, rotation, scale, bone, dimension);
        }

        /// <summary>
        /// The position variants take only a rotation and no offset, because there is no entity to
        /// offset from.
        /// </summary>
        public ParticleEffect CreateLoopedParticleEffectOnPosition(string ptfxLib, string ptfxName, Vector3 position, Vector3 rotation, float scale, uint dimension = uint.MaxValue)
        {
            return _particleImplementation.CreateLoopedParticleEffectOnPosition(ptfxLib, ptfxName, position, rotation, scale, dimension);
        }

        /// <summary>
        /// This is the one-shot counterpart of the looped entity effect. The bone parameter is
        /// named boneIndex here but has the same -1 default.
        /// </summary>
        public void CreateParticleEffectOnEntity(string ptfxLibrary, string ptfxName, NetHandle entity, Vector3 offset, Vector3 rotation, float scale, int boneIndex = -1, uint dimension = uint.MaxValue)
        {
            _particleImplementation.CreateParticleEffectOnEntity(ptfxLibrary, ptfxName, entity, offset, rotation, scale, boneIndex, dimension);
        }

        public void CreateParticleEffectOnPosition(string ptfxLibrary, string ptfxName, Vector3 position, Vector3 rotation, float scale, uint dimension = uint.MaxValue)
        {
            _particleImplementation.CreateParticleEffectOnPosition(ptfxLibrary, ptfxName, position, rotation, scale, dimension);
        }

        #endregion Particles

        #region Ped

        /// <summary>
        /// A PedHash model binds here. Enum values do not convert implicitly to uint, so the uint
        /// overloads are reached only with numeric models.
        /// </summary>
        public Ped CreatePed(PedHash model, Vector3 pos, float heading, uint dimension = uint.MaxValue)
        {
            return _pedImplementation.CreatePed(model, pos, heading, dimension);
        }

        /// <summary>
        /// With a fourth integer argument, such as CreatePed(m, pos, h, 2), this overload wins and
        /// 2 becomes the dimension, since no integer converts to the bool of the flagged overload.
        /// </summary>
        public Ped CreatePed(uint model, Vector3 pos, float heading, uint dimension = uint.MaxValue)
        {
            return _pedImplementation.CreatePed(model, pos, heading, dimension);
        }

        /// <summary>
        /// This overload has defaults for every flag. A call with only a uint model, position and
        /// heading is ambiguous with the shorter uint overload above, so pass at least one flag.
        /// </summary>
        public Ped CreatePed(uint model, Vector3 pos, float heading, bool dynamic = false, bool invincible = false, bool frozen = false, bool controlLocked = true, uint dimension = uint.MaxValue)
        {
            // The flags are forwarded positionally: dynamic, invincible, frozen, controlLocked.
            // controlLocked is the only one that defaults to true.
            return _pedImplementation.CreatePed(model, pos, heading, dynamic, invincible, frozen, controlLocked, dimension);
        }

        #endregion Ped

        #region Pickup

        /// <summary>
        /// The int and uint model forms take a bool vehicle. The PickupHash form below takes an int
        /// amount in that slot instead. respawnTime is required in all three.
        /// </summary>
        public Pickup CreatePickup(int model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue)
        {
            return _pickupImplementation.CreatePickup(model, pos, rot, vehicle, respawnTime, dimension);
        }

        /// <summary>
        /// A PickupHash model binds here. Given an int model, the fourth argument must be a bool,
        /// so CreatePickup(hash, pos, rot, 5, 30) only compiles against this overload.
        /// </summary>
        public Pickup CreatePickup(PickupHash pickupHash, Vector3 pos, Vector3 rot, int amount, uint respawnTime, uint dimension = uint.MaxValue)
        {
            return _pickupImplementation.CreatePickup(pickupHash, pos, rot, amount, respawnTime, dimension);
        }

        public Pickup CreatePickup(uint model, Vector3 pos, Vector3 rot, bool vehicle, uint respawnTime, uint dimension = uint.MaxValue)
        {
            return _pickupImplementation.CreatePickup(model, pos, rot, vehicle, respawnTime, dimension);
        }

        public int GetPickupAmount(NetHandle pickup)
        {
            return _pickupImplementation.GetPickupAmount(pickup);
        }

        public uint GetPickupCustomModel(NetHandle pickup)
        {
            return _pickupImplementation.GetPickupCustomModel(pickup);
        }

        /// <summary>
        /// The pickup state and respawn go through the same field, so a read after RespawnPickup
        /// sees what that object reports.
        /// </summary>
        public bool GetPickupPickedUp(NetHandle pickup)
        {
            return _pickupImplementation.GetPickupPickedUp(pickup);
        }

        public void RespawnPickup(NetHandle pickup)
        {
            _pickupImplementation.RespawnPickup(pickup);
        }

        #endregion Pickup

        #region Player

        /// <summary>
        /// BanPlayer, KickPlayer and KickPlayerSilent each have a separate no-reason overload
        /// rather than an optional parameter. Each form therefore reaches a separate implementation
        /// member.
        /// </summary>
        public void BanPlayer(Player player)
        {
            _playerImplementation.BanPlayer(player);
        }

        public void BanPlayer(Player player, string reason)
        {
            _playerImplementation.BanPlayer(player, reason);
        }

        public void ClearPlayerAccessory(Player player, int slot)
        {
            _playerImplementation.ClearPlayerAccessory(player, slot);
        }

        public void ClearPlayerTasks(Player player)
        {
            _playerImplementation.ClearPlayerTasks(player);
        }

        /// <summary>
        /// Has the same int/uint modelHash split as DeleteWorldProp, with the target player added
        /// in front.
        /// </summary>
        public void DeletePlayerWorldProp(Player player, int modelHash, Vector3 position, float radius)
        {
            _playerImplementation.DeletePlayerWorldProp(player, modelHash, position, radius);
        }

        public void DeletePlayerWorldProp(Player player, uint modelHash, Vector3 position, float radius)
        {
            _playerImplementation.DeletePlayerWorldProp(player, modelHash, position, radius);
        }

        /// <summary>
        /// GetPlayerAccessory returns a whole ComponentVariation, while the drawable and texture
        /// getters return single ints for the same slot. SetPlayerAccessory takes slot, drawable,
        /// texture in that order.
        /// </summary>
        public ComponentVariation GetPlayerAccessory(Player player, int slot)
        {
            return _playerImplementation.GetPlayerAccessory(player, slot);
        }

        public int GetPlayerAccessoryDrawable(Player player, int slot)
        {
            return _playerImplementation.GetPlayerAccessoryDrawable(player, slot);
        }

        public int GetPlayerAccessoryTexture(Player player, int slot)
        {
            return _playerImplementation.GetPlayerAccessoryTexture(player, slot);
        }

        public string GetPlayerAddress(Player player)
        {
            return _playerImplementation.GetPlayerAddress(player);
        }

        public Vector3 GetPlayerAimingPoint(Player player)
        {
            return _playerImplementation.GetPlayerAimingPoint(player);
        }

        public int GetPlayerArmor(Player player)
        {
            return _playerImplementation.GetPlayerArmor(player);
        }

        /// <summary>
        /// The clothes methods mirror the accessory ones. Their ints are also slot, drawable,
        /// texture, so a swap compiles unnoticed.
        /// </summary>
        public ComponentVariation GetPlayerClothes(Player player, int slot)
        {
            return _playerImplementation.GetPlayerClothes(player, slot);
        }

        public int GetPlayerClothesDrawable(Player player, int slot)
        {
            return _playerImplementation.GetPlayerClothesDrawable(player, slot);
        }

        public int GetPlayerClothesTexture(Player player, int slot)
        {
            return _playerImplementation.GetPlayerClothesTexture(player, slot);
        }

        public WeaponHash GetPlayerCurrentWeapon(Player player)
        {
            return _playerImplementation.GetPlayerCurrentWeapon(player);
        }

        /// <summary>
        /// This setter sits among the getters and pairs with GetPlayerCurrentWeapon above. Both
        /// pass WeaponHash values.
        /// </summary>
        public void SetPlayerCurrentWeapon(Player player, WeaponHash weapon)
        {
            _playerImplementation.SetPlayerCurrentWeapon(player, weapon);
        }

        public byte GetPlayerEyeColor(Player player)
        {
            return _playerImplementation.GetPlayerEyeColor(player);
        }

        public float GetPlayerFaceFeature(Player player, int id)
        {
            return _playerImplementation.GetPlayerFaceFeature(player, id);
        }

        /// <summary>
        /// Goes through the player implementation, not the entity one that
        /// GetEntityFromHandle&lt;T&gt; uses.
        /// </summary>
        public Player GetPlayerFromHandle(NetHandle handle)
        {
            return _playerImplementation.GetPlayerFromHandle(handle);
        }

        /// <summary>
        /// What is returned when no player has the name is up to the implementation. This method
        /// adds no null check.
        /// </summary>
        public Player GetPlayerFromName(string name)
        {
            return _playerImplementation.GetPlayerFromName(name);
        }

        public byte GetPlayerHairColor(Player player)
        {
            return _playerImplementation.GetPlayerHairColor(player);
        }

        public HeadBlend GetPlayerHeadBlend(Player player)
        {
            return _playerImplementation.GetPlayerHeadBlend(player);
        }

        public HeadOverlay GetPlayerHeadOverlay(Player player, int overlayId)
        {
            return _playerImplementation.GetPlayerHeadOverlay(player, overlayId);
        }

        public int GetPlayerHealth(Player player)
        {
            return _playerImplementation.GetPlayerHealth(player);
        }

        public string GetPlayerName(Player player)
        {
            return _playerImplementation.GetPlayerName(player);
        }

        public int GetPlayerPing(Player player)
        {
            return _playerImplementation.GetPlayerPing(player);
        }

        public string GetPlayerSerial(Player player)
        {
            return _playerImplementation.GetPlayerSerial(player);
        }

        /// <summary>
        /// radius is a double and comes before the player, while the client-event and native range
        /// methods take a float range after the position. The list is returned as received, and no
        /// copy is made here.
        /// </summary>
        public List<Player> GetPlayersInRadiusOfPlayer(double radius, Player player)
        {
            return _playerImplementation.GetPlayersInRadiusOfPlayer(radius, player);
        }

        public List<Player> GetPlayersInRadiusOfPosition(double radius, Vector3 position)
        {
            return _playerImplementation.GetPlayersInRadiusOfPosition(radius, position);
        }

        public string GetPlayerSocialClubName(Player player)
        {
            return _playerImplementation.GetPlayerSocialClubName(player);
        }

        /// <summary>
        /// Returns a Vehicle object, while SetPlayerIntoVehicle takes a NetHandle for the vehicle.
        /// </summary>
        public Vehicle GetPlayerVehicle(Player player)
        {
            return _playerImplementation.GetPlayerVehicle(player);
        }

        public int GetPlayerVehicleSeat(Player player)
        {
            return _playerImplementation.GetPlayerVehicleSeat(player);
        }

        public Vector3 GetPlayerVelocity(Player player)
        {
            return _playerImplementation.GetPlayerVelocity(player);
        }

        /// <summary>
        /// This is the per-weapon ammo reader. GetPlayerCurrentWeaponAmmo below reads only the
        /// weapon in hand.
        /// </summary>
        public int GetPlayerWeaponAmmo(Player player, WeaponHash weaponHash)
        {
            return _playerImplementation.GetPlayerWeaponAmmo(player, weaponHash);
        }

        public WeaponHash[] GetPlayerWeapons(Player player)
        {
            return _playerImplementation.GetPlayerWeapons(player);
        }

        /// <summary>
        /// ammo is required. The weapon and amount are forwarded without any check against
        /// GetPlayerWeapons.
        /// </summary>
        public void GivePlayerWeapon(Player player, WeaponHash weaponHash, int ammo)
        {
            _playerImplementation.GivePlayerWeapon(player, weaponHash, ammo);
        }

        public bool IsCefEnabled(Player player)
        {
            return _playerImplementation.IsCefEnabled(player);
        }

        public bool IsMediaStreamEnabled(Player player)
        {
            return _playerImplementation.IsMediaStreamEnabled(player);
        }

        public bool IsPlayerAiming(Player player)
        {
            return _playerImplementation.IsPlayerAiming(player);
        }

        public bool IsPlayerConnected(Player player)
        {
            return _playerImplementation.IsPlayerConnected(player);
        }

        public bool IsPlayerDead(Player player)
        {
            return _playerImplementation.IsPlayerDead(player);
        }

        public bool IsPlayerInAnyVehicle(Player player)
        {
            return _playerImplementation.IsPlayerInAnyVehicle(player);
        }

        public bool IsPlayerInCover(Player player)
        {
            return _playerImplementation.IsPlayerInCover(player);
        }

        public bool IsPlayerOnLadder(Player player)
        {
            return _playerImplementation.IsPlayerOnLadder(player);
        }

        public bool IsPlayerReloading(Player player)
        {
            return _playerImplementation.IsPlayerReloading(player);
        }

        public bool IsPlayerRespawning(Player player)
        {
            return _playerImplementation.IsPlayerRespawning(player);
        }

        public bool IsPlayerShooting(Player player)
        {
            return _playerImplementation.IsPlayerShooting(player);
        }

        public void KickPlayer(Player player)
        {
            _playerImplementation.KickPlayer(player);
        }

        public void KickPlayer(Player player, string reason)
        {
            _playerImplementation.KickPlayer(player, reason);
        }

        public void KickPlayerSilent(Player player)
        {
            _playerImplementation.KickPlayerSilent(player);
        }

        public void KickPlayerSilent(Player player, string reason)
        {
            _playerImplementation.KickPlayerSilent(player, reason);
        }

        /// <summary>
        /// The flag comes before the dictionary and name strings. speed defaults to 8 and is passed
        /// on explicitly.
        /// </summary>
        public void PlayPlayerAnimation(Player player, int flag, string animDict, string animName, float speed = 8)
        {
            _playerImplementation.PlayPlayerAnimation(player, flag, animDict, animName, speed);
        }

        public void PlayPlayerScenario(Player player, string scenarioName)
        {
            _playerImplementation.PlayPlayerScenario(player, scenarioName);
        }

        public void RemoveAllPlayerWeapons(Player player)
        {
            _playerImplementation.RemoveAllPlayerWeapons(player);
        }

        public void RemovePlayerWeapon(Player player, WeaponHash weapon)
        {
            _playerImplementation.RemovePlayerWeapon(player, weapon);
        }

        public void SetPlayerAccessory(Player player, int slot, int drawable, int texture)
        {
            _playerImplementation.SetPlayerAccessory(player, slot, drawable, texture);
        }

        public void SetPlayerArmor(Player player, int armor)
        {
            _playerImplementation.SetPlayerArmor(player, armor);
        }

        public void SetPlayerClothes(Player player, int slot, int drawable, int texture)
        {
            _playerImplementation.SetPlayerClothes(player, slot, drawable, texture);
        }

        public void SetPlayerEyeColor(Player player, byte color)
        {
            _playerImplementation.SetPlayerEyeColor(player, color);
        }

        public void SetPlayerFaceFeature(Player player, int id, float scale)
        {
            _playerImplementation.SetPlayerFaceFeature(player, id, scale);
        }

        /// <summary>
        /// The setter takes a color and a highlight color, while GetPlayerHairColor returns only
        /// one byte.
        /// </summary>
        public void SetPlayerHairColor(Player player, byte color, byte highlightColor)
        {
            _playerImplementation.SetPlayerHairColor(player, color, highlightColor);
        }

        /// <summary>
        /// Takes the full HeadBlend value. UpdatePlayerHeadBlend below sends only the three mix
        /// floats.
        /// </summary>
        public void SetPlayerHeadBlend(Player player, HeadBlend headblend)
        {
            _playerImplementation.SetPlayerHeadBlend(player, headblend);
        }

        public void SetPlayerHeadOverlay(Player player, int overlayId, HeadOverlay headOverlay)
        {
            _playerImplementation.SetPlayerHeadOverlay(player, overlayId, headOverlay);
        }

        public void SetPlayerHealth(Player player, int health)
        {
            _playerImplementation.SetPlayerHealth(player, health);
        }

        /// <summary>
        /// The vehicle is given by NetHandle, and seat is an int forwarded without a range check
        /// here.
        /// </summary>
        public void SetPlayerIntoVehicle(Player player, NetHandle vehicle, int seat)
        {
            _playerImplementation.SetPlayerIntoVehicle(player, vehicle, seat);
        }

        /// <summary>
        /// This is the only player setter here that returns a value. The bool comes straight from
        /// the implementation.
        /// </summary>
        public bool SetPlayerName(Player player, string newName)
        {
            return _playerImplementation.SetPlayerName(player, newName);
        }

        public void SetPlayerVelocity(Player player, Vector3 velocity)
        {
            _playerImplementation.SetPlayerVelocity(player, velocity);
        }

        public void SetPlayerWeaponAmmo(Player player, WeaponHash weaponHash, int ammo)
        {
            _playerImplementation.SetPlayerWeaponAmmo(player, weaponHash, ammo);
        }

        /// <summary>
        /// heading defaults to 0 and is forwarded explicitly with the position.
        /// </summary>
        public void SpawnPlayer(Player player, Vector3 pos, float heading = 0)
        {
            _playerImplementation.SpawnPlayer(player, pos, heading);
        }

        public void StopPlayerAnimation(Player player)
        {
            _playerImplementation.StopPlayerAnimation(player);
        }

        public void UpdatePlayerHeadBlend(Player player, float shapeMix, float skinMix, float thirdMix)
        {
            _playerImplementation.UpdatePlayerHeadBlend(player, shapeMix, skinMix, thirdMix);
        }

        public void WarpPlayerOutOfVehicle(Player player)
        {
            _playerImplementation.WarpPlayerOutOfVehicle(player);
        }

        /// <summary>
        /// Writes the ammo of the weapon currently in hand, without naming a weapon, unlike
        /// SetPlayerWeaponAmmo.
        /// </summary>
        public void SetPlayerCurrentWeaponAmmo(Player player, int value)
        {
            _playerImplementation.SetPlayerCurrentWeaponAmmo(player, value);
        }

        public int GetPlayerCurrentWeaponAmmo(Player player)
        {
            return _playerImplementation.GetPlayerCurrentWeaponAmmo(player);
        }

        /// <summary>
        /// The code string is forwarded to the implementation unchanged. This class does not
        /// inspect or alter it.
        /// </summary>
        public void Eval(Player player, string code)
        {
            _playerImplementation.Eval(player, code);
        }

        #endregion Player

        #region Pools

        /// <summary>
        /// This is the only pools member, and it returns the list without copying it.
        /// </summary>
        public List<Player> GetAllPlayers()
        {
            return _poolsImplementation.GetAllPlayers();
        }
        #endregion Pools

        #region Resource

        /// <summary>
        /// Methods taking a Script resolve against that script's own resource. Methods taking a
        /// resource string name one explicitly. Call forwards its arguments as the callee's params
        /// array and returns an uncast object.
        /// </summary>
        public object Call(Script scriptEngine, string className, string methodName, params object[] arguments)
        {
            return _resourceImplementation.Call(scriptEngine, className, methodName, arguments);
        }

        public bool DoesConfigExist(Script scriptEngine, string configName)
        {
            return _resourceImplementation.DoesConfigExist(scriptEngine, configName);
        }

        public bool DoesResourceExist(string resource)
        {
            return _resourceImplementation.DoesResourceExist(resource);
        }

        public string[] GetAllResources()
        {
            return _resourceImplementation.GetAllResources();
        }

        public string GetCurrentGamemode()
        {
            return _resourceImplementation.GetCurrentGamemode();
        }

        public string[] GetMapGamemodes(string resource)
        {
            return _resourceImplementation.GetMapGamemodes(resource);
        }

        public IEnumerable<string> GetMapsForGamemode(string gamemode)
        {
            return _resourceImplementation.GetMapsForGamemode(gamemode);
        }

        public string GetResourceAuthor(string resource)
        {
            return _resourceImplementation.GetResourceAuthor(resource);
        }

        /// <summary>
        /// Returns one CommandInfo for a named command. GetResourceCommandInfos returns them all
        /// for the resource.
        /// </summary>
        public CommandInfo GetResourceCommandInfo(string resource, string command)
        {
            return _resourceImplementation.GetResourceCommandInfo(resource, command);
        }

        public CommandInfo[] GetResourceCommandInfos(string resource)
        {
            return _resourceImplementation.GetResourceCommandInfos(resource);
        }

        public string[] GetResourceCommands(string resource)
        {
            return _resourceImplementation.GetResourceCommands(resource);
        }

        public string GetResourceDescription(string resource)
        {
            return _resourceImplementation.GetResourceDescription(resource);
        }

        public string GetResourceFolder(Script scriptEngine)
        {
            return _resourceImplementation.GetResourceFolder(scriptEngine);
        }

        public string GetResourceName(string resource)
        {
            return _resourceImplementation.GetResourceName(resource);
        }

        /// <summary>
        /// The caller picks T, and it is forwarded with the resource and setting names. How a
        /// stored value is converted to T is up to the implementation.
        /// </summary>
        public T GetResourceSetting<T>(string resource, string setting)
        {
            return _resourceImplementation.GetResourceSetting<T>(resource, setting);
        }

        public string GetResourceSettingDescription(string resource, string setting)
        {
            return _resourceImplementation.GetResourceSettingDescription(resource, setting);
        }

        public string[] GetResourceSettings(string resource)
        {
            return _resourceImplementation.GetResourceSettings(resource);
        }

        public ResourceType GetResourceType(string resource)
        {
            return _resourceImplementation.GetResourceType(resource);
        }

        public string GetResourceVersion(string resource)
        {
            return _resourceImplementation.GetResourceVersion(resource);
        }

        public string[] GetRunningResources()
        {
            return _resourceImplementation.GetRunningResources();
        }

        /// <summary>
        /// This is the script-scoped counterpart of GetResourceSetting&lt;T&gt;. It reads by script
        /// rather than by resource name.
        /// </summary>
        public T GetSetting<T>(Script scriptEngine, string settingName)
        {
            return _resourceImplementation.GetSetting<T>(scriptEngine, settingName);
        }

        public string GetThisResource(Script scriptEngine)
        {
            return _resourceImplementation.GetThisResource(scriptEngine);
        }

        public bool HasResourceSetting(string resource, string settingName)
        {
            return _resourceImplementation.HasResourceSetting(resource, settingName);
        }

        public bool HasSetting(Script scriptEngine, string settingName)
        {
            return _resourceImplementation.HasSetting(scriptEngine, settingName);
        }

        public bool IsResourceRunning(string resource)
        {
            return _resourceImplementation.IsResourceRunning(resource);
        }

        /// <summary>
        /// The path is forwarded unchanged. The XmlGroup result comes straight from the
        /// implementation.
        /// </summary>
        public XmlGroup LoadXml(string path)
        {
            return _resourceImplementation.LoadXml(path);
        }

        /// <summary>
        /// value is typed object, so value types arrive boxed, as with the data setters.
        /// </summary>
        public void SetResourceSetting(string resource, string setting, object value)
        {
            _resourceImplementation.SetResourceSetting(resource, setting, value);
        }

        public void SetSetting(Script scriptEngine, string settingName, object value)
        {
            _resourceImplementation.SetSetting(scriptEngine, settingName, value);
        }

        /// <summary>
        /// Start and stop return the implementation's bool. They take resource names, not Script
        /// instances.
        /// </summary>
        public bool StartResource(string resourceName)
        {
            return _resourceImplementation.StartResource(resourceName);
        }

        public bool StopResource(string name)
        {
            return _resourceImplementation.StopResource(name);
        }

        #endregion Resource

        #region Server

        public int GetMaxPlayers()
        {
            return _serverImplementation.GetMaxPlayers();
        }

        public string GetServerName()
        {
            return _serverImplementation.GetServerName();
        }

        public int GetServerPort()
        {
            return _serverImplementation.GetServerPort();
        }

        public bool IsPasswordProtected()
        {
            return _serverImplementation.IsPasswordProtected();
        }

        public void SetCommandErrorMessage(string msg)
        {
            _serverImplementation.SetCommandErrorMessage(msg);
        }

        /// <summary>
        /// heading defaults to 0, the same as SpawnPlayer and SpawnVehicle.
        /// </summary>
        public void SetDefaultSpawnLocation(Vector3 location, float heading = 0)
        {
            _serverImplementation.SetDefaultSpawnLocation(location, heading);
        }

        public void SetGamemodeName(string newName)
        {
            _serverImplementation.SetGamemodeName(newName);
        }

        /// <summary>
        /// These two toggles are separate. One covers command parameter parsing and the other
        /// covers remote event parameter parsing.
        /// </summary>
        public void SetLogCommandParamParserExceptions(bool value)
        {
            _serverImplementation.SetLogCommandParamParserExceptions(value);
        }

        public void SetLogRemoteEventParamParserExceptions(bool value)
        {
            _serverImplementation.SetLogRemoteEventParamParserExceptions(value);
        }

        #endregion Server

        #region TextLabel

        /// <summary>
        /// range and size are floats and font is an int. entitySeethrough defaults to false, and
        /// the dimension defaults to uint.MaxValue.
        /// </summary>
        public TextLabel CreateTextLabel(string text, Vector3 pos, float range, float size, int font, Color color, bool entitySeethrough = false, uint dimension = uint.MaxValue)
        {
            return _textLabelImplementation.CreateTextLabel(text, pos, range, size, font, color, entitySeethrough, dimension);
        }

        public Color GetTextLabelColor(NetHandle label)
        {
            return _textLabelImplementation.GetTextLabelColor(label);
        }

        public float GetTextLabelRange(NetHandle label)
        {
            return _textLabelImplementation.GetTextLabelRange(label);
        }

        public bool GetTextLabelSeethrough(NetHandle label)
        {
            return _textLabelImplementation.GetTextLabelSeethrough(label);
        }

        public string GetTextLabelText(NetHandle label)
        {
            return _textLabelImplementation.GetTextLabelText(label);
        }

        /// <summary>
        /// The color arguments go red, green, blue, alpha, with alpha last. This is the reverse of
        /// the alpha-first setters for checkpoints and markers.
        /// </summary>
        public void SetTextLabelColor(NetHandle label, int red, int green, int blue, int alpha)
        {
            _textLabelImplementation.SetTextLabelColor(label, red, green, blue, alpha);
        }

        public void SetTextLabelRange(NetHandle label, float newRange)
        {
            _textLabelImplementation.SetTextLabelRange(label, newRange);
        }

        public void SetTextLabelSeethrough(NetHandle label, bool seethrough)
        {
            _textLabelImplementation.SetTextLabelSeethrough(label, seethrough);
        }

        public void SetTextLabelText(NetHandle label, string newText)
        {
            _textLabelImplementation.SetTextLabelText(label, newText);
        }

        #endregion TextLabel

        #region Util

        /// <summary>
        /// A call with only text binds to this overload. C# prefers it over the params form, whose
        /// expanded form would need an empty array.
        /// </summary>
        public void ConsoleOutput(string text)
        {
            _utilImplementation.ConsoleOutput(text);
        }

        /// <summary>
        /// args is forwarded as the callee's params array, so the implementation sees the caller's
        /// elements directly.
        /// </summary>
        public void ConsoleOutput(string text, params object[] args)
        {
            _utilImplementation.ConsoleOutput(text, args);
        }

        /// <summary>
        /// Returns an uncast object. ToJson below takes any object and returns the string form.
        /// </summary>
        public object FromJson(string json)
        {
            return _utilImplementation.FromJson(json);
        }

        public WeaponComponent[] GetAllWeaponComponents(WeaponHash weapon)
        {
            return _utilImplementation.GetAllWeaponComponents(weapon);
        }

        /// <summary>
        /// Two different hashes are available: GetHashKey yields a uint, and GetHashSha256 yields a
        /// string. They are not interchangeable.
        /// </summary>
        public uint GetHashKey(string input)
        {
            return _utilImplementation.GetHashKey(input);
        }

        public string GetHashSha256(string input)
        {
            return _utilImplementation.GetHashSha256(input);
        }

        /// <summary>
        /// The name-to-model helpers return enum values. What an unknown name yields is decided by
        /// the implementation.
        /// </summary>
        public PedHash PedNameToModel(string modelName)
        {
            return _utilImplementation.PedNameToModel(modelName);
        }

        public PickupHash PickupNameToModel(string modelName)
        {
            return _utilImplementation.PickupNameToModel(modelName);
        }

        public string ToJson(object data)
        {
            return _utilImplementation.ToJson(data);
        }

        public VehicleHash VehicleNameToModel(string modelName)
        {
            return _utilImplementation.VehicleNameToModel(modelName);
        }

        public WeaponHash WeaponNameToModel(string modelName)
        {
            return _utilImplementation.WeaponNameToModel(modelName);
        }

        #endregion Util

        #region Vehicle

        /// <summary>
        /// There are six CreateVehicle overloads. The model comes as int, uint or VehicleHash, and
        /// rot as a float heading or a Vector3. The only overload taking Color colors uses a
        /// VehicleHash model and a float heading. No overload takes a uint model with a Vector3
        /// rotation. dimension defaults to 0 in all six, unlike the other Create methods.
        /// </summary>
        public Vehicle CreateVehicle(int model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public Vehicle CreateVehicle(int model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public Vehicle CreateVehicle(uint model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        /// <summary>
        /// color1 and color2 are Color values here. The otherwise identical VehicleHash overload
        /// below takes ints.
        /// </summary>
        public Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, Color color1, Color color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public Vehicle CreateVehicle(VehicleHash model, Vector3 pos, float rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        public Vehicle CreateVehicle(VehicleHash model, Vector3 pos, Vector3 rot, int color1, int color2, string numberPlate = "", byte alpha = 255, bool locked = false, bool engine = true, uint dimension = 0)
        {
            return _vehicleImplementation.CreateVehicle(model, pos, rot, color1, color2, numberPlate, alpha, locked, engine, dimension);
        }

        /// <summary>
        /// This is the only vehicle member here that takes a Vehicle object rather than a NetHandle
        /// or model.
        /// </summary>
        public void ExplodeVehicle(Vehicle vehicle)
        {
            _vehicleImplementation.ExplodeVehicle(vehicle);
        }

        public float GetVehicleBodyHealth(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleBodyHealth(vehicle);
        }

        public bool GetVehicleBulletproofTyres(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleBulletproofTyres(vehicle);
        }

        /// <summary>
        /// The model-level queries take a VehicleHash, not a spawned vehicle. The int class
        /// returned here is what GetVehicleClassName accepts.
        /// </summary>
        public int GetVehicleClass(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleClass(model);
        }

        public string GetVehicleClassName(int classId)
        {
            return _vehicleImplementation.GetVehicleClassName(classId);
        }

        /// <summary>
        /// The custom color getters return Color, while the setters below take three ints with no
        /// alpha.
        /// </summary>
        public Color GetVehicleCustomPrimaryColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleCustomPrimaryColor(vehicle);
        }

        public Color GetVehicleCustomSecondaryColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleCustomSecondaryColor(vehicle);
        }

        public int GetVehicleDashboardColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleDashboardColor(vehicle);
        }

        public string GetVehicleDisplayName(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleDisplayName(model);
        }

        /// <summary>
        /// The driver comes back typed as Entity, and occupants as a List&lt;Entity&gt;, not as
        /// Player.
        /// </summary>
        public Entity GetVehicleDriver(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleDriver(vehicle);
        }

        /// <summary>
        /// Body, engine and overall health are separate floats, each with its own setter. No setter
        /// clamps the value here.
        /// </summary>
        public float GetVehicleEngineHealth(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleEngineHealth(vehicle);
        }

        public float GetVehicleEnginePowerMultiplier(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleEnginePowerMultiplier(vehicle);
        }

        public bool GetVehicleEngineStatus(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleEngineStatus(vehicle);
        }

        public float GetVehicleEngineTorqueMultiplier(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleEngineTorqueMultiplier(vehicle);
        }

        public bool GetVehicleExtra(NetHandle vehicle, int slot)
        {
            return _vehicleImplementation.GetVehicleExtra(vehicle, slot);
        }

        public float GetVehicleHealth(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleHealth(vehicle);
        }

        public int GetVehicleLivery(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleLivery(vehicle);
        }

        public bool GetVehicleLocked(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleLocked(vehicle);
        }

        public float GetVehicleMaxAcceleration(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleMaxAcceleration(model);
        }

        public float GetVehicleMaxBraking(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleMaxBraking(model);
        }

        public int GetVehicleMaxPassengers(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleMaxPassengers(model);
        }

        public float GetVehicleMaxSpeed(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleMaxSpeed(model);
        }

        public float GetVehicleMaxTraction(VehicleHash model)
        {
            return _vehicleImplementation.GetVehicleMaxTraction(model);
        }

        /// <summary>
        /// The getter takes a slot, the setter a modType and mod, and RemoveVehicleMod only the
        /// modType.
        /// </summary>
        public int GetVehicleMod(NetHandle vehicle, int slot)
        {
            return _vehicleImplementation.GetVehicleMod(vehicle, slot);
        }

        /// <summary>
        /// The neon color is read as a Color but set as three ints r, g, b.
        /// </summary>
        public Color GetVehicleNeonColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleNeonColor(vehicle);
        }

        public bool GetVehicleNeonState(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleNeonState(vehicle);
        }

        public string GetVehicleNumberPlate(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleNumberPlate(vehicle);
        }

        public int GetVehicleNumberPlateStyle(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleNumberPlateStyle(vehicle);
        }

        public List<Entity> GetVehicleOccupants(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleOccupants(vehicle);
        }

        public int GetVehiclePearlescentColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehiclePearlescentColor(vehicle);
        }

        public int GetVehiclePrimaryColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehiclePrimaryColor(vehicle);
        }

        /// <summary>
        /// The getter returns a VehiclePaint, while SetVehiclePrimaryPaint takes paintType and
        /// color as ints.
        /// </summary>
        public VehiclePaint GetVehiclePrimaryPaint(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehiclePrimaryPaint(vehicle);
        }

        public int GetVehicleSecondaryColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleSecondaryColor(vehicle);
        }

        public VehiclePaint GetVehicleSecondaryPaint(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleSecondaryPaint(vehicle);
        }

        public bool GetVehicleSirenState(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleSirenState(vehicle);
        }

        public bool GetVehicleSpecialLightStatus(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleSpecialLightStatus(vehicle);
        }

        /// <summary>
        /// GetVehicleTrailer and GetVehicleTraileredBy read the link from both ends, each returning
        /// a Vehicle.
        /// </summary>
        public Vehicle GetVehicleTrailer(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleTrailer(vehicle);
        }

        public Vehicle GetVehicleTraileredBy(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleTraileredBy(vehicle);
        }

        public int GetVehicleTrimColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleTrimColor(vehicle);
        }

        public Color GetVehicleTyreSmokeColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleTyreSmokeColor(vehicle);
        }

        public int GetVehicleWheelColor(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleWheelColor(vehicle);
        }

        public int GetVehicleWheelType(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleWheelType(vehicle);
        }

        public int GetVehicleWindowTint(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleWindowTint(vehicle);
        }

        public void RemoveVehicleMod(NetHandle vehicle, int modType)
        {
            _vehicleImplementation.RemoveVehicleMod(vehicle, modType);
        }

        public void RepairVehicle(NetHandle vehicle)
        {
            _vehicleImplementation.RepairVehicle(vehicle);
        }

        /// <summary>
        /// Takes an existing vehicle handle with a position, and heading defaults to 0.
        /// </summary>
        public void SpawnVehicle(NetHandle vehicle, Vector3 position, float heading = 0)
        {
            _vehicleImplementation.SpawnVehicle(vehicle, position, heading);
        }

        public void SetVehicleBodyHealth(NetHandle vehicle, float health)
        {
            _vehicleImplementation.SetVehicleBodyHealth(vehicle, health);
        }

        public void SetVehicleBulletproofTyres(NetHandle vehicle, bool state)
        {
            _vehicleImplementation.SetVehicleBulletproofTyres(vehicle, state);
        }

        public void SetVehicleCustomPrimaryColor(NetHandle vehicle, int red, int green, int blue)
        {
            _vehicleImplementation.SetVehicleCustomPrimaryColor(vehicle, red, green, blue);
        }

        public void SetVehicleCustomSecondaryColor(NetHandle vehicle, int red, int green, int blue)
        {
            _vehicleImplementation.SetVehicleCustomSecondaryColor(vehicle, red, green, blue);
        }

        public void SetVehicleDashboardColor(NetHandle vehicle, int type)
        {
            _vehicleImplementation.SetVehicleDashboardColor(vehicle, type);
        }

        public void SetVehicleEngineHealth(NetHandle vehicle, float health)
        {
            _vehicleImplementation.SetVehicleEngineHealth(vehicle, health);
        }

        public void SetVehicleEnginePowerMultiplier(NetHandle vehicle, float mult)
        {
            _vehicleImplementation.SetVehicleEnginePowerMultiplier(vehicle, mult);
        }

        public void SetVehicleEngineStatus(NetHandle vehicle, bool turnedOn)
        {
            _vehicleImplementation.SetVehicleEngineStatus(vehicle, turnedOn);
        }

        public void SetVehicleEngineTorqueMultiplier(NetHandle vehicle, float mult)
        {
            _vehicleImplementation.SetVehicleEngineTorqueMultiplier(vehicle, mult);
        }

        public void SetVehicleExtra(NetHandle vehicle, int slot, bool enabled)
        {
            _vehicleImplementation.SetVehicleExtra(vehicle, slot, enabled);
        }

        public void SetVehicleHealth(NetHandle vehicle, float health)
        {
            _vehicleImplementation.SetVehicleHealth(vehicle, health);
        }

        public void SetVehicleLivery(NetHandle vehicle, int livery)
        {
            _vehicleImplementation.SetVehicleLivery(vehicle, livery);
        }

        public void SetVehicleLocked(NetHandle vehicle, bool locked)
        {
            _vehicleImplementation.SetVehicleLocked(vehicle, locked);
        }

        public void SetVehicleMod(NetHandle vehicle, int modType, int mod)
        {
            _vehicleImplementation.SetVehicleMod(vehicle, modType, mod);
        }

        /// <summary>
        /// The setter and getter for custom tires share a single field.
        /// </summary>
        public void SetVehicleCustomTires(NetHandle vehicle, bool toggle)
        {
            _vehicleImplementation.SetVehicleCustomTires(vehicle, toggle);
        }

        public bool GetVehicleCustomTires(NetHandle vehicle)
        {
            return _vehicleImplementation.GetVehicleCustomTires(vehicle);
        }
        public void SetVehicleNeonColor(NetHandle vehicle, int r, int g, int b)
        {
            _vehicleImplementation.SetVehicleNeonColor(vehicle, r, g, b);
        }

        public void SetVehicleNeonState(NetHandle vehicle, bool turnedOn)
        {
            _vehicleImplementation.SetVehicleNeonState(vehicle, turnedOn);
        }

        public void SetVehicleNumberPlate(NetHandle vehicle, string plate)
        {
            _vehicleImplementation.SetVehicleNumberPlate(vehicle, plate);
        }

        public void SetVehicleNumberPlateStyle(NetHandle vehicle, int style)
        {
            _vehicleImplementation.SetVehicleNumberPlateStyle(vehicle, style);
        }

        public void SetVehiclePearlescentColor(NetHandle vehicle, int color)
        {
            _vehicleImplementation.SetVehiclePearlescentColor(vehicle, color);
        }

        public void SetVehiclePrimaryColor(NetHandle vehicle, int color)
        {
            _vehicleImplementation.SetVehiclePrimaryColor(vehicle, color);
        }

        public void SetVehiclePrimaryPaint(NetHandle vehicle, int paintType, int color)
        {
            _vehicleImplementation.SetVehiclePrimaryPaint(vehicle, paintType, color);
        }

        public void SetVehicleSecondaryColor(NetHandle vehicle, int color)
        {
            _vehicleImplementation.SetVehicleSecondaryColor(vehicle, color);
        }

        public void SetVehicleSecondaryPaint(NetHandle vehicle, int paintType, int color)
        {
            _vehicleImplementation.SetVehicleSecondaryPaint(vehicle, paintType, color);
        }

        public void SetVehicleSirenState(NetHandle vehicle, bool state)
        {
            _vehicleImplementation.SetVehicleSirenState(vehicle, state);
        }

        public void SetVehicleSpecialLightStatus(NetHandle vehicle, bool turnedOn)
        {
            _vehicleImplementation.SetVehicleSpecialLightStatus(vehicle, turnedOn);
        }

        public void SetVehicleTrimColor(NetHandle vehicle, int type)
        {
            _vehicleImplementation.SetVehicleTrimColor(vehicle, type);
        }

        /// <summary>
        /// Takes a Color, unlike the three-int setters for custom and neon colors.
        /// </summary>
        public void SetVehicleTyreSmokeColor(NetHandle vehicle, Color color)
        {
            _vehicleImplementation.SetVehicleTyreSmokeColor(vehicle, color);
        }

        public void SetVehicleWheelColor(NetHandle vehicle, int color)
        {
            _vehicleImplementation.SetVehicleWheelColor(vehicle, color);
        }

        public void SetVehicleWheelType(NetHandle vehicle, int type)
        {
            _vehicleImplementation.SetVehicleWheelType(vehicle, type);
        }

        public void SetVehicleWindowTint(NetHandle vehicle, int type)
        {
            _vehicleImplementation.SetVehicleWindowTint(vehicle, type);
        }

        #endregion Vehicle

        #region World

        /// <summary>
        /// The time is read as a TimeSpan but set by SetTime as separate hours, minutes and
        /// seconds.
        /// </summary>
        public TimeSpan GetTime()
        {
            return _worldImplementation.GetTime();
        }

        public Weather GetWeather()
        {
            return _worldImplementation.GetWeather();
        }

        public void RemoveIpl(string iplName)
        {
            _worldImplementation.RemoveIpl(iplName);
        }

        public void RequestIpl(string iplName)
        {
            _worldImplementation.RequestIpl(iplName);
        }

        public void ResetIplList()
        {
            _worldImplementation.ResetIplList();
        }

        public void SetTime(int hours, int minutes, int seconds)
        {
            _worldImplementation.SetTime(hours, minutes, seconds);
        }

        /// <summary>
        /// The weather comes as a string or a Weather value. Both forms go to the same field.
        /// </summary>
        public void SetWeather(string weather)
        {
            _worldImplementation.SetWeather(weather);
        }

        public void SetWeather(Weather weather)
        {
            _worldImplementation.SetWeather(weather);
        }

        /// <summary>
        /// Has the same int/uint modelHash split as elsewhere. This version is not tied to a
        /// player, unlike DeletePlayerWorldProp.
        /// </summary>
        public void DeleteWorldProp(uint modelHash, Vector3 position, float radius)
        {
            _worldImplementation.DeleteWorldProp(modelHash, position, radius);
        }

        public void DeleteWorldProp(int modelHash, Vector3 position, float radius)
        {
            _worldImplementation.DeleteWorldProp(modelHash, position, radius);
        }

        #endregion World

        #region IACL

        /// <summary>
        /// The player and command name are forwarded, and the bool result comes from the ACL
        /// implementation.
        /// </summary>
        public bool DoesPlayerHaveAccessToCommand(Player player, string cmd)
        {
            return _aclImplementation.DoesPlayerHaveAccessToCommand(player, cmd);
        }

        public string GetPlayerAclGroup(Player player)
        {
            return _aclImplementation.GetPlayerAclGroup(player);
        }

        public bool IsAclEnabled()
        {
            return _aclImplementation.IsAclEnabled();
        }

        public bool IsPlayerLoggedIn(Player player)
        {
            return _aclImplementation.IsPlayerLoggedIn(player);
        }

        /// <summary>
        /// The password is forwarded unchanged, and the LoginResult comes straight from the
        /// implementation.
        /// </summary>
        public LoginResult LoginPlayer(Player player, string password)
        {
            return _aclImplementation.LoginPlayer(player, password);
        }

        /// <summary>
        /// Takes only the player. IsPlayerLoggedIn reads the state this call changes, through the
        /// same field.
        /// </summary>
        public void LogoutPlayer(Player player)
        {
            _aclImplementation.LogoutPlayer(player);
        }

        #endregion
    }
}
