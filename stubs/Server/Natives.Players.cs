// Stand-in for the native game server (see README): the player natives over the in-memory World.
using System;
using System.Collections.Generic;
using System.Linq;
using static Server.World;

namespace Server
{
    internal static partial class Natives
    {
        private static Ent P(ushort id) => Get(PlayerType, id);

        private static IntPtr GetPlayerName(ushort id) => KeepString(P(id).Get<string>("Name"));

        private static void SetPlayerName(ushort id, string name)
        {
            P(id).Set("Name", name);
            Print(string.Format("name to all: player {0} is {1}", id, name));
        }

        private static IntPtr GetPlayerIp(ushort id) => System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(P(id).Get<string>("Ip"));
        private static IntPtr GetPlayerSocialClub(ushort id) => KeepString(P(id).Get<string>("SocialClub"));
        private static ulong GetPlayerSocialClubId(ushort id) => P(id).Get<ulong>("SocialClubId");
        private static IntPtr GetPlayerSerial(ushort id) => KeepString(P(id).Get<string>("Serial"));
        private static bool IsPlayerConnected(ushort id) => Exists(PlayerType, id);
        /// <summary>
        /// A fixed 0 in this stub, where a real server reports the ping measured on the player's
        /// connection.
        /// </summary>
        private static int GetPlayerPing(ushort id) => 0;

        // A console player neither aims, reloads, climbs nor takes cover.
        private static bool IsPlayerAiming(ushort id) => false;
        private static bool IsPlayerReloading(ushort id) => false;
        private static bool IsPlayerOnLadder(ushort id) => false;
        private static bool IsPlayerInCover(ushort id) => false;
        private static IntPtr GetPlayerAimingAt(ushort id) => KeepVector(0, 0, 0);

        private static void SpawnPlayer(ushort id, float x, float y, float z, float heading)
        {
            if (!Exists(PlayerType, id)) return;
            var player = P(id);
            player.Position = new[] { x, y, z };
            player.Rotation = new[] { 0f, 0f, heading };
            player.Set("Health", 100f);
            Print(string.Format("spawn {0} at {1} heading {2}", id, Vector(x, y, z), heading));
            Host.Current.Call("OnPlayerSpawn", id);
        }

        private static void KickPlayer(ushort id, string reason) => Leave(id, "kick", reason);
        private static void KickPlayerSilent(ushort id, string reason) => Leave(id, "silent kick", reason);

        private static void BanPlayer(ushort id, string reason)
        {
            Banned.Add(P(id).Get<string>("Serial"));
            Leave(id, "ban", reason);
        }

        private static void Leave(ushort id, string how, string reason)
        {
            if (!Exists(PlayerType, id)) return;
            Print(string.Format("{0} {1}: {2}", how, id, reason));
            Host.Current.Quit(id, 3, reason);
        }

        /// <summary>
        /// Chat, notifications and client code only go to the console as text in this stub, where a
        /// real server sends each of them over the network to the named player, or to every player
        /// for a broadcast.
        /// </summary>
        private static void SendChatMessage(ushort id, string message) => Print(string.Format("chat to {0}: {1}", id, message));
        private static void BroadcastMessage(string message) => Print("chat to all: " + message);
        private static void SendNotification(ushort id, string message) => Print(string.Format("notification to {0}: {1}", id, message));
        private static void EvalPlayer(ushort id, string code) => Print(string.Format("eval to {0}: {1}", id, code));

        private static float GetPlayerHealth(ushort id) => P(id).Get<float>("Health");
        private static void SetPlayerHealth(ushort id, float value) => P(id).Set("Health", value);
        private static float GetPlayerArmour(ushort id) => P(id).Get<float>("Armour");
        private static void SetPlayerArmour(ushort id, float value) => P(id).Set("Armour", value);
        private static float GetPlayerHeading(ushort id) => P(id).Rotation[2];
        private static void SetPlayerHeading(ushort id, float value) => P(id).Rotation[2] = value;

        #region Vehicle seat

        internal static void PutPlayerIntoVehicle(ushort id, ushort vehicleId, byte seat)
        {
            LeaveVehicle(id);
            Get(VehicleType, vehicleId).Map<int, ushort>("Seats")[seat] = id;
            P(id).Set("Vehicle", vehicleId);
            P(id).Set("Seat", (int) seat);
        }

        private static void RemovePlayerFromVehicle(ushort id) => LeaveVehicle(id);
        private static bool IsPlayerInVehicle(ushort id) => P(id).Props.ContainsKey("Vehicle");
        private static ushort GetPlayerVehicleId(ushort id) => P(id).Get("Vehicle", ushort.MaxValue);
        private static sbyte GetPlayerVehicleSeat(ushort id) => (sbyte) P(id).Get("Seat", -1);

        #endregion

        #region Clothes and looks

        /// <summary>
        /// Clothes and accessories read back packed as drawable | texture &lt;&lt; 16 (palette 0).
        /// </summary>
        private static void SetPlayerClothes(ushort id, int slot, int drawable, int texture) => P(id).Map<int, int>("Clothes")[slot] = drawable | (texture << 16);

        private static void SetPlayerMultipleClothes(ushort id, int count, int[] slot, int[] drawable, int[] texture)
        {
            for (var i = 0; i < count; i++) SetPlayerClothes(id, slot[i], drawable[i], texture[i]);
        }

        private static int GetPlayerClothes(ushort id, int slot) => P(id).Map<int, int>("Clothes").GetValueOrDefault(slot);
        private static void SetPlayerAccessory(ushort id, int slot, int drawable, int texture) => P(id).Map<int, int>("Accessories")[slot] = drawable | (texture << 16);
        private static int GetPlayerAccessory(ushort id, int slot) => P(id).Map<int, int>("Accessories").GetValueOrDefault(slot);

        private static void SetPlayerHairColor(ushort id, byte color, byte highlightColor)
        {
            P(id).Set("HairColor", color);
            P(id).Set("HighlightColor", highlightColor);
        }

        private static byte GetPlayerHairColor(ushort id) => P(id).Get<byte>("HairColor");
        private static byte GetPlayerEyeColor(ushort id) => P(id).Get<byte>("EyeColor");
        private static void SetPlayerEyeColor(ushort id, byte color) => P(id).Set("EyeColor", color);

        private static void SetPlayerHeadBlend(ushort id, byte shape1, byte shape2, byte shape3, byte skin1, byte skin2, byte skin3, float shapeMix, float skinMix, float thirdMix)
        {
            P(id).Set("HeadBlend", new byte[] { shape1, shape2, shape3, skin1, skin2, skin3 });
            UpdatePlayerHeadBlend(id, shapeMix, skinMix, thirdMix);
        }

        private static void UpdatePlayerHeadBlend(ushort id, float shapeMix, float skinMix, float thirdMix) => P(id).Set("HeadBlendMix", new[] { shapeMix, skinMix, thirdMix });

        /// <summary>
        /// HeadBlend's default layout: six bytes, two of padding, then the three floats.
        /// </summary>
        private static IntPtr GetPlayerHeadBlend(ushort id) =>
            Keep(P(id).Get("HeadBlend", new byte[6]).Concat(new byte[2]).Concat(Floats(P(id).Get("HeadBlendMix", new float[3]))).ToArray());

        private static void SetPlayerHeadOverlay(ushort id, int ovId, byte overlayId, float opacity, byte color, byte secondaryColor) =>
            P(id).Map<int, byte[]>("HeadOverlays")[ovId] = new[] { overlayId }.Concat(BitConverter.GetBytes(opacity)).Concat(new[] { color, secondaryColor }).ToArray();

        /// <summary>
        /// HeadOverlay is packed: index, the opacity float from byte 1, colour, secondary colour.
        /// </summary>
        private static IntPtr GetPlayerHeadOverlay(ushort id, int ovId) => Keep(P(id).Map<int, byte[]>("HeadOverlays").GetValueOrDefault(ovId) ?? new byte[7]);

        private static float GetPlayerFaceFeature(ushort id, int featureId) => P(id).Map<int, float>("FaceFeatures").GetValueOrDefault(featureId);
        private static void SetPlayerFaceFeature(ushort id, int featureId, float scale) => P(id).Map<int, float>("FaceFeatures")[featureId] = scale;
        private static int GetPlayerHeadBlendPaletteColor(ushort id, int typeId) => P(id).Map<int, int>("PaletteColors").GetValueOrDefault(typeId);
        private static void SetPlayerHeadBlendPaletteColor(ushort id, int typeId, int color) => P(id).Map<int, int>("PaletteColors")[typeId] = color;
        private static void RemovePlayerHeadBlendPaletteColor(ushort id, int typeId) => P(id).Map<int, int>("PaletteColors").Remove(typeId);

        private static HashSet<(uint, uint)> Decorations(ushort id)
        {
            if (!P(id).Props.TryGetValue("Decorations", out var decorations))
                P(id).Props["Decorations"] = decorations = new HashSet<(uint, uint)>();
            return (HashSet<(uint, uint)>) decorations;
        }

        private static void SetPlayerDecoration(ushort id, uint collection, uint overlay) => Decorations(id).Add((collection, overlay));
        private static void RemovePlayerDecoration(ushort id, uint collection, uint overlay) => Decorations(id).Remove((collection, overlay));
        private static void ClearPlayerDecorations(ushort id) => Decorations(id).Clear();

        private static void SetPlayerDecorations(ushort id, int count, uint[] collection, uint[] overlay)
        {
            ClearPlayerDecorations(id);
            for (var i = 0; i < count; i++) SetPlayerDecoration(id, collection[i], overlay[i]);
        }

        private static void SetPlayerCustomization(ushort id, bool gender, byte shape1, byte shape2, byte shape3, byte skin1, byte skin2, byte skin3, float shapeMix, float skinMix, float thirdMix,
            byte eyeColor, byte hairColor, byte highlightColor, float[] faceFeatures, int headOverlaysCount, int[] hoIds, byte[] hoIndexes, float[] hoOpacity, byte[] hoColors, byte[] hoSecColors,
            int decCount, uint[] decCollections, uint[] decOverlays)
        {
            P(id).Set("Gender", gender);
            SetPlayerHeadBlend(id, shape1, shape2, shape3, skin1, skin2, skin3, shapeMix, skinMix, thirdMix);
            SetPlayerEyeColor(id, eyeColor);
            SetPlayerHairColor(id, hairColor, highlightColor);
            for (var i = 0; i < faceFeatures.Length; i++) SetPlayerFaceFeature(id, i, faceFeatures[i]);
            for (var i = 0; i < headOverlaysCount; i++) SetPlayerHeadOverlay(id, hoIds[i], hoIndexes[i], hoOpacity[i], hoColors[i], hoSecColors[i]);
            SetPlayerDecorations(id, decCount, decCollections, decOverlays);
        }

        #endregion

        #region Animations and voice

        /// <summary>
        /// Animations, scenarios, task clearing and voice settings are only printed in this stub
        /// and leave no state behind, where a real server passes them on to the game clients.
        /// </summary>
        private static void PlayPlayerAnimation(ushort id, string dict, string name, float speed, int flag) =>
            Print(string.Format("animation to all: player {0} plays {1} {2} speed {3} flag {4}", id, dict, name, speed, flag));

        private static void PlayPlayerScenario(ushort id, string name) => Print(string.Format("scenario to all: player {0} plays {1}", id, name));
        private static void ClearPlayerTasks(ushort id) => Print(string.Format("tasks to all: player {0} stops", id));
        private static void EnablePlayerVoiceTo(ushort id, ushort targetId) => Print(string.Format("voice: player {0} heard by {1}", id, targetId));
        private static void DisablePlayerVoiceTo(ushort id, ushort targetId) => Print(string.Format("voice: player {0} not heard by {1}", id, targetId));

        #endregion

        #region Weapons

        private static Dictionary<uint, int> Weapons(ushort id) => P(id).Map<uint, int>("Weapons");

        private static void GivePlayerWeapon(ushort id, uint weapon, int ammo) => Weapons(id)[weapon] = Weapons(id).GetValueOrDefault(weapon) + ammo;
        private static int GetPlayerWeaponAmmo(ushort id, uint model) => Weapons(id).GetValueOrDefault(model);

        private static void SetPlayerWeaponAmmo(ushort id, uint model, int ammo)
        {
            if (Weapons(id).ContainsKey(model)) Weapons(id)[model] = ammo;
        }

        private static void RemovePlayerWeapon(ushort id, uint weapon)
        {
            Weapons(id).Remove(weapon);
            if (GetPlayerCurrentWeapon(id) == weapon) P(id).Props.Remove("Weapon");
        }

        private static void RemoveAllPlayerWeapons(ushort id)
        {
            Weapons(id).Clear();
            P(id).Props.Remove("Weapon");
        }

        private static uint GetPlayerCurrentWeapon(ushort id) => P(id).Get<uint>("Weapon");

        /// <summary>
        /// Gives back the weapon held before.
        /// </summary>
        private static uint SetPlayerCurrentWeapon(ushort id, uint model)
        {
            var before = GetPlayerCurrentWeapon(id);
            P(id).Set("Weapon", model);
            return before;
        }

        private static int GetPlayerCurrentWeaponAmmo(ushort id) => GetPlayerWeaponAmmo(id, GetPlayerCurrentWeapon(id));

        /// <summary>
        /// Gives back the ammo the current weapon had before.
        /// </summary>
        private static int SetPlayerCurrentWeaponAmmo(ushort id, int ammo)
        {
            var before = GetPlayerCurrentWeaponAmmo(id);
            Weapons(id)[GetPlayerCurrentWeapon(id)] = ammo;
            return before;
        }

        #endregion
    }
}
