/*
 * Adapts the per-player server calls to the IPlayer interface, mostly by forwarding each call to a
 * static Rage method keyed by the player's handle value. Values that come back as pointers are
 * read with Marshal into structs or strings. Bulk setters flatten dictionaries or arrays of C#
 * values into parallel arrays, so that one Rage call carries many items. Velocity and player
 * lookups go through NAPI.Entity and NAPI.Pools instead. The class keeps no state of its own, and
 * the deprecated members only print a notice.
 */
using ZenveRexAPI;
using VelsaRia;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System;
using Bootstrapper;
using RAGE;

namespace ZenveRexMethods
{
    public class Player : Clean, IPlayer
    {
        /// <summary>
        /// The cast to uint keeps the bit pattern in an unchecked context, so a signed hash such as
        /// -1 becomes 4294967295. That lets int hashes reach the same Rage.RemoveObject call as the
        /// uint overload below.
        /// </summary>
        public void DeletePlayerWorldProp(ZenveRexAPI.Player player, int modelHash, Vector3 position, float radius)
        {
            Rage.RemoveObject(player.Handle.Value, (uint)modelHash, position.X, position.Y, position.Z, radius);
        }
        public void DeletePlayerWorldProp(ZenveRexAPI.Player player, uint modelHash, Vector3 position, float radius)
        {
            Rage.RemoveObject(player.Handle.Value, modelHash, position.X, position.Y, position.Z, radius);
        }
        /// <summary>
        /// Heading defaults to 0, and the position is split into separate X, Y and Z floats for the
        /// Rage call.
        /// </summary>
        public void SpawnPlayer(ZenveRexAPI.Player player, Vector3 pos, float heading = 0)
        {
            Rage.SpawnPlayer(player.Handle.Value, pos.X, pos.Y, pos.Z, heading);
        }

        public ZenveRexAPI.Vehicle GetPlayerVehicle(ZenveRexAPI.Player player)
        {
            // Rage reports "no vehicle" as ushort.MaxValue (65535). Any other id is resolved
            // through RAGE.Entities.Vehicles, and the sentinel turns into a null result.
            ushort id = Rage.GetPlayerVehicleId(player.Handle.Value);

            if (id != ushort.MaxValue)
                return RAGE.Entities.Vehicles.GetAt(id);

            return null;
        }
        public HeadOverlay GetPlayerHeadOverlay(ZenveRexAPI.Player player, int overlayId)
        {
            // The returned pointer is copied field by field into a HeadOverlay, so that struct's
            // managed layout must match what Rage writes at the pointer.
            var ptr = Rage.GetPlayerHeadOverlay(player.Handle.Value, overlayId);
            return Marshal.PtrToStructure<HeadOverlay>(ptr);
        }

        public void SetPlayerHeadOverlay(ZenveRexAPI.Player player, int overlayId, HeadOverlay headOverlay)
        {
            Rage.SetPlayerHeadOverlay(player.Handle.Value, overlayId, headOverlay.Index, headOverlay.Opacity, headOverlay.Color, headOverlay.SecondaryColor);
        }

        /// <summary>
        /// Reads the blend the same way as the overlay getter: Rage returns a pointer and Marshal
        /// copies it into a HeadBlend.
        /// </summary>
        public HeadBlend GetPlayerHeadBlend(ZenveRexAPI.Player player)
        {
            var ptr = Rage.GetPlayerHeadBlend(player.Handle.Value);
            return Marshal.PtrToStructure<HeadBlend>(ptr);
        }

        public void SetPlayerHeadBlend(ZenveRexAPI.Player player, HeadBlend headblend)
        {
            // The nine HeadBlend fields are passed in order: the three shapes, then the three
            // skins, then the three mix values.
            Rage.SetPlayerHeadBlend(player.Handle.Value, headblend.ShapeFirst, headblend.ShapeSecond, headblend.ShapeThird, headblend.SkinFirst, headblend.SkinSecond, headblend.SkinThird, headblend.ShapeMix, headblend.SkinMix, headblend.ThirdMix);
        }

        /// <summary>
        /// Sends the whole appearance in one Rage call by flattening the overlay dictionary and the
        /// decoration array into parallel arrays. A null dictionary, array or faceFeatures throws
        /// NullReferenceException before any call is made, because .Count and .Length are read
        /// first.
        /// </summary>
        public void SetPlayerCustomization(ZenveRexAPI.Player player, bool gender, HeadBlend headblend, byte eyeColor, byte hairColor, byte highlightColor, float[] faceFeatures, Dictionary<int, HeadOverlay> headOverlays, Decoration[] decorations)
        {
            int headOverlaysLength = headOverlays.Count;

            byte[] headOverlaysIndexes = new byte[headOverlaysLength];
            float[] headOverlaysOpacities = new float[headOverlaysLength];
            byte[] headOverlaysColors = new byte[headOverlaysLength];
            byte[] headOverlaysSecondaryColors = new byte[headOverlaysLength];

            // Dictionary enumerates Values in the same order as Keys, so element i of the four
            // arrays belongs to key i of the keys array built in the call. For example, {2: A, 5:
            // B} gives keys [2, 5] and indexes [A.Index, B.Index].
            var headOverlayValues = headOverlays.Values.ToArray();

            for (int i = 0; i < headOverlayValues.Length; i++)
            {
                var headOverlay = headOverlayValues[i];

                headOverlaysIndexes[i] = headOverlay.Index;
                headOverlaysOpacities[i] = headOverlay.Opacity;
                headOverlaysColors[i] = headOverlay.Color;
                headOverlaysSecondaryColors[i] = headOverlay.SecondaryColor;
            }

            // Each Decoration is split into two parallel uint arrays, so collection i and overlay
            // i together describe one decoration.
            int decorationsLength = decorations.Length;
            uint[] decorationsCollections = new uint[decorationsLength];
            uint[] decorationsOverlays = new uint[decorationsLength];

            for (int i = 0; i < decorationsLength; i++)
            {
                decorationsCollections[i] = decorations[i].Collection;
                decorationsOverlays[i] = decorations[i].Overlay;
            }

            // An empty array is replaced by 20 zeros so that Rage gets a filled buffer. A
            // non-empty array of any length is passed through as it is.
            if (faceFeatures.Length == 0)
            {
                faceFeatures = new float[20];
            }

            // The counts passed (headOverlaysLength, decorationsLength) are the array lengths the
            // Rage side is told to read.
            Rage.SetPlayerCustomization(player.Handle.Value, gender, headblend.ShapeFirst, headblend.ShapeSecond, headblend.ShapeThird,
                headblend.SkinFirst, headblend.SkinSecond, headblend.SkinThird, headblend.ShapeMix, headblend.SkinMix, headblend.ThirdMix,
                eyeColor, hairColor, highlightColor, faceFeatures, headOverlaysLength, headOverlays.Keys.ToArray(), headOverlaysIndexes, headOverlaysOpacities, headOverlaysColors, headOverlaysSecondaryColors,
                decorationsLength, decorationsCollections, decorationsOverlays);
        }

        /// <summary>
        /// Changes only the three mix weights. The shape and skin ids set through
        /// SetPlayerHeadBlend are not passed here.
        /// </summary>
        public void UpdatePlayerHeadBlend(ZenveRexAPI.Player player, float shapeMix, float skinMix, float thirdMix)
        {
            Rage.UpdatePlayerHeadBlend(player.Handle.Value, shapeMix, skinMix, thirdMix);
        }

        public void SetPlayerEyeColor(ZenveRexAPI.Player player, byte color)
        {
            Rage.SetPlayerEyeColor(player.Handle.Value, color);
        }

        public byte GetPlayerEyeColor(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerEyeColor(player.Handle.Value);
        }

        public byte GetPlayerHairColor(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerHairColor(player.Handle.Value);
        }

        public void SetPlayerHairColor(ZenveRexAPI.Player player, byte color, byte highlightColor)
        {
            Rage.SetPlayerHairColor(player.Handle.Value, color, highlightColor);
        }

        public float GetPlayerFaceFeature(ZenveRexAPI.Player player, int id)
        {
            return Rage.GetPlayerFaceFeature(player.Handle.Value, id);
        }

        public void SetPlayerFaceFeature(ZenveRexAPI.Player player, int id, float scale)
        {
            Rage.SetPlayerFaceFeature(player.Handle.Value, id, scale);
        }

        public Color GetPlayerHeadBlendPaletteColor(ZenveRexAPI.Player player, int id)
        {
            // The palette colour arrives as an int and is wrapped in Color. The setter below
            // converts it back with ToInt32, so a read then a write passes the same int value
            // back.
            return new Color(Rage.GetPlayerHeadBlendPaletteColor(player.Handle.Value, id));
        }

        public void SetPlayerHeadBlendPaletteColor(ZenveRexAPI.Player player, int id, Color color)
        {
            Rage.SetPlayerHeadBlendPaletteColor(player.Handle.Value, id, color.ToInt32());
        }

        public void RemovePlayerHeadBlendPaletteColor(ZenveRexAPI.Player player, int id)
        {
            Rage.RemovePlayerHeadBlendPaletteColor(player.Handle.Value, id);
        }

        public void ClearPlayerDecorations(ZenveRexAPI.Player player)
        {
            Rage.ClearPlayerDecorations(player.Handle.Value);
        }

        public void SetPlayerDecoration(ZenveRexAPI.Player player, Decoration decoration)
        {
            Rage.SetPlayerDecoration(player.Handle.Value, decoration.Collection, decoration.Overlay);
        }

        public void RemovePlayerDecoration(ZenveRexAPI.Player player, Decoration decoration)
        {
            Rage.RemovePlayerDecoration(player.Handle.Value, decoration.Collection, decoration.Overlay);
        }

        /// <summary>
        /// The array overload flattens the decorations into collection/overlay arrays and sends
        /// them in one SetPlayerDecorations call, instead of one call per decoration.
        /// </summary>
        public void SetPlayerDecoration(ZenveRexAPI.Player player, Decoration[] decoration)
        {
            int len = decoration.Length;
            uint[] collections = new uint[len];
            uint[] overlays = new uint[len];

            for (int i = 0; i < len; i++)
            {
                collections[i] = decoration[i].Collection;
                overlays[i] = decoration[i].Overlay;
            }

            Rage.SetPlayerDecorations(player.Handle.Value, len, collections, overlays);
        }

        public int GetPlayerHealth(ZenveRexAPI.Player player)
        {
            // The Rage value is cast to int, so callers such as IsPlayerDead compare the converted
            // number.
            return (int)Rage.GetPlayerHealth(player.Handle.Value);
        }

        public void SetPlayerArmor(ZenveRexAPI.Player player, int armor)
        {
            Rage.SetPlayerArmour(player.Handle.Value, armor);
        }

        public int GetPlayerArmor(ZenveRexAPI.Player player)
        {
            return (int)Rage.GetPlayerArmour(player.Handle.Value);
        }

        public void SetPlayerHealth(ZenveRexAPI.Player player, int health)
        {
            Rage.SetPlayerHealth(player.Handle.Value, health);
        }
        public void SetPlayerIntoVehicle(ZenveRexAPI.Player player, NetHandle vehicle, int seat)
        {
            // The seat is narrowed to byte; in an unchecked context -1 becomes 255 and 256 becomes
            // 0.
            Rage.PutPlayerIntoVehicle(player.Handle.Value, vehicle.Value, (byte)seat);
        }
        public void WarpPlayerOutOfVehicle(ZenveRexAPI.Player player)
        {
            Rage.RemovePlayerFromVehicle(player.Handle.Value);
        }
        public string GetPlayerAddress(ZenveRexAPI.Player player)
        {
            // The address is decoded as ANSI, while the name, serial and the value read by
            // GetPlayerSocialClubName are decoded as UTF-8.
            return Marshal.PtrToStringAnsi(Rage.GetPlayerIp(player.Handle.Value));
        }
        public void KickPlayer(ZenveRexAPI.Player player, string reason)
        {
            Rage.KickPlayer(player.Handle.Value, reason);
        }
        /// <summary>
        /// The overloads without a reason pass an empty string to the same Rage call as their
        /// reason-taking twins; the silent-kick and ban pairs below follow the same pattern.
        /// </summary>
        public void KickPlayer(ZenveRexAPI.Player player)
        {
            Rage.KickPlayer(player.Handle.Value, "");
        }
        public void KickPlayerSilent(ZenveRexAPI.Player player, string reason)
        {
            Rage.KickPlayerSilent(player.Handle.Value, reason);
        }
        public void KickPlayerSilent(ZenveRexAPI.Player player)
        {
            Rage.KickPlayerSilent(player.Handle.Value, "");
        }
        public void BanPlayer(ZenveRexAPI.Player player, string reason)
        {
            Rage.BanPlayer(player.Handle.Value, reason);
        }
        public void BanPlayer(ZenveRexAPI.Player player)
        {
            Rage.BanPlayer(player.Handle.Value, "");
        }

        public WeaponHash[] GetPlayerWeapons(ZenveRexAPI.Player player)
        {
            API.NotImplementedFunc(nameof(GetPlayerWeapons));
            return null;
        }
        public WeaponHash GetPlayerCurrentWeapon(ZenveRexAPI.Player player)
        {
            // The cast to WeaponHash accepts any uint, so a hash that has no enum member still
            // comes back as an unnamed WeaponHash value.
            return (WeaponHash)Rage.GetPlayerCurrentWeapon(player.Handle.Value);
        }
        public void SetPlayerCurrentWeapon(ZenveRexAPI.Player player, WeaponHash weapon)
        {
            Rage.SetPlayerCurrentWeapon(player.Handle.Value, (uint)weapon);
        }
        public void SetPlayerCurrentWeapon(ZenveRexAPI.Player player, uint weapon)
        {
            Rage.SetPlayerCurrentWeapon(player.Handle.Value, weapon);
        }
        public int GetPlayerCurrentWeaponAmmo(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerCurrentWeaponAmmo(player.Handle.Value);
        }
        public void Eval(ZenveRexAPI.Player player, string code)
        {
            // The code string is forwarded to Rage.EvalPlayer unchanged for that one player.
            Rage.EvalPlayer(player.Handle.Value, code);
        }
        public void SetPlayerCurrentWeaponAmmo(ZenveRexAPI.Player player, int value)
        {
            Rage.SetPlayerCurrentWeaponAmmo(player.Handle.Value, value);
        }
        public void GivePlayerWeapon(ZenveRexAPI.Player player, WeaponHash weaponHash, int ammo)
        {
            Rage.GivePlayerWeapon(player.Handle.Value, (uint)weaponHash, ammo);
        }
        public int GetPlayerWeaponAmmo(ZenveRexAPI.Player player, WeaponHash weaponHash)
        {
            return Rage.GetPlayerWeaponAmmo(player.Handle.Value, (uint)weaponHash);
        }
        public void SetPlayerWeaponAmmo(ZenveRexAPI.Player player, WeaponHash weaponHash, int ammo)
        {
            Rage.SetPlayerWeaponAmmo(player.Handle.Value, (uint)weaponHash, ammo);
        }
        public void RemovePlayerWeapon(ZenveRexAPI.Player player, WeaponHash weapon)
        {
            Rage.RemovePlayerWeapon(player.Handle.Value, (uint)weapon);
        }
        /// <summary>
        /// The uint overloads from here down mirror the WeaponHash ones above, so raw hashes skip
        /// the enum cast.
        /// </summary>
        public void GivePlayerWeapon(ZenveRexAPI.Player player, uint weaponHash, int ammo)
        {
            Rage.GivePlayerWeapon(player.Handle.Value, weaponHash, ammo);
        }
        public int GetPlayerWeaponAmmo(ZenveRexAPI.Player player, uint weaponHash)
        {
            return Rage.GetPlayerWeaponAmmo(player.Handle.Value, weaponHash);
        }
        public void SetPlayerWeaponAmmo(ZenveRexAPI.Player player, uint weaponHash, int ammo)
        {
            Rage.SetPlayerWeaponAmmo(player.Handle.Value, weaponHash, ammo);
        }
        public void RemovePlayerWeapon(ZenveRexAPI.Player player, uint weapon)
        {
            Rage.RemovePlayerWeapon(player.Handle.Value, weapon);
        }
        public void RemoveAllPlayerWeapons(ZenveRexAPI.Player player)
        {
            Rage.RemoveAllPlayerWeapons(player.Handle.Value);
        }
        public string GetPlayerSocialClubName(ZenveRexAPI.Player player)
        {
            return Marshal.PtrToStringUTF8(Rage.GetPlayerSocialClub(player.Handle.Value));
        }
        public ulong GetPlayerSocialClubId(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerSocialClubId(player.Handle.Value);
        }
        public string GetPlayerSerial(ZenveRexAPI.Player player)
        {
            return Marshal.PtrToStringUTF8(Rage.GetPlayerSerial(player.Handle.Value));
        }

        public string GetPlayerName(ZenveRexAPI.Player player)
        {
            return Marshal.PtrToStringUTF8(Rage.GetPlayerName(player.Handle.Value));
        }

        public Vector3 GetPlayerVelocity(ZenveRexAPI.Player player)
        {
            // Unlike most methods, velocity goes through NAPI.Entity with the whole NetHandle, not
            // just its Value.
            return NAPI.Entity.GetEntityVelocity(player.Handle);
        }

        public void SetPlayerVelocity(ZenveRexAPI.Player player, Vector3 velocity)
        {
            NAPI.Entity.SetEntityVelocity(player.Handle, velocity);
        }

        public int GetPlayerVehicleSeat(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerVehicleSeat(player.Handle.Value);
        }

        public bool IsCefEnabled(ZenveRexAPI.Player player)
        {
            return true;
        }

        public bool IsMediaStreamEnabled(ZenveRexAPI.Player player)
        {
            return true;
        }

        public bool SetPlayerName(ZenveRexAPI.Player player, string newName)
        {
            // The rename is fire-and-forget: no result from Rage is read, and the method returns
            // true once the call is made.
            Rage.SetPlayerName(player.Handle.Value, newName);
            return true;
        }
        public List<ZenveRexAPI.Player> GetPlayersInRadiusOfPlayer(double radius, ZenveRexAPI.Player player)
        {
            // The player's own position is the centre, so the player is in the result for any
            // nonzero radius. With radius 0 the strict comparison 0 < 0 fails and the list is
            // empty.
            return GetPlayersInRadiusOfPosition(radius, player.Position);
        }
        public List<ZenveRexAPI.Player> GetPlayersInRadiusOfPosition(double radius, Vector3 position)
        {
            // Compares squared distance with squared radius, so no square root is taken. With
            // radius 5 and a player offset by (3, 4, 0), 9 + 16 = 25 is not below 25, so a player
            // exactly on the boundary is left out. A negative radius squares to the same bound as
            // its positive value, and null pool entries are skipped.
            return NAPI.Pools.GetAllPlayers().Where(player => player != null && (Math.Pow(position.X - player.Position.X, 2) + Math.Pow(position.Y - player.Position.Y, 2) + Math.Pow(position.Z - player.Position.Z, 2)) < Math.Pow(radius, 2)).ToList();
        }
        public void SetPlayerClothes(ZenveRexAPI.Player player, int slot, int drawable, int texture)
        {
            Rage.SetPlayerClothes(player.Handle.Value, slot, drawable, texture);
        }
        public void SetPlayerClothes(ZenveRexAPI.Player player, Dictionary<int, ComponentVariation> clothes)
        {
            // Dictionary keys become the slot indexes. Values enumerate in key order, so drawable
            // i and texture i match slot i in the single SetPlayerMultipleClothes call.
            int len = clothes.Count;
            int[] indexes = clothes.Keys.ToArray();
            int[] drawables = new int[len];
            int[] textures = new int[len];

            var values = clothes.Values.ToArray();
            for (int i = 0; i < len; i++)
            {
                drawables[i] = values[i].Drawable;
                textures[i] = values[i].Texture;
            }

            Rage.SetPlayerMultipleClothes(player.Handle.Value, len, indexes, drawables, textures);
        }
        public ComponentVariation GetPlayerClothes(ZenveRexAPI.Player player, int slot)
        {
            return new ComponentVariation(Rage.GetPlayerClothes(player.Handle.Value, slot));
        }
        public int GetPlayerClothesDrawable(ZenveRexAPI.Player player, int slot)
        {
            // Each of these helpers makes its own GetPlayerClothes call; when both drawable and
            // texture are needed, one GetPlayerClothes call gives both.
            return GetPlayerClothes(player, slot).Drawable;
        }
        public int GetPlayerClothesTexture(ZenveRexAPI.Player player, int slot)
        {
            return GetPlayerClothes(player, slot).Texture;
        }
        public void SetPlayerAccessory(ZenveRexAPI.Player player, int slot, int drawable, int texture)
        {
            Rage.SetPlayerAccessory(player.Handle.Value, slot, drawable, texture);
        }
        public void ClearPlayerAccessory(ZenveRexAPI.Player player, int slot)
        {
            // Clearing has no Rage call of its own: it goes through SetPlayerAccessory with
            // drawable 255 and texture 0.
            SetPlayerAccessory(player, slot, 255, 0);
        }
        public ComponentVariation GetPlayerAccessory(ZenveRexAPI.Player player, int slot)
        {
            return new ComponentVariation(Rage.GetPlayerAccessory(player.Handle.Value, slot));
        }
        public int GetPlayerAccessoryDrawable(ZenveRexAPI.Player player, int slot)
        {
            return GetPlayerAccessory(player, slot).Drawable;
        }
        public int GetPlayerAccessoryTexture(ZenveRexAPI.Player player, int slot)
        {
            return GetPlayerAccessory(player, slot).Texture;
        }
        public void ClearPlayerTasks(ZenveRexAPI.Player player)
        {
            Rage.ClearPlayerTasks(player.Handle.Value);
        }
        public ZenveRexAPI.Player GetPlayerFromName(string name)
        {
            // Fetches every player's name through Rage, one call per player, and compares each
            // with == (ordinal and case-sensitive). The first match in pool order wins, and null
            // comes back if none matches.
            return NAPI.Pools.GetAllPlayers().Where(c => GetPlayerName(c) == name).FirstOrDefault();
        }
        public int GetPlayerPing(ZenveRexAPI.Player player)
        {
            return Rage.GetPlayerPing(player.Handle.Value);
        }

        public void FreezePlayerTime(ZenveRexAPI.Player client, bool freeze)
        {
            // Only logs a deprecation notice; no time state is changed.
            Program.Output("DEPRECATE: FreezePlayertime is deprecated.");
        }
        public void PlayPlayerAnimation(ZenveRexAPI.Player player, int flag, string animDict, string animName, float speed = 8F)
        {
            // The flag comes first in this signature but last in the Rage call, and speed defaults
            // to 8.
            Rage.PlayPlayerAnimation(player.Handle.Value, animDict, animName, speed, flag);
        }
        public void PlayPlayerScenario(ZenveRexAPI.Player player, string scenarioName)
        {
            Rage.PlayPlayerScenario(player.Handle.Value, scenarioName);
        }
        public void StopPlayerAnimation(ZenveRexAPI.Player player)
        {
            // There is no call just for stopping animations; this runs the same
            // Rage.ClearPlayerTasks call as ClearPlayerTasks.
            ClearPlayerTasks(player);
        }

        public void EnablePlayerVoiceTo(ZenveRexAPI.Player player, ZenveRexAPI.Player target)
        {
            // A null target is ignored without error. The speaking player is not null-checked and
            // will throw on Handle.
            if (target != null)
            {
                Rage.EnablePlayerVoiceTo(player.Handle.Value, target.Handle.Value);
            }
        }
        public void DisablePlayerVoiceTo(ZenveRexAPI.Player player, ZenveRexAPI.Player target)
        {
            if (target != null)
            {
                Rage.DisablePlayerVoiceTo(player.Handle.Value, target.Handle.Value);
            }
        }

        public void SetPlayerSkin(ZenveRexAPI.Player player, PedHash modelHash)
        {
            // The handle's entity type is passed as a byte next to its value, so the model is set
            // through the general Rage.SetEntityModel call and not a player-only one.
            Rage.SetEntityModel(player.Handle.Value, (byte)player.Handle.Type, (uint)modelHash);
        }
        public void SetPlayerSkin(ZenveRexAPI.Player player, uint modelHash)
        {
            Rage.SetEntityModel(player.Handle.Value, (byte)player.Handle.Type, modelHash);
        }
        public ZenveRexAPI.Player GetPlayerFromHandle(NetHandle handle)
        {
            // Builds a new wrapper around the handle every time; it does not look in the pools or
            // check that the handle belongs to a connected player.
            return new ZenveRexAPI.Player(handle);
        }

        public bool IsPlayerConnected(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerConnected(player.Handle.Value);
        }
        public bool IsPlayerAiming(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerAiming(player.Handle.Value);
        }
        public bool IsPlayerShooting(ZenveRexAPI.Player player)
        {
            API.NotImplementedFunc(nameof(IsPlayerShooting));
            return false;
        }
        public bool IsPlayerReloading(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerReloading(player.Handle.Value);
        }
        public bool IsPlayerInCover(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerInCover(player.Handle.Value);
        }
        public bool IsPlayerOnLadder(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerOnLadder(player.Handle.Value);
        }
        public Vector3 GetPlayerAimingPoint(ZenveRexAPI.Player player)
        {
            // The aim point is copied from the returned pointer into a Vector3, so its layout must
            // match what Rage writes there.
            var ptr = Rage.GetPlayerAimingAt(player.Handle.Value);
            return Marshal.PtrToStructure<Vector3>(ptr);
        }
        public bool IsPlayerInAnyVehicle(ZenveRexAPI.Player player)
        {
            return Rage.IsPlayerInVehicle(player.Handle.Value);
        }
        public bool IsPlayerDead(ZenveRexAPI.Player player)
        {
            // A player counts as dead only when the int-converted health is 0 or less.
            return GetPlayerHealth(player) <= 0;
        }
        public bool IsPlayerRespawning(ZenveRexAPI.Player player)
        {
            // This and the three nametag members below only print a deprecation notice. The
            // getters return false or null without calling Rage.
            Program.Output("DEPRECATE: IsPlayerRespawning is deprecated.");
            return false;
        }
        public void SetPlayerNametag(ZenveRexAPI.Player player, string text)
        {
            Program.Output("DEPRECATE: SetPlayerNametag is deprecated.");
        }
        public string GetPlayerNametag(ZenveRexAPI.Player player)
        {
            Program.Output("DEPRECATE: GetPlayerNametag is deprecated.");
            return null;
        }
        public void ResetPlayerNametag(ZenveRexAPI.Player player)
        {
            Program.Output("DEPRECATE: ResetPlayerNametag is deprecated.");
        }
    }
}
