/*
 * Performs entity operations by NetHandle, passing the handle's value and its type cast to byte to
 * native Rage calls. Players are handled apart in three places. Deleting one does nothing.
 * Rotation maps to heading alone. Reading rotation gives back only a Z component. Deletion also
 * runs only on the main thread and clears colshape events before the native delete.
 */
using System;
using ZenveRexAPI;
using Bootstrapper;
using static Bootstrapper.EventInternalClass;
using ZenveRexMethods;
using System.Runtime.InteropServices;
using RAGE;
using System.Threading;

namespace ZenveRexMethods
{
    public class Entity : Clean, IEntity
    {
        public EntityType GetEntityType(NetHandle handle)
        {
            // The type is read from the handle itself, with no native call.
            return handle.Type;
        }

        public T GetEntityFromHandle<T>(NetHandle handle)
        {
            // The entity is boxed through object so it can be cast to T. If T does not match the
            // entity's runtime type, the cast throws InvalidCastException.
            return (T) (object) RAGE.EntityManager.GetAt(handle.Type, handle.Value);
        }

        public bool DoesEntityExistForPlayer(ZenveRexAPI.Player player, NetHandle entity)
        {
            return Rage.DoesEntityExistForPlayer(player.Handle.Value, entity.Value, (byte) entity.Type);
        }

        public void SetEntityTransparency(NetHandle entity, int newAlpha)
        {
            // The alpha is cast to byte, which keeps only its low 8 bits. For example, 300 becomes
            // 44 and -1 becomes 255.
            Rage.SetEntityTransparency(entity.Value, (byte)entity.Type, (byte)newAlpha);
        }

        public byte GetEntityTransparency(NetHandle entity)
        {
            return Rage.GetEntityTransparency(entity.Value, (byte) entity.Type);
        }

        public void SetEntityDimension(NetHandle entity, uint dimension)
        {
            Rage.SetEntityDimension(entity.Value, (byte) entity.Type, dimension);
        }

        public uint GetEntityDimension(NetHandle entity)
        {
            return Rage.GetEntityDimension(entity.Value, (byte)entity.Type);
        }

        public void DeleteEntity(NetHandle netHandle)
        {
            // Off the main thread, deletion is reported through API.NotThreadSafeFunc and nothing
            // is deleted.
            if (Thread.CurrentThread.ManagedThreadId != NAPI.MainThreadId)
            {
                API.NotThreadSafeFunc("DeleteEntity");

                return;
            }
            
            // Player handles return silently, so players are never deleted here.
            if(netHandle.Type == EntityType.Player) return;

            if (netHandle.Type == EntityType.Colshape)
            {
                // Colshape events for this id are cleared before the native delete, while the id
                // still refers to this colshape.
                ZenveRexAPI.ColShape.DeleteEvents(netHandle.Value);
            }

            Rage.DeleteEntity(netHandle.Value, (byte) netHandle.Type);
        }

        public bool DoesEntityExist(NetHandle entity)
        {
            return Rage.DoesEntityExist(entity.Value, (byte) entity.Type);
        }

        public void SetEntityRotation(NetHandle netHandle, Vector3 newRotation)
        {
            if (netHandle.Type == EntityType.Player)
            {
                // Players take only a heading, so X and Y of the new rotation are dropped.
                Rage.SetPlayerHeading(netHandle.Value, newRotation.Z);
                return;
            }

            Rage.SetEntityRotation(netHandle.Value, (byte) netHandle.Type, newRotation.X, newRotation.Y, newRotation.Z);
        }

        public Vector3 GetEntityPosition(NetHandle entity)
        {
            return Rage.GetEntityPosition(entity.Value, (byte) entity.Type);
        }

        public Vector3 GetEntityRotation(NetHandle entity)
        {
            if (entity.Type != EntityType.Player)
            {
                return Rage.GetEntityRotation(entity.Value, (byte) entity.Type);
            }

            // A player's rotation is rebuilt from its heading alone, with X and Y set to 0. A
            // value set through SetEntityRotation therefore comes back as (0, 0, Z).
            return new Vector3(0f, 0f, Rage.GetPlayerHeading(entity.Value));
        }

        public Vector3 GetEntityVelocity(NetHandle entity)
        {
            // The native call returns a pointer, which is marshalled into a Vector3 struct.
            return Marshal.PtrToStructure<Vector3>(Rage.GetEntityVelocity(entity.Value, (byte) entity.Type));
        }

        public void SetEntityVelocity(NetHandle netHandle, Vector3 newVelocity)
        {
            Rage.SetEntityVelocity(netHandle.Value, (byte) netHandle.Type, newVelocity.X, newVelocity.Y, newVelocity.Z);
        }

        public void SetEntityPosition(NetHandle netHandle, Vector3 newPosition)
        {
            Rage.SetEntityPosition(netHandle.Value, (byte) netHandle.Type, newPosition.X, newPosition.Y, newPosition.Z);
        }

        public uint GetEntityModel(NetHandle ent)
        {
            return Rage.GetEntityModel(ent.Value, (byte) ent.Type);
        }

        public void SetEntityModel(NetHandle handle, uint modelHash)
        {
            Rage.SetEntityModel(handle.Value, (byte) handle.Type, modelHash);
        }

        public void SetEntityModel(NetHandle handle, int modelHash)
        {
            // In the default unchecked context, the cast keeps the bits, so a negative hash such
            // as -1 becomes 4294967295.
            Rage.SetEntityModel(handle.Value, (byte) handle.Type, (uint) modelHash);
        }
    }
}
