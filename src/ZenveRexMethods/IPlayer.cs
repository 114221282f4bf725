/*
 * Declares the player operations of the API: bans and kicks, appearance (accessories, clothes,
 * head blend, overlays, face features, eye and hair colour), weapons and ammo, health and armour,
 * vehicle seating, animations, state queries and lookups. Most members take the target Player as
 * their first argument. The two lookups instead turn a NetHandle or a name into a Player, and the
 * two radius queries return lists of players.
 */
using System.Collections.Generic;
using ZenveRexAPI;

namespace ZenveRexAPI
{
    public interface IPlayer
    {
        /// <summary>
        /// Overloaded with and without a reason string, the same pattern KickPlayer and
        /// KickPlayerSilent follow below.
        /// </summary>
        void BanPlayer(Player player);

        void BanPlayer(Player player, string reason);

        void ClearPlayerAccessory(Player player, int slot);

        void ClearPlayerTasks(Player player);

        /// <summary>
        /// Overloaded on int and uint so either form of a model hash can be passed without a cast;
        /// IWorld.DeleteWorldProp offers the same pair without a player.
        /// </summary>
        void DeletePlayerWorldProp(Player player, int modelHash, Vector3 position, float radius);

        void DeletePlayerWorldProp(Player player, uint modelHash, Vector3 position, float radius);

        /// <summary>
        /// The Drawable and Texture getters below return single int values for the same slot,
        /// matching the two ints that SetPlayerAccessory takes.
        /// </summary>
        ComponentVariation GetPlayerAccessory(Player player, int slot);

        int GetPlayerAccessoryDrawable(Player player, int slot);

        int GetPlayerAccessoryTexture(Player player, int slot);

        string GetPlayerAddress(Player player);

        Vector3 GetPlayerAimingPoint(Player player);

        int GetPlayerArmor(Player player);

        ComponentVariation GetPlayerClothes(Player player, int slot);

        int GetPlayerClothesDrawable(Player player, int slot);

        int GetPlayerClothesTexture(Player player, int slot);

        WeaponHash GetPlayerCurrentWeapon(Player player);

        /// <summary>
        /// Pairs with GetPlayerCurrentWeapon above, both using WeaponHash.
        /// </summary>
        void SetPlayerCurrentWeapon(Player player, WeaponHash weapon);

        byte GetPlayerEyeColor(Player player);

        float GetPlayerFaceFeature(Player player, int id);

        /// <summary>
        /// Resolves a Player from a NetHandle; GetPlayerFromName below resolves one from a name
        /// string.
        /// </summary>
        Player GetPlayerFromHandle(NetHandle handle);

        Player GetPlayerFromName(string name);

        byte GetPlayerHairColor(Player player);

        HeadBlend GetPlayerHeadBlend(Player player);

        HeadOverlay GetPlayerHeadOverlay(Player player, int overlayId);

        int GetPlayerHealth(Player player);

        string GetPlayerName(Player player);

        int GetPlayerPing(Player player);

        string GetPlayerSerial(Player player);

        /// <summary>
        /// Unlike most members, the radius comes before the player here, and it is a double while
        /// the prop-deletion radii are float.
        /// </summary>
        List<Player> GetPlayersInRadiusOfPlayer(double radius, Player player);

        List<Player> GetPlayersInRadiusOfPosition(double radius, Vector3 position);

        string GetPlayerSocialClubName(Player player);

        Vehicle GetPlayerVehicle(Player player);

        int GetPlayerVehicleSeat(Player player);

        Vector3 GetPlayerVelocity(Player player);

        int GetPlayerWeaponAmmo(Player player, WeaponHash weaponHash);

        WeaponHash[] GetPlayerWeapons(Player player);

        void GivePlayerWeapon(Player player, WeaponHash weaponHash, int ammo);

        bool IsCefEnabled(Player player);

        bool IsMediaStreamEnabled(Player player);

        bool IsPlayerAiming(Player player);

        bool IsPlayerConnected(Player player);

        bool IsPlayerDead(Player player);

        bool IsPlayerInAnyVehicle(Player player);

        bool IsPlayerInCover(Player player);

        bool IsPlayerOnLadder(Player player);

        bool IsPlayerReloading(Player player);

        bool IsPlayerRespawning(Player player);

        bool IsPlayerShooting(Player player);

        void KickPlayer(Player player);

        void KickPlayer(Player player, string reason);

        void KickPlayerSilent(Player player);

        void KickPlayerSilent(Player player, string reason);

        /// <summary>
        /// speed defaults to 8f when omitted, and flag is passed through as a plain int.
        /// </summary>
        void PlayPlayerAnimation(Player player, int flag, string animDict, string animName, float speed = 8f);

        void PlayPlayerScenario(Player player, string scenarioName);

        void RemoveAllPlayerWeapons(Player player);

        void RemovePlayerWeapon(Player player, WeaponHash weapon);

        void SetPlayerAccessory(Player player, int slot, int drawable, int texture);

        void SetPlayerArmor(Player player, int armor);

        void SetPlayerClothes(Player player, int slot, int drawable, int texture);

        void SetPlayerEyeColor(Player player, byte color);

        void SetPlayerFaceFeature(Player player, int id, float scale);

        void SetPlayerHairColor(Player player, byte color, byte highlightColor);

        void SetPlayerHeadBlend(Player player, HeadBlend headblend);

        void SetPlayerHeadOverlay(Player player, int overlayId, HeadOverlay headOverlay);

        void SetPlayerHealth(Player player, int health);

        void SetPlayerIntoVehicle(Player player, NetHandle vehicle, int seat);

        /// <summary>
        /// The only setter in this interface that returns a bool instead of void.
        /// </summary>
        bool SetPlayerName(Player player, string newName);

        void SetPlayerVelocity(Player player, Vector3 velocity);

        void SetPlayerWeaponAmmo(Player player, WeaponHash weaponHash, int ammo);

        /// <summary>
        /// heading defaults to 0f, so a call with only a position spawns facing heading zero.
        /// </summary>
        void SpawnPlayer(Player player, Vector3 pos, float heading = 0f);

        void StopPlayerAnimation(Player player);

        /// <summary>
        /// Takes the three mix values directly, whereas SetPlayerHeadBlend takes a whole HeadBlend.
        /// </summary>
        void UpdatePlayerHeadBlend(Player player, float shapeMix, float skinMix, float thirdMix);

        void WarpPlayerOutOfVehicle(Player player);

        /// <summary>
        /// This and GetPlayerCurrentWeaponAmmo act on the current weapon, unlike
        /// Get/SetPlayerWeaponAmmo, which name a WeaponHash.
        /// </summary>
        void SetPlayerCurrentWeaponAmmo(Player player, int value);

        int GetPlayerCurrentWeaponAmmo(Player player);

        void Eval(Player player, string code);
    }
}
