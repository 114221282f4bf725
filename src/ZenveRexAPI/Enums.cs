namespace ZenveRexAPI
{
    /// <summary>
    /// Model and native hashes; scripts cast their own values to these types.
    /// Each member's value is NAPI.Util.GetHashKey of the model's name, given beside it.
    /// </summary>
    public enum WeaponHash : uint
    {
        Unarmed = 2725352035, // weapon_unarmed
        Pistol = 453432689, // weapon_pistol
    }

    /// <summary>
    /// One member for each vehicle in vehicleData.json.
    /// </summary>
    public enum VehicleHash : uint
    {
        Adder = 3078201489, // adder
        Blista = 3950024287, // blista
        Faggio = 2452219115, // faggio
    }

    public enum PedHash : uint
    {
        FreemodeMale01 = 1885233650, // mp_m_freemode_01
        FreemodeFemale01 = 2627665880, // mp_f_freemode_01
    }

    public enum PickupHash : uint
    {
        Health = 2406513688, // pickup_health_standard
        Armour = 1274757841, // pickup_armour_standard
    }

    public enum WeaponComponent : uint { }

    public enum MarkerType : uint { }

    public enum CheckpointType : uint { }

    public enum Hash : ulong { }

    public enum ExplosionType { }

    /// <summary>
    /// The game's weather names; World sends a member's name in upper case and reads the native
    /// name back into a member.
    /// </summary>
    public enum Weather
    {
        ExtraSunny,
        Clear,
        Clouds,
        Smog,
        Foggy,
        Overcast,
        Rain,
        Thunder,
        Clearing,
        Neutral,
        Snow,
        Blizzard,
        SnowLight,
        Xmas,
        Halloween,
    }

    /// <summary>
    /// The type attribute of a resource's meta.xml.
    /// </summary>
    public enum ResourceType
    {
        script,
        gamemode,
        map,
    }
}
