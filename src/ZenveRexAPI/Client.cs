/*
 * Wraps one player's network handle and turns each property access and method call into a call on
 * the NAPI Player, Chat, Notification or ClientEvent groups, passing the instance itself as the
 * target. Nothing about the player is cached in the object: each getter asks the API again and
 * each setter writes straight through, so two reads in a row can differ. The implicit conversion
 * to NetHandle is what lets this be handed to those API methods. In this document,
 * PoolHandler.InternalPoolUpdate builds a Client from a handle both when a player is created and
 * when one is removed.
 */
using System.Collections.Generic;
using VelsaRia;
using Newtonsoft.Json.Linq;

namespace ZenveRexAPI
{
    /// <summary>
    /// Handle comes from the Entity base class. Every member Client adds forwards to the API rather
    /// than holding player data.
    /// </summary>
    public class Client : Entity
    {
        /// <summary>
        /// For internal use only
        /// </summary>
        internal Client(NetHandle handle) : base(handle)
        {
        }

        /// <summary>
        /// Returns the wrapped handle, so a Client can be passed wherever a NetHandle is expected,
        /// as each forwarding call here does with this. A null Client throws NullReferenceException
        /// on the Handle access instead of converting.
        /// </summary>
        public static implicit operator NetHandle(Client c)
        {
            return c.Handle;
        }
        
        /// <summary>
        /// Queries the API for the player's vehicle on every read. IsInVehicle and VehicleSeat are
        /// separate queries, so the three values can describe different moments.
        /// </summary>
        public Vehicle Vehicle
        {
            get => NAPI.Player.GetPlayerVehicle(this);
        }

        public bool IsInVehicle
        {
            get => NAPI.Player.IsPlayerInAnyVehicle(this);
        }

        public int VehicleSeat
        {
            get => NAPI.Player.GetPlayerVehicleSeat(this);
        }

        /// <summary>
        /// Both the getter and the setter go to matching API calls, so an assignment takes effect
        /// through the API at once rather than being stored on this object.
        /// </summary>
        public int Team
        {
            get => NAPI.Player.GetPlayerTeam(this);
            set => NAPI.Player.SetPlayerTeam(this, value);
        }

        public int Ping
        {
            get => NAPI.Player.GetPlayerPing(this);
        }

        public int WantedLevel
        {
            get => NAPI.Player.GetPlayerWantedLevel(this);
            set => NAPI.Player.SetPlayerWantedLevel(this, value);
        }

        /// <summary>
        /// Assigning Name calls SetPlayerName. A later read returns whatever GetPlayerName reports,
        /// not the string that was assigned.
        /// </summary>
        public string Name
        {
            get => NAPI.Player.GetPlayerName(this);
            set => NAPI.Player.SetPlayerName(this, value);
        }

        public string Serial
        {
            get => NAPI.Player.GetPlayerSerial(this);
        }

        public string SocialClubName
        {
            get => NAPI.Player.GetPlayerSocialClubName(this);
        }

        public bool IsCeFenabled
        {
            get => NAPI.Player.IsCefEnabled(this);
        }

        public bool IsMediaStreamEnabled
        {
            get => NAPI.Player.IsMediaStreamEnabled(this);
        }

        public Vector3 Velocity
        {
            get => NAPI.Player.GetPlayerVelocity(this);
            set => NAPI.Player.SetPlayerVelocity(this, value);
        }

        public HeadBlend HeadBlend
        {
            get => NAPI.Player.GetPlayerHeadBlend(this);
            set => NAPI.Player.SetPlayerHeadBlend(this, value);
        }

        /// <summary>
        /// Weapons returns the array the API gives back. CurrentWeapon is a separate call and is
        /// not taken from this array.
        /// </summary>
        public WeaponHash[] Weapons
        {
            get => NAPI.Player.GetPlayerWeapons(this);
        }

        public WeaponHash CurrentWeapon
        {
            get => NAPI.Player.GetPlayerCurrentWeapon(this);
        }

        public string Address
        {
            get => NAPI.Player.GetPlayerAddress(this);
        }

        public bool Seatbelt
        {
            get => NAPI.Player.GetPlayerSeatbelt(this);
            set => NAPI.Player.SetPlayerSeatbelt(this, value);
        }

        /// <summary>
        /// Health and Armor pass int values through with no range check here. Kill below uses the
        /// same health call with -1.
        /// </summary>
        public int Health
        {
            get => NAPI.Player.GetPlayerHealth(this);
            set => NAPI.Player.SetPlayerHealth(this, value);
        }

        public int Armor
        {
            get => NAPI.Player.GetPlayerArmor(this);
            set => NAPI.Player.SetPlayerArmor(this, value);
        }

        public bool OnFire
        {
            get => NAPI.Player.IsPlayerOnFire(this);
        }

        public bool IsParachuting
        {
            get => NAPI.Player.IsPlayerParachuting(this);
        }

        public bool InFreefall
        {
            get => NAPI.Player.IsPlayerInFreefall(this);
        }

        public bool IsAiming
        {
            get => NAPI.Player.IsPlayerAiming(this);
        }

        public bool IsShooting
        {
            get => NAPI.Player.IsPlayerShooting(this);
        }

        public bool IsReloading
        {
            get => NAPI.Player.IsPlayerReloading(this);
        }

        public bool IsInCover
        {
            get => NAPI.Player.IsPlayerInCover(this);
        }

        public bool IsOnLadder
        {
            get => NAPI.Player.IsPlayerOnLadder(this);
        }

        public Vector3 AimingPoint
        {
            get => NAPI.Player.GetPlayerAimingPoint(this);
        }

        public bool Dead
        {
            get => NAPI.Player.IsPlayerDead(this);
        }

        public string Nametag
        {
            get => NAPI.Player.GetPlayerNametag(this);
            set => NAPI.Player.SetPlayerNametag(this, value);
        }

        public bool NametagVisible
        {
            get => NAPI.Player.GetPlayerNametagVisible(this);
            set => NAPI.Player.SetPlayerNametagVisible(this, value);
        }

        /// <summary>
        /// The getter returns the API's Color. The setter casts Red, Green and Blue each to byte
        /// and passes just those three channels. If a channel is an int above 255, the default
        /// unchecked cast keeps its low 8 bits; for example, 300 becomes 44.
        /// </summary>
        public Color NametagColor
        {
            get => NAPI.Player.GetPlayerNametagColor(this);
            set => NAPI.Player.SetPlayerNametagColor(this, (byte)value.Red, (byte)value.Green, (byte)value.Blue);
        }

        public bool Spectating
        {
            get => NAPI.Player.IsPlayerSpectating(this);
        }

        /// <summary>
        /// Both SendChatMessage overloads pass a fixed true as the last argument, so callers cannot
        /// change that flag. The second overload puts a sender string before the message.
        /// </summary>
        public void SendChatMessage(string message)
        {
            NAPI.Chat.SendChatMessageToPlayer(this, message, true);
        }

        public void SendChatMessage(string sender, string message)
        {
            NAPI.Chat.SendChatMessageToPlayer(this, sender, message, true);
        }

        /// <summary>
        /// flashing defaults to true and is forwarded unchanged.
        /// </summary>
        public void SendNotification(string message, bool flashing = true)
        {
            NAPI.Notification.SendNotificationToPlayer(this, message, flashing);
        }

        /// <summary>
        /// Forwards its arguments in the same order and keeps the ToPlayer suffix of the API call
        /// it wraps.
        /// </summary>
        public void SendPictureNotificationToPlayer(string body, string pic, int flash, int iconType, string sender,
            string subject)
        {
            NAPI.Notification.SendPictureNotificationToPlayer(this, body, pic, flash, iconType, sender, subject);
        }

        /// <summary>
        /// car is taken as a plain NetHandle, and seat is forwarded with no range check here.
        /// </summary>
        public void SetIntoVehicle(NetHandle car, int seat)
        {
            NAPI.Player.SetPlayerIntoVehicle(this, car, seat);
        }

        public void WarpOutOfVehicle()
        {
            NAPI.Player.WarpPlayerOutOfVehicle(this);
        }

        /// <summary>
        /// Two overloads reach SetPlayerSkin: this one takes a PedHash, and the one below takes a
        /// raw uint model value.
        /// </summary>
        public void SetSkin(PedHash newSkin)
        {
            NAPI.Player.SetPlayerSkin(this, newSkin);
        }

        public void SetSkin(uint newSkin)
        {
            NAPI.Player.SetPlayerSkin(this, newSkin);
        }

        public void SetDefaultClothes()
        {
            NAPI.Player.SetPlayerDefaultClothes(this);
        }

        /// <summary>
        /// The API call takes flag first and a fixed 8f after the two names, so this wrapper
        /// reorders animDict, animName and flag, and callers cannot choose that last value.
        /// </summary>
        public void PlayAnimation(string animDict, string animName, int flag)
        {
            NAPI.Player.PlayPlayerAnimation(this, flag, animDict, animName, 8f);
        }

        public void PlayScenario(string scenarioName)
        {
            NAPI.Player.PlayPlayerScenario(this, scenarioName);
        }

        public void StopAnimation()
        {
            NAPI.Player.StopPlayerAnimation(this);
        }

        /// <summary>
        /// Forwards this and target in that order. DisableVoiceTo uses the same order.
        /// </summary>
        public void EnableVoiceTo(Client target)
        {
            NAPI.Player.EnablePlayerVoiceTo(this, target);
        }

        public void DisableVoiceTo(Client target)
        {
            NAPI.Player.DisablePlayerVoiceTo(this, target);
        }

        public void ClearDecorations()
        {
            NAPI.Player.ClearPlayerDecorations(this);
        }

        public void SetDecoration(Decoration decoration)
        {
            NAPI.Player.SetPlayerDecoration(this, decoration);
        }

        public void RemoveDecoration(Decoration decoration)
        {
            NAPI.Player.RemovePlayerDecoration(this, decoration);
        }

        /// <summary>
        /// Array overload of SetDecoration. ClearDecorations, SetDecoration and RemoveDecoration
        /// each go straight to the API, so nothing here tracks which decorations are applied.
        /// </summary>
        public void SetDecoration(Decoration[] decoration)
        {
            NAPI.Player.SetPlayerDecoration(this, decoration);
        }

        public void UpdateHeadBlend(float shapeMix, float skinMix, float thirdMix)
        {
            NAPI.Player.UpdatePlayerHeadBlend(this, shapeMix, skinMix, thirdMix);
        }

        /// <summary>
        /// Sends every customization part in one API call. faceFeatures, headOverlays and
        /// decorations are passed as given, with no null or length checks here.
        /// </summary>
        public void SetCustomization(bool gender, HeadBlend headBlend, byte eyeColor, byte hairColor, byte highlightColor, float[] faceFeatures, Dictionary<int, HeadOverlay> headOverlays, Decoration[] decorations)
        {
            NAPI.Player.SetPlayerCustomization(this, gender, headBlend, eyeColor, hairColor, highlightColor, faceFeatures, headOverlays, decorations);
        }

        public void SetFaceFeature(int slot, float scale)
        {
            NAPI.Player.SetPlayerFaceFeature(this, slot, scale);
        }

        public float GetFaceFeature(int slot)
        {
            return NAPI.Player.GetPlayerFaceFeature(this, slot);
        }

        public void SetHeadOverlay(int overlayId, HeadOverlay headOverlay)
        {
            NAPI.Player.SetPlayerHeadOverlay(this, overlayId, headOverlay);
        }

        public HeadOverlay GetHeadOverlay(int overlayId)
        {
            return NAPI.Player.GetPlayerHeadOverlay(this, overlayId);
        }

        /// <summary>
        /// Single-slot overload. The dictionary overload below sets several component entries,
        /// keyed by int, in one call.
        /// </summary>
        public void SetClothes(int slot, int drawable, int texture)
        {
            NAPI.Player.SetPlayerClothes(this, slot, drawable, texture);
        }

        public void SetClothes(Dictionary<int, ComponentVariation> clothes)
        {
            NAPI.Player.SetPlayerClothes(this, clothes);
        }

        /// <summary>
        /// Named SetAccessories but sets one accessory slot. ClearAccessory removes one accessory
        /// by slot.
        /// </summary>
        public void SetAccessories(int slot, int drawable, int texture)
        {
            NAPI.Player.SetPlayerAccessory(this, slot, drawable, texture);
        }

        public int GetClothesDrawable(int slot)
        {
            return NAPI.Player.GetPlayerClothesDrawable(this, slot);
        }

        public int GetClothesTexture(int slot)
        {
            return NAPI.Player.GetPlayerClothesTexture(this, slot);
        }

        public int GetAccessoryDrawable(int slot)
        {
            return NAPI.Player.GetPlayerAccessoryDrawable(this, slot);
        }

        public int GetAccessoryTexture(int slot)
        {
            return NAPI.Player.GetPlayerAccessoryTexture(this, slot);
        }

        public void ClearAccessory(int slot)
        {
            NAPI.Player.ClearPlayerAccessory(this, slot);
        }

        /// <summary>
        /// Ammo counts are forwarded as given. GetWeaponAmmo reads back the API's value for one
        /// weapon.
        /// </summary>
        public void GiveWeapon(WeaponHash weapon, int ammo)
        {
            NAPI.Player.GivePlayerWeapon(this, weapon, ammo);
        }

        public void SetWeaponAmmo(WeaponHash weapon, int ammo)
        {
            NAPI.Player.SetPlayerWeaponAmmo(this, weapon, ammo);
        }

        public int GetWeaponAmmo(WeaponHash weapon)
        {
            return NAPI.Player.GetPlayerWeaponAmmo(this, weapon);
        }

        public void RemoveWeapon(WeaponHash weapon)
        {
            NAPI.Player.RemovePlayerWeapon(this, weapon);
        }

        public void RemoveAllWeapons()
        {
            NAPI.Player.RemoveAllPlayerWeapons(this);
        }

        public void SetWeaponTint(WeaponHash weapon, WeaponTint tint)
        {
            NAPI.Player.SetPlayerWeaponTint(this, weapon, tint);
        }

        public WeaponTint GetWeaponTint(WeaponHash weapon)
        {
            return NAPI.Player.GetPlayerWeaponTint(this, weapon);
        }

        public void SetWeaponComponent(WeaponHash weapon, WeaponComponent component)
        {
            NAPI.Player.SetPlayerWeaponComponent(this, weapon, component);
        }

        public void RemoveWeaponComponent(WeaponHash weapon, WeaponComponent component)
        {
            NAPI.Player.RemovePlayerWeaponComponent(this, weapon, component);
        }

        public bool HasGotWeaponComponent(WeaponHash weapon, WeaponComponent component)
        {
            return NAPI.Player.HasPlayerWeaponComponent(this, weapon, component);
        }

        public WeaponComponent[] GetAllWeaponComponents(WeaponHash weapon)
        {
            return NAPI.Player.GetPlayerWeaponComponents(this, weapon);
        }

        /// <summary>
        /// Kick and Ban each have an overload with a reason and a bare overload that calls the API
        /// without one.
        /// </summary>
        public void Kick(string reason)
        {
            NAPI.Player.KickPlayer(this, reason);
        }

        public void Kick()
        {
            NAPI.Player.KickPlayer(this);
        }

        public void Ban(string reason)
        {
            NAPI.Player.BanPlayer(this, reason);
        }

        public void Ban()
        {
            NAPI.Player.BanPlayer(this);
        }

        public void Freeze(bool freeze)
        {
            NAPI.Player.FreezePlayer(this, freeze);
        }

        /// <summary>
        /// Kill has no API call of its own. It sets health to -1 through the same call the Health
        /// setter uses.
        /// </summary>
        public void Kill()
        {
            NAPI.Player.SetPlayerHealth(this, -1);
        }

        public void DetonateStickies()
        {
            NAPI.Player.DetonatePlayerStickies(this);
        }

        public void ResetNametag()
        {
            NAPI.Player.ResetPlayerNametag(this);
        }

        public void ResetNametagColor()
        {
            NAPI.Player.ResetPlayerNametagColor(this);
        }

        /// <summary>
        /// Spectate() with no target and Spectate(player) map to different API methods, and
        /// StopSpectating calls UnspectatePlayer for this player.
        /// </summary>
        public void Spectate()
        {
            NAPI.Player.SetPlayerToSpectator(this);
        }

        public void Spectate(Client player)
        {
            NAPI.Player.SetPlayerToSpectatePlayer(this, player);
        }

        public void StopSpectating()
        {
            NAPI.Player.UnspectatePlayer(this);
        }

        /// <summary>
        /// args is forwarded as the params array itself. TriggerEvent("e", 1, 2) sends two
        /// arguments, and a call with no extra arguments sends an empty array.
        /// </summary>
        public void TriggerEvent(string eventName, params object[] args)
        {
            NAPI.ClientEvent.TriggerClientEvent(this, eventName, args);
        }

        /// <summary>
        /// Packs action and args into a new two-element array. For example, TriggerEvent("e", cb,
        /// 1, 2) passes { cb, { 1, 2 } }: the callback first, then the caller's values as one
        /// nested array rather than spread out.
        /// </summary>
        public void TriggerEvent(string eventName, ZenveRexMethods.ClientEventResponse action, params object[] args)
        {
            NAPI.ClientEvent.TriggerClientEvent(this, eventName, new object[] { action, args });
        }

        /// <summary>
        /// Forwards the code string unchanged to the API's Eval for this player.
        /// </summary>
        public void Eval(string code)
        {
            NAPI.Player.Eval(this, code);
        }
    }
}
