/*
 * Server-side player wrapper plus a small clothing value type. Player keeps no state of its own
 * beyond the inherited handle: every property and method forwards to NAPI.Player, NAPI.Data,
 * NAPI.Chat, NAPI.Notification, NAPI.ClientEvent or Bootstrapper.Rage with this player as the
 * target. Each read is therefore a fresh query and each write goes straight to the server API.
 * ComponentVariation packs a clothing drawable, texture and palette into one int and back, and a
 * dictionary of them can be passed to SetClothes.
 */
using System.Collections.Generic;

namespace ZenveRexAPI
{
    /// <summary>
    /// Clothing component choice; ToInt32 and the int constructor convert to and from one packed
    /// int with Drawable in the low 16 bits, Texture in bits 16 to 23 and Palette in bits 24 to 31.
    /// </summary>
    public struct ComponentVariation
    {
        public int Drawable;
        public int Texture;
        public int Palette;

        /// <summary>
        /// Palette is set to 0 when only drawable and texture are given.
        /// </summary>
        public ComponentVariation(int drawable, int texture)
        {
            Drawable = drawable;
            Texture = texture;
            Palette = 0;
        }

        public ComponentVariation(int drawable, int texture, int palette)
        {
            Drawable = drawable;
            Texture = texture;
            Palette = palette;
        }

        /// <summary>
        /// Unpacks a value made by ToInt32. Example: 16908293 gives Drawable 16908293 &amp; 65535 =
        /// 5, Texture (16908293 &gt;&gt; 16) &amp; 255 = 2 and Palette (16908293 &gt;&gt; 24) &amp;
        /// 255 = 1. A negative number, produced when Palette is 128 or more, still decodes, because
        /// the final mask drops the sign bits left by the arithmetic shift.
        /// </summary>
        public ComponentVariation(int number)
        {
            // 2 byte char for Drawable
            Drawable = number & 65535;
            // 1 byte char for Texture
            Texture = (number >> 16) & 255;
            // 1 byte char for Palette
            Palette = (number >> 24) & 255;
        }

        /// <summary>
        /// Packs with addition rather than OR, so the round trip through the int constructor holds
        /// only while Drawable is 0 to 65535 and Texture and Palette are 0 to 255; larger values
        /// carry into the next field. Example: Drawable 5, Texture 2, Palette 1 gives 5 + 131072 +
        /// 16777216 = 16908293.
        /// </summary>
        public int ToInt32() => Drawable + (Texture << 16) + (Palette << 24);
    }
    /// <summary>
    /// Only code in this assembly can construct a Player from a NetHandle; nothing is cached, so
    /// repeated reads of a property each call the server API again.
    /// </summary>
    public class Player : Entity
    {
        internal Player(NetHandle handle) : base(handle) { }

        #region Implicit Casting
        /// <summary>
        /// Lets a Player be passed wherever a NetHandle is expected; a null Player throws
        /// NullReferenceException here because c.Handle is read.
        /// </summary>
        public static implicit operator NetHandle(Player c) => c.Handle;
        #endregion Implicit Casting

        #region Player
        public ZenveRexAPI.Vehicle Vehicle => NAPI.Player.GetPlayerVehicle(this);
        public bool IsInVehicle => NAPI.Player.IsPlayerInAnyVehicle(this);
        public int VehicleSeat => NAPI.Player.GetPlayerVehicleSeat(this);
        public int Ping => NAPI.Player.GetPlayerPing(this);
        public string Name { get => NAPI.Player.GetPlayerName(this); set => NAPI.Player.SetPlayerName(this, value); }
        public string Serial => NAPI.Player.GetPlayerSerial(this);
        public string SocialClubName => NAPI.Player.GetPlayerSocialClubName(this);
        public ulong SocialClubId => NAPI.Player.GetPlayerSocialClubId(this);
        public bool IsCeFenabled => NAPI.Player.IsCefEnabled(this);
        public bool IsMediaStreamEnabled => NAPI.Player.IsMediaStreamEnabled(this);
        /// <summary>
        /// Heading is read as the Z component of the inherited Rotation but written through
        /// Bootstrapper.Rage by entity Id, so reading and writing take different paths.
        /// </summary>
        public float Heading { get => Rotation.Z; set => Bootstrapper.Rage.SetPlayerHeading(this.Id, value); }
        public Vector3 Velocity { get => NAPI.Player.GetPlayerVelocity(this); set => NAPI.Player.SetPlayerVelocity(this, value); }
        public HeadBlend HeadBlend { get => NAPI.Player.GetPlayerHeadBlend(this); set => NAPI.Player.SetPlayerHeadBlend(this, value); }
        #endregion Player

        #region Combat
        public WeaponHash[] Weapons => NAPI.Player.GetPlayerWeapons(this);
        public WeaponHash CurrentWeapon => NAPI.Player.GetPlayerCurrentWeapon(this);
        #endregion Combat

        #region NetConnection
        public string Address => NAPI.Player.GetPlayerAddress(this);
        #endregion NetConnection

        #region Player
        public int Health { get => NAPI.Player.GetPlayerHealth(this); set => NAPI.Player.SetPlayerHealth(this, value); }
        public int Armor { get => NAPI.Player.GetPlayerArmor(this); set => NAPI.Player.SetPlayerArmor(this, value); }
        public bool IsAiming => NAPI.Player.IsPlayerAiming(this);
        public bool IsShooting => NAPI.Player.IsPlayerShooting(this);
        public bool IsReloading => NAPI.Player.IsPlayerReloading(this);
        public bool IsInCover => NAPI.Player.IsPlayerInCover(this);
        public bool IsOnLadder => NAPI.Player.IsPlayerOnLadder(this);
        public Vector3 AimingPoint => NAPI.Player.GetPlayerAimingPoint(this);
        public bool Dead => NAPI.Player.IsPlayerDead(this);
        public string Nametag { get => NAPI.Player.GetPlayerNametag(this); set => NAPI.Player.SetPlayerNametag(this, value); }
        #endregion Player

        #region Data
        /// <summary>
        /// The single-key and dictionary overloads both forward to NAPI.Data for this player.
        /// </summary>
        public void SetOwnSharedData(string key, object value) => NAPI.Data.SetPlayerOwnSharedData(this, key, value);
        public void SetOwnSharedData(Dictionary<string, object> value) => NAPI.Data.SetPlayerOwnSharedData(this, value);
        /// <summary>
        /// Casts the returned object directly: a stored value of another type throws
        /// InvalidCastException, and a null result throws NullReferenceException when T is a
        /// non-nullable value type, while reference or nullable T yields null.
        /// </summary>
        public T GetOwnSharedData<T>(string key) => (T)NAPI.Data.GetPlayerOwnSharedData(this, key);
        public void ResetOwnSharedData(string key) => NAPI.Data.ResetPlayerOwnSharedData(this, key);
        public bool HasOwnSharedData(string key) => NAPI.Data.HasPlayerOwnSharedData(this, key);

        #endregion Data
        #region Methods

        #region Misc
        /// <summary>
        /// Both chat overloads pass true as the last argument to SendChatMessageToPlayer, and
        /// callers cannot change it here.
        /// </summary>
        public void SendChatMessage(string message) => NAPI.Chat.SendChatMessageToPlayer(this, message, true);
        public void SendChatMessage(string sender, string message) => NAPI.Chat.SendChatMessageToPlayer(this, sender, message, true);
        /// <summary>
        /// flashing defaults to true when omitted.
        /// </summary>
        public void SendNotification(string message, bool flashing = true) => NAPI.Notification.SendNotificationToPlayer(this, message, flashing);
        public void SendPictureNotificationToPlayer(string body, string pic, int flash, int iconType, string sender, string subject) => NAPI.Notification.SendPictureNotificationToPlayer(this, body, pic, flash, iconType, sender, subject);
        #endregion Misc

        #region Player
        /// <summary>
        /// seat is passed through unchanged, with no range check in this method.
        /// </summary>
        public void SetIntoVehicle(NetHandle car, int seat) => NAPI.Player.SetPlayerIntoVehicle(this, car, seat);
        public void WarpOutOfVehicle() => NAPI.Player.WarpPlayerOutOfVehicle(this);
        public void SetSkin(PedHash newSkin) => NAPI.Player.SetPlayerSkin(this, newSkin);
        public void SetSkin(uint newSkin) => NAPI.Player.SetPlayerSkin(this, newSkin);
        /// <summary>
        /// Reorders the arguments for NAPI: flag goes first, then dictionary and name, and a fixed
        /// 8.0f is appended that callers cannot set.
        /// </summary>
        public void PlayAnimation(string animDict, string animName, int flag) => NAPI.Player.PlayPlayerAnimation(this, flag, animDict, animName, 8.0f);
        public void PlayScenario(string scenarioName) => NAPI.Player.PlayPlayerScenario(this, scenarioName);
        public void StopAnimation() => NAPI.Player.StopPlayerAnimation(this);
        public void EnableVoiceTo(Player target) => NAPI.Player.EnablePlayerVoiceTo(this, target);
        public void DisableVoiceTo(Player target) => NAPI.Player.DisablePlayerVoiceTo(this, target);
        public void ClearDecorations() => NAPI.Player.ClearPlayerDecorations(this);
        /// <summary>
        /// SetDecoration has single and array overloads, while RemoveDecoration takes one
        /// decoration at a time.
        /// </summary>
        public void SetDecoration(Decoration decoration) => NAPI.Player.SetPlayerDecoration(this, decoration);
        public void RemoveDecoration(Decoration decoration) => NAPI.Player.RemovePlayerDecoration(this, decoration);
        public void SetDecoration(Decoration[] decoration) => NAPI.Player.SetPlayerDecoration(this, decoration);
        #endregion Player

        #region Customization
        public void UpdateHeadBlend(float shapeMix, float skinMix, float thirdMix) => NAPI.Player.UpdatePlayerHeadBlend(this, shapeMix, skinMix, thirdMix);
        /// <summary>
        /// Sends the whole appearance in one call; the arrays and the overlay dictionary are passed
        /// as given, with no validation in this method.
        /// </summary>
        public void SetCustomization(bool gender, HeadBlend headBlend, byte eyeColor, byte hairColor, byte highlightColor, float[] faceFeatures, Dictionary<int, HeadOverlay> headOverlays, Decoration[] decorations) => NAPI.Player.SetPlayerCustomization(this, gender, headBlend, eyeColor, hairColor, highlightColor, faceFeatures, headOverlays, decorations);
        public void SetFaceFeature(int slot, float scale) => NAPI.Player.SetPlayerFaceFeature(this, slot, scale);
        public float GetFaceFeature(int slot) => NAPI.Player.GetPlayerFaceFeature(this, slot);
        public void SetHeadBlendPaletteColor(int slot, Color color) => NAPI.Player.SetPlayerHeadBlendPaletteColor(this, slot, color);
        public Color GetHeadBlendPaletteColor(int slot) => NAPI.Player.GetPlayerHeadBlendPaletteColor(this, slot);
        public void RemoveHeadBlendPaletteColor(int slot) => NAPI.Player.RemovePlayerHeadBlendPaletteColor(this, slot);
        public void SetHeadOverlay(int overlayId, HeadOverlay headOverlay) => NAPI.Player.SetPlayerHeadOverlay(this, overlayId, headOverlay);
        public HeadOverlay GetHeadOverlay(int overlayId) => NAPI.Player.GetPlayerHeadOverlay(this, overlayId);

        /// <summary>
        /// This overload sets one slot; the dictionary overload passes many ComponentVariation
        /// values in a single call.
        /// </summary>
        public void SetClothes(int slot, int drawable, int texture) => NAPI.Player.SetPlayerClothes(this, slot, drawable, texture);
        public void SetClothes(Dictionary<int, ComponentVariation> clothes) => NAPI.Player.SetPlayerClothes(this, clothes);
        /// <summary>
        /// Despite the plural name, this forwards to SetPlayerAccessory for a single slot.
        /// </summary>
        public void SetAccessories(int slot, int drawable, int texture) => NAPI.Player.SetPlayerAccessory(this, slot, drawable, texture);
        public int GetClothesDrawable(int slot) => NAPI.Player.GetPlayerClothesDrawable(this, slot);
        public int GetClothesTexture(int slot) => NAPI.Player.GetPlayerClothesTexture(this, slot);
        public int GetAccessoryDrawable(int slot) => NAPI.Player.GetPlayerAccessoryDrawable(this, slot);
        public int GetAccessoryTexture(int slot) => NAPI.Player.GetPlayerAccessoryTexture(this, slot);
        public void ClearAccessory(int slot) => NAPI.Player.ClearPlayerAccessory(this, slot);
        #endregion Customization

        #region Combat
        public void GiveWeapon(WeaponHash weapon, int ammo) => NAPI.Player.GivePlayerWeapon(this, weapon, ammo);
        public void SetWeaponAmmo(WeaponHash weapon, int ammo) => NAPI.Player.SetPlayerWeaponAmmo(this, weapon, ammo);
        public int GetWeaponAmmo(WeaponHash weapon) => NAPI.Player.GetPlayerWeaponAmmo(this, weapon);
        public void RemoveWeapon(WeaponHash weapon) => NAPI.Player.RemovePlayerWeapon(this, weapon);
        public void RemoveAllWeapons() => NAPI.Player.RemoveAllPlayerWeapons(this);
        #endregion Combat

        #region NetConnection
        /// <summary>
        /// Kick, KickSilent and Ban each have an overload with a reason and one without, calling
        /// the matching NAPI overload.
        /// </summary>
        public void Kick(string reason) => NAPI.Player.KickPlayer(this, reason);
        public void Kick() => NAPI.Player.KickPlayer(this);
        public void KickSilent(string reason) => NAPI.Player.KickPlayerSilent(this, reason);
        public void KickSilent() => NAPI.Player.KickPlayerSilent(this);
        public void Ban(string reason) => NAPI.Player.BanPlayer(this, reason);
        public void Ban() => NAPI.Player.BanPlayer(this);
        /// <summary>
        /// Kill works by setting health to -1 through the same NAPI call the Health setter uses.
        /// </summary>
        public void Kill() => NAPI.Player.SetPlayerHealth(this, -1);
        #endregion NetConnection

        #region Scripting
        /// <summary>
        /// args is handed to NAPI as the params array itself, so its elements stay separate.
        /// </summary>
        public void TriggerEvent(string eventName, params object[] args) => NAPI.ClientEvent.TriggerClientEvent(this, eventName, args);
        /// <summary>
        /// Builds a two-element array of action and args, so NAPI receives the callback first and
        /// the caller's arguments nested as one array element instead of spread out.
        /// </summary>
        public void TriggerEvent(string eventName, ZenveRexMethods.ClientEventResponse action, params object[] args) => NAPI.ClientEvent.TriggerClientEvent(this, eventName, new object[] { action, args }); 
        /// <summary>
        /// code is forwarded unchanged to NAPI.Player.Eval for this player.
        /// </summary>
        public void Eval(string code) => NAPI.Player.Eval(this, code);

        #endregion Scripting

        #endregion Methods
    }
}
