namespace ZenveRexAPI
{
    /// <summary>
    /// Model and native hashes; scripts cast their own values to these types.
    /// </summary>
    public enum WeaponHash : uint { }

    public enum VehicleHash : uint { }

    public enum PedHash : uint { }

    public enum PickupHash : uint { }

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
