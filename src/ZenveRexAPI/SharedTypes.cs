namespace ZenveRexAPI
{
    /// <summary>
    /// Plain struct with default layout, unlike HeadOverlay which is packed; field order and types
    /// are the only contract shown, so reordering changes its layout.
    /// </summary>
    public struct HeadBlend
    {
        public byte ShapeFirst;

        public byte ShapeSecond;

        public byte ShapeThird;

        public byte SkinFirst;

        public byte SkinSecond;

        public byte SkinThird;

        public float ShapeMix;

        public float SkinMix;

        public float ThirdMix;
    }

    /// <summary>A structure that defines the head decor for the player object.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct HeadOverlay
    {
        /// <summary>
        /// With Pack = 1 there is no padding, so Opacity starts at byte offset 1 and the struct is
        /// 7 bytes; reordering or retyping fields shifts every later offset.
        /// </summary>
        public byte Index;

        public float Opacity;

        public byte Color;

        public byte SecondaryColor;
    }

    public enum LoginResult
    {
        /// <summary>
        /// Explicit values fix each result's integer code; renumbering changes what stored or
        /// transmitted codes mean.
        /// </summary>
        NoAccountFound = 0,

        WrongPassword = 1,

        /// <summary>Login successful, but there is no password detected.</summary>
        LoginSuccessfulNoPassword = 2,

        /// <summary>Login was successful.</summary>
        LoginSuccessful = 3,

        /// <summary>Player already logged in.</summary>
        AlreadyLoggedIn = 4,

        ACLDisabled = 5,
    }

    public enum NonStandardVehicleMod
    {
        /// <summary>
        /// Values start at 61 and run contiguously to 75; keep existing numbers unchanged, since
        /// callers may store or send them as plain integers.
        /// </summary>
        BulletproofTyres = 61,

        NumberPlateStyle = 62,

        PearlescentColor = 63,

        /// <summary>Wheel color.</summary>
        WheelColor = 64,

        WheelType = 65,

        ModColor1 = 66,

        ModColor2 = 67,

        TyreSmokeColor = 68,

        WindowTint = 69,

        EnginePowerMultiplier = 70,

        EngineTorqueMultiplier = 71,

        NeonLightPos = 72,

        /// <summary>Provides access to the neon light color.</summary>
        NeonLightColor = 73,

        /// <summary>The color of the dashboard.</summary>
        DashboardColor = 74,

        /// <summary>The color of the trim.</summary>
        TrimColor = 75,
    }
}
