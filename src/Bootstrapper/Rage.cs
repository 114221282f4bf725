/*
 * Makes native server functions callable from managed code through static delegate fields, each
 * paired with a delegate type whose attributes set the Winapi calling convention and how strings,
 * bools, arrays and pointers are marshaled. Nothing in this class assigns the fields, so they stay
 * null until code outside it fills them, and calling one earlier throws NullReferenceException. A
 * few static helpers sit on top of the raw delegates. The position and rotation readers pin a
 * three-float buffer for native code to fill. The shared-data and dummy-entity helpers hash each
 * string key to an XXHash64 value (seed 0, UTF-8 bytes) and pass a pinned array of those hashes.
 * Events are built in one of two ways: values are pushed into the handle returned by AllocEvent_TS
 * and that handle goes to a _TS trigger, or values are pushed with no handle and the event is
 * triggered by name hash.
 */
#pragma warning disable 1591
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using ZenveRexAPI;
using NeoSmart.Hashing;
using NeoSmart.Hashing.XXHash;
using Vector3 = ZenveRexAPI.Vector3;

namespace Bootstrapper
{
    /// <summary>
    /// The class has no instance state because every member is static. The delegates therefore form
    /// one process-wide table, and assigning a field changes the target for every caller.
    /// SecurityCritical marks the whole type as critical code under the .NET Framework security
    /// transparency model, and each member leads into unmanaged code.
    /// </summary>
    [SecurityCritical]
    internal class Rage
    {
        #region Blips

        /// <summary>
        /// Every delegate type in this class has UnmanagedFunctionPointer with Winapi, which means
        /// stdcall on 32-bit Windows and the platform default elsewhere. Any native function a
        /// field is made to call must use that convention, or arguments are passed wrongly.
        /// SuppressUnmanagedCodeSecurity skips the .NET Framework unmanaged-code permission stack
        /// walk on each call. The name goes across as a null-terminated UTF-8 string through
        /// LPUTF8Str. The ushort result has the same type as the id every blip setter and getter
        /// below takes first.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateBlipDelegate(uint model, float x, float y, float z, float scale, byte color,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string name, byte alpha, float drawDistance, bool shortRange,
            short rotation, uint dimension);

        /// <summary>
        /// Like every delegate field in this class, this one is null until assigned from outside,
        /// so an early call throws NullReferenceException before any native code runs.
        /// </summary>
        public static CreateBlipDelegate CreateBlip;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetBlipColorDelegate(ushort id, int color);

        public static SetBlipColorDelegate SetBlipColor;

        /// <summary>
        /// The color comes back as an int, but CreateBlip takes a byte. An explicit unchecked cast
        /// keeps only the low 8 bits, so 300 would become 44 if a value read here is fed back into
        /// CreateBlip.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetBlipColorDelegate(ushort id);

        public static GetBlipColorDelegate GetBlipColor;

        /// <summary>
        /// The new name is marshaled as null-terminated UTF-8, the same as the name given to
        /// CreateBlip. A temporary native copy exists only for the length of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetBlipNameDelegate(
            ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

        public static SetBlipNameDelegate SetBlipName;

        /// <summary>
        /// The name comes back as a raw IntPtr with no string conversion by the marshaller. Reading
        /// it means decoding the bytes at that address, and nothing in this class frees or owns
        /// that memory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetBlipNameDelegate(ushort id);

        public static GetBlipNameDelegate GetBlipName;

        /// <summary>
        /// With no MarshalAs, a bool in these delegates is marshaled as a 4-byte Win32 BOOL, where
        /// 0 is false and any non-zero value is true. The native side has to use a 32-bit boolean,
        /// and this holds for every bool parameter and return in the class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetBlipShortRangeDelegate(ushort id, bool shortRange);

        public static SetBlipShortRangeDelegate SetBlipShortRange;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetBlipShortRangeDelegate(ushort id);

        public static GetBlipShortRangeDelegate GetBlipShortRange;

        /// <summary>
        /// The scale is a float passed by value, so no buffer or pinning is involved. The same
        /// applies to the matching getter below.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetBlipScaleDelegate(ushort id, float scale);

        public static SetBlipScaleDelegate SetBlipScale;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetBlipScaleDelegate(ushort id);

        public static GetBlipScaleDelegate GetBlipScale;

        #endregion

        #region Checkpoints\Markers

        /// <summary>
        /// Position and rotation go across as six separate floats, not as Vector3 structs, so only
        /// blittable scalars cross the boundary. Unlike CreateBlip, the color is an int, and the
        /// ushort result is the id that the checkpoint getters and setters take.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateCheckpointDelegate(
            uint model, float x, float y, float z, float rotX, float rotY, float rotZ, float scale,
            int color, uint dimension);

        public static CreateCheckpointDelegate CreateCheckpoint;

        /// <summary>
        /// The parameters match CreateCheckpoint except for three direction floats placed between
        /// rotation and scale. Arguments are positional, so swapping a rotation component with a
        /// direction component still compiles but sends the wrong values.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateMarkerDelegate(
            uint model, float x, float y, float z, float rotX, float rotY, float rotZ, float dirX, float dirY, float dirZ,
            float scale, int color, uint dimension);

        public static CreateMarkerDelegate CreateMarker;

        /// <summary>
        /// Checkpoint and marker colors are read and written as plain ints. Any packing of channels
        /// into the int is left to the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetCheckpointColorDelegate(ushort id);

        public static GetCheckpointColorDelegate GetCheckpointColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetCheckpointColorDelegate(ushort id, int color);

        public static SetCheckpointColorDelegate SetCheckpointColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetMarkerColorDelegate(ushort id);

        public static GetMarkerColorDelegate GetMarkerColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetMarkerColorDelegate(ushort id, int color);

        public static SetMarkerColorDelegate SetMarkerColor;

        /// <summary>
        /// The direction comes back as an IntPtr, while SetCheckpointDirection takes three floats.
        /// Reading gives a native address, not a vector, and the layout behind that address is not
        /// declared in this class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetCheckpointDirectionDelegate(ushort id);

        public static GetCheckpointDirectionDelegate GetCheckpointDirection;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetCheckpointDirectionDelegate(ushort id, float x, float y, float z);

        public static SetCheckpointDirectionDelegate SetCheckpointDirection;

        /// <summary>
        /// Like the checkpoint getter, this returns a raw address instead of three floats. The
        /// setter below takes the components by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetMarkerDirectionDelegate(ushort id);

        public static GetMarkerDirectionDelegate GetMarkerDirection;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetMarkerDirectionDelegate(ushort id, float x, float y, float z);

        public static SetMarkerDirectionDelegate SetMarkerDirection;

        /// <summary>
        /// Visibility crosses as a 4-byte BOOL in both directions, so native code has to read and
        /// write a 32-bit value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetCheckpointVisibleDelegate(ushort id);

        public static GetCheckpointVisibleDelegate GetCheckpointVisible;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetCheckpointVisibleDelegate(ushort id, bool state);

        public static SetCheckpointVisibleDelegate SetCheckpointVisible;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetMarkerVisibleDelegate(ushort id);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetMarkerVisibleDelegate(ushort id, bool state);
        public static SetMarkerVisibleDelegate SetMarkerVisible;

        /// <summary>
        /// Marker and checkpoint scale getters and setters pass a single float by value and need no
        /// buffer handling.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetMarkerScaleDelegate(ushort id);

        public static GetMarkerScaleDelegate GetMarkerScale;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetMarkerScaleDelegate(ushort id, float scale);

        public static SetMarkerScaleDelegate SetMarkerScale;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetCheckpointScaleDelegate(ushort id);

        public static GetCheckpointScaleDelegate GetCheckpointScale;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetCheckpointScaleDelegate(ushort id, float scale);

        public static SetCheckpointScaleDelegate SetCheckpointScale;

        #endregion

        #region Shapes Functions

        /// <summary>
        /// Each Create*ColShape returns a ushort id, which IsPointWithinColshape takes later. The
        /// circle gets only x, y and range. The sphere adds z, and the cylinder adds a height after
        /// range. Every creator ends with a uint dimension.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateCircleColShapeDelegate(float x, float y, float range, uint dimension);
        public static CreateCircleColShapeDelegate CreateCircleColShape;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateSphereColShapeDelegate(float x, float y, float z, float range, uint dimension);
        public static CreateSphereColShapeDelegate CreateSphereColShape;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateCylinderColShapeDelegate(
            float x, float y, float z, float range, float height, uint dimension);
        public static CreateCylinderColShapeDelegate CreateCylinderColShape;

        /// <summary>
        /// The 2D shape is given as x, y plus width and height, with no z. The float pair order
        /// here is width then height.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort Create2DColShapeDelegate(
            float x, float y, float width, float height, uint dimension);
        public static Create2DColShapeDelegate Create2DColShape;

        /// <summary>
        /// The 3D shape takes two coordinate triples, x, y, z and then x2, y2, z2, followed by the
        /// dimension. Mixing up the triples still compiles.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort Create3DColShapeDelegate(
            float x, float y, float z, float x2, float y2, float z2, uint dimension);
        public static Create3DColShapeDelegate Create3DColShape;

        /// <summary>
        /// The id from one of the creators above is passed with a point given as three floats. The
        /// result comes back as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPointWithinColshapeDelegate(ushort id, float x, float y, float z);
        public static IsPointWithinColshapeDelegate IsPointWithinColshape;

        #endregion

        #region Entities

        /// <summary>
        /// Every entity delegate takes a ushort id together with a type byte. The codes for type
        /// are not defined in this class, so callers have to pass the value the native side expects
        /// for the entity kind in question.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate uint GetEntityDimensionDelegate(ushort id, byte type);
        public static GetEntityDimensionDelegate GetEntityDimension;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityDimensionDelegate(ushort id, byte type, uint dimension);
        public static SetEntityDimensionDelegate SetEntityDimension;

        /// <summary>
        /// The model is a uint in both getter and setter, the same type as the model argument of
        /// the Create* delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate uint GetEntityModelDelegate(ushort id, byte type);
        public static GetEntityModelDelegate GetEntityModel;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityModelDelegate(ushort id, byte type, uint model);
        public static SetEntityModelDelegate SetEntityModel;

        /// <summary>
        /// Transparency is a byte, so any alpha sent is limited to 0 through 255. An int value has
        /// to be cast, and the cast keeps only its low 8 bits.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityTransparencyDelegate(ushort id, byte type, byte alpha);
        public static SetEntityTransparencyDelegate SetEntityTransparency;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate byte GetEntityTransparencyDelegate(ushort id, byte type);
        public static GetEntityTransparencyDelegate GetEntityTransparency;

        /// <summary>
        /// Native code writes its result through the float pointer, so the caller must supply
        /// memory for at least three floats that stays put for the whole call. GetEntityPosition
        /// below does that with a pinned array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void GetEntityPositionInternalDelegate(ushort id, byte type, float* output);
        public static GetEntityPositionInternalDelegate GetEntityPositionInternal;
        /// <summary>
        /// Hides the pointer from callers. It allocates a float[3], pins it, passes the address of
        /// element 0, then builds a Vector3 from elements 0, 1 and 2 in that order. If native code
        /// writes 10, 20 and 5.5, the result is Vector3(10, 20, 5.5). If it writes nothing, the
        /// array's default zeros come back as (0, 0, 0), which looks the same as a real position at
        /// the origin.
        /// </summary>
        public static unsafe Vector3 GetEntityPosition(ushort id, byte type)
        {
            // The buffer holds exactly three floats and native code is given no length. The
            // three-component layout is all that keeps its writes inside the array.
            var position = new float[3];

            // Pinning stops the garbage collector from moving the array while native code writes
            // to it. The pointer is valid only inside this block and must not be stored or used
            // after the closing brace.
            fixed (float* outPosition = position)
            {
                GetEntityPositionInternal(id, type, outPosition);
            }

            // Reading after the fixed block ends is fine, because the values now live in the
            // managed array and no longer depend on the pointer.
            return new Vector3(position[0], position[1], position[2]);
        }

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void GetEntityRotationInternalDelegate(ushort id, byte type, float* output);
        public static GetEntityRotationInternalDelegate GetEntityRotationInternal;

        /// <summary>
        /// Works the same way as GetEntityPosition: a pinned three-float buffer is filled through
        /// GetEntityRotationInternal and turned into a Vector3. The components are passed through
        /// exactly as native code wrote them, with no unit conversion.
        /// </summary>
        public static unsafe Vector3 GetEntityRotation(ushort id, byte type)
        {
            var rotation = new float[3];

            // The array stays pinned only for the length of the native call, which is the only
            // time its address is handed out.
            fixed (float* outRotation = rotation)
            {
                GetEntityRotationInternal(id, type, outRotation);
            }

            return new Vector3(rotation[0], rotation[1], rotation[2]);
        }

        /// <summary>
        /// The setters take the three components by value, unlike the position and rotation
        /// getters, so they need no unsafe code or pinning.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityPositionDelegate(ushort id, byte type, float x, float y, float z);
        public static SetEntityPositionDelegate SetEntityPosition;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityRotationDelegate(ushort id, byte type, float x, float y, float z);
        public static SetEntityRotationDelegate SetEntityRotation;

        /// <summary>
        /// Velocity is read as a raw IntPtr rather than through a caller-supplied buffer like
        /// position. The memory it points at is not allocated or released in this class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetEntityVelocityDelegate(ushort id, byte type);
        public static GetEntityVelocityDelegate GetEntityVelocity;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntityVelocityDelegate(ushort id, byte type, float x, float y, float z);
        public static SetEntityVelocityDelegate SetEntityVelocity;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void DeleteEntityDelegate(ushort id, byte type);

        public static DeleteEntityDelegate DeleteEntity;

        /// <summary>
        /// Takes the same id and type pair as the other entity delegates and returns a 4-byte BOOL.
        /// This allows an id to be checked before other entity calls are made with it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool DoesEntityExistDelegate(ushort id, byte type);

        public static DoesEntityExistDelegate DoesEntityExist;

        /// <summary>
        /// Creates an object.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateObjectDelegate(uint model, float x, float y, float z, float rotX, float rotY, float rotZ,
            byte alpha, uint dimension);
        /// <summary>
        /// The alpha is a byte, so it ranges from 0 to 255. The rotation is three separate floats,
        /// the same way CreateCheckpoint passes it.
        /// </summary>
        public static CreateObjectDelegate CreateObject;

        #endregion

        #region World Functions

        /// <summary>
        /// The time crosses as a single int in both the setter and GetTime, and its units and range
        /// are set by the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetTimeDelegate(int time);

        public static SetTimeDelegate SetTime;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetTimeDelegate();

        public static GetTimeDelegate GetTime;

        /// <summary>
        /// LPStr marshals the name as a null-terminated ANSI string, not the UTF-8 used by the
        /// LPUTF8Str parameters. Characters the ANSI code page cannot represent are not sent as
        /// they are.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetWeatherDelegate([MarshalAs(UnmanagedType.LPStr)] string name);

        public static SetWeatherDelegate SetWeather;

        /// <summary>
        /// The weather comes back as a raw pointer. The setter sends ANSI text, and the encoding of
        /// what the pointer refers to is not declared in this class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetWeatherDelegate();

        public static GetWeatherDelegate GetWeather;

        /// <summary>
        /// The IPL name crosses as ANSI through LPStr, the same as in RemoveIpl below, so both need
        /// names that survive ANSI conversion.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RequestIplDelegate([MarshalAs(UnmanagedType.LPStr)] string ipl);
        public static RequestIplDelegate RequestIpl;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemoveIplDelegate([MarshalAs(UnmanagedType.LPStr)] string ipl);
        public static RemoveIplDelegate RemoveIpl;

        /// <summary>
        /// The label text is UTF-8, while font and color are ints and range is a float. seethrough
        /// is a 4-byte BOOL, and the ushort result is the id that the text-label getters and
        /// setters take.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateTextLabelDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string text, float x,
            float y, float z, int font, int color, float range, bool seethrough, uint dimension);
        public static CreateTextLabelDelegate CreateTextLabel;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetTextLabelColorDelegate(ushort id);
        public static GetTextLabelColorDelegate GetTextLabelColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetTextLabelColorDelegate(ushort id, int color);
        public static SetTextLabelColorDelegate SetTextLabelColor;

        /// <summary>
        /// The text comes back as an IntPtr with no decoding. SetTextLabelText sends UTF-8, but
        /// this class does not declare the encoding behind the returned pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetTextLabelTextDelegate(ushort id);
        public static GetTextLabelTextDelegate GetTextLabelText;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetTextLabelTextDelegate(ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string text);
        public static SetTextLabelTextDelegate SetTextLabelText;

        /// <summary>
        /// The seethrough flag is read and written as 4-byte BOOL values, matching the flag passed
        /// to CreateTextLabel.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetTextLabelSeethroughDelegate(ushort id);

        public static GetTextLabelSeethroughDelegate GetTextLabelSeethrough;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetTextLabelSeethroughDelegate(ushort id, bool seethrough);

        public static SetTextLabelSeethroughDelegate SetTextLabelSeethrough;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetTextLabelRangeDelegate(ushort id);

        public static GetTextLabelRangeDelegate GetTextLabelRange;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetTextLabelRangeDelegate(ushort id, float range);

        public static SetTextLabelRangeDelegate SetTextLabelRange;

        #endregion

        #region Player Functions

        /// <summary>
        /// The player delegates take only a ushort player id with no type byte, unlike the entity
        /// delegates above that need an id and type pair.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerConnectedDelegate(ushort id);
        public static IsPlayerConnectedDelegate IsPlayerConnected;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerReloadingDelegate(ushort id);
        public static IsPlayerReloadingDelegate IsPlayerReloading;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerOnLadderDelegate(ushort id);
        public static IsPlayerOnLadderDelegate IsPlayerOnLadder;

        /// <summary>
        /// The aiming target comes back as a raw address, and this class declares no layout for
        /// what it points at.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerAimingAtDelegate(ushort id);
        public static GetPlayerAimingAtDelegate GetPlayerAimingAt;

        /// <summary>
        /// The player id comes first, then the entity id and type. Both ids are ushort, so passing
        /// them in the wrong order compiles and quietly asks a different question.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool DoesEntityExistForPlayerDelegate(ushort id, ushort entity, byte type);
        public static DoesEntityExistForPlayerDelegate DoesEntityExistForPlayer;

        /// <summary>
        /// The reason has no MarshalAs, so it is marshaled under the delegate's default
        /// CharSet.Ansi rules. The same goes for KickPlayerSilent and BanPlayer below.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void KickPlayerDelegate(ushort id, string reason);
        public static KickPlayerDelegate KickPlayer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void KickPlayerSilentDelegate(ushort id, string reason);
        public static KickPlayerSilentDelegate KickPlayerSilent;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void BanPlayerDelegate(ushort id, string reason);
        public static BanPlayerDelegate BanPlayer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerAimingDelegate(ushort id);
        public static IsPlayerAimingDelegate IsPlayerAiming;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerInVehicleDelegate(ushort id);
        public static IsPlayerInVehicleDelegate IsPlayerInVehicle;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool IsPlayerInCoverDelegate(ushort id);
        public static IsPlayerInCoverDelegate IsPlayerInCover;

        /// <summary>
        /// Health is a float passed by value for both reading and writing, and any range limits
        /// belong to the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetPlayerHealthDelegate(ushort id);

        public static GetPlayerHealthDelegate GetPlayerHealth;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHealthDelegate(ushort id, float value);

        public static SetPlayerHealthDelegate SetPlayerHealth;

        /// <summary>
        /// Armour follows the same float get and set pattern as health.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetPlayerArmourDelegate(ushort id);

        public static GetPlayerArmourDelegate GetPlayerArmour;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerArmourDelegate(ushort id, float value);

        public static SetPlayerArmourDelegate SetPlayerArmour;

        /// <summary>
        /// Heading is a single float in both directions. SpawnPlayer and SpawnVehicle take one as
        /// well.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetPlayerHeadingDelegate(ushort id);

        public static GetPlayerHeadingDelegate GetPlayerHeading;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHeadingDelegate(ushort id, float value);

        public static SetPlayerHeadingDelegate SetPlayerHeading;

        /// <summary>
        /// The message is marshaled as null-terminated UTF-8 for the length of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SendChatMessageDelegate(ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string message);

        public static SendChatMessageDelegate SendChatMessage;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SendChatMessageThreadSafeDelegate(ushort id, string message);

        /// <summary>
        /// The notification text crosses as UTF-8, the same as chat messages.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SendNotificationDelegate(
	        ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string message);

        public static SendNotificationDelegate SendNotification;

        /// <summary>
        /// The ping comes back as an int by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerPingDelegate(ushort id);

        public static GetPlayerPingDelegate GetPlayerPing;

        /// <summary>
        /// The vehicle id comes back as a ushort, the same type of id that PutPlayerIntoVehicle
        /// takes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort GetPlayerVehicleIdDelegate(ushort id);

        public static GetPlayerVehicleIdDelegate GetPlayerVehicleId;

        /// <summary>
        /// The seat is a signed byte from -128 to 127, while PutPlayerIntoVehicle takes an unsigned
        /// byte. Casting -1 to byte gives 255, so a negative seat read here changes value if it is
        /// passed straight back.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate sbyte GetPlayerVehicleSeatDelegate(ushort id);

        public static GetPlayerVehicleSeatDelegate GetPlayerVehicleSeat;

        /// <summary>
        /// Slot, drawable and texture are three ints in this fixed order. Swapping two of them
        /// still compiles.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerClothesDelegate(ushort id, int slot, int drawable, int texture);

        public static SetPlayerClothesDelegate SetPlayerClothes;


        /// <summary>
        /// The int arrays are blittable and are marshaled as pointers to their first elements, so
        /// native code sees only count and never the array lengths. Each of the three arrays needs
        /// at least count items, and entry i of each is passed in parallel. For example, count 2
        /// with slot {1, 3}, drawable {5, 7} and texture {0, 2} sends the pairs (1, 5, 0) and (3,
        /// 7, 2).
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerMultipleClothesDelegate(ushort id, int count, int[] slot, int[] drawable, int[] texture);

        public static SetPlayerMultipleClothesDelegate SetPlayerMultipleClothes;

        /// <summary>
        /// Every array goes across as a bare pointer. headOverlaysCount is the only length given
        /// for the five ho arrays after it, and decCount is the only one for the two dec arrays.
        /// faceFeatures has no count at all, so its expected size is set entirely by the native
        /// side. gender is a 4-byte BOOL, and the bytes and floats cross by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerCustomizationDelegate(ushort id, bool gender, byte shape1, byte shape2, byte shape3, byte skin1, byte skin2, byte skin3, float shapeMix, float skinMix, float thirdMix, byte eyeColor, byte hairColor, byte highlightColor, float[] faceFeatures, int headOverlaysCount, int[] hoIds, byte[] hoIndexes, float[] hoOpacity, byte[] hoColors, byte[] hoSecColors, int decCount, uint[] decCollections, uint[] decOverlays);

        public static SetPlayerCustomizationDelegate SetPlayerCustomization;

        /// <summary>
        /// Only a slot is passed and one int comes back, while the setter takes separate drawable
        /// and texture values.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerClothesDelegate(ushort id, int slot);

        public static GetPlayerClothesDelegate GetPlayerClothes;

        /// <summary>
        /// Accessories use the same slot, drawable and texture order as clothes. The getter below
        /// returns a single int per slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerAccessoryDelegate(ushort id, int slot, int drawable, int texture);

        public static SetPlayerAccessoryDelegate SetPlayerAccessory;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerAccessoryDelegate(ushort id, int slot);

        public static GetPlayerAccessoryDelegate GetPlayerAccessory;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void ClearPlayerTasksDelegate(ushort id);

        public static ClearPlayerTasksDelegate ClearPlayerTasks;


        /// <summary>
        /// Both the dictionary and the animation name are marshaled as ANSI through LPStr. speed is
        /// a float and flag is an int whose bit meanings are left to native code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PlayPlayerAnimationDelegate(
            ushort id, [MarshalAs(UnmanagedType.LPStr)] string dict, [MarshalAs(UnmanagedType.LPStr)] string name, float speed, int flag);

        public static PlayPlayerAnimationDelegate PlayPlayerAnimation;

        /// <summary>
        /// The scenario name crosses as ANSI, the same as the animation strings above.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PlayPlayerScenarioDelegate(
            ushort id, [MarshalAs(UnmanagedType.LPStr)] string name);

        public static PlayPlayerScenarioDelegate PlayPlayerScenario;

        /// <summary>
        /// Hair color and highlight are separate bytes, but GetPlayerHairColor returns only one
        /// byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHairColorDelegate(ushort id, byte color, byte highlightColor);

        public static SetPlayerHairColorDelegate SetPlayerHairColor;

        /// <summary>
        /// Both arguments are player ids of the same type, so the order decides which player is the
        /// source and which is the target. A swap compiles without complaint. The same holds for
        /// DisablePlayerVoiceTo.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void EnablePlayerVoiceToDelegate(ushort id, ushort targetId);

        public static EnablePlayerVoiceToDelegate EnablePlayerVoiceTo;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void DisablePlayerVoiceToDelegate(ushort id, ushort targetId);

        public static DisablePlayerVoiceToDelegate DisablePlayerVoiceTo;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate byte GetPlayerHairColorDelegate(ushort id);

        public static GetPlayerHairColorDelegate GetPlayerHairColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate byte GetPlayerEyeColorDelegate(ushort id);

        public static GetPlayerEyeColorDelegate GetPlayerEyeColor;

        /// <summary>
        /// The eye color is a byte, matching the getter above and the eyeColor argument of
        /// SetPlayerCustomization.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerEyeColorDelegate(ushort id, byte color);

        public static SetPlayerEyeColorDelegate SetPlayerEyeColor;

        /// <summary>
        /// Only the three mix floats are sent here. SetPlayerHeadBlend below also carries the six
        /// shape and skin bytes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void UpdatePlayerHeadBlendDelegate(ushort id, float shapeMix, float skinMix, float thirdMix);

        public static UpdatePlayerHeadBlendDelegate UpdatePlayerHeadBlend;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHeadBlendDelegate(ushort id, byte shape1, byte shape2, byte shape3, byte skin1, byte skin2, byte skin3, float shapeMix, float skinMix, float thirdMix);

        public static SetPlayerHeadBlendDelegate SetPlayerHeadBlend;

        /// <summary>
        /// The head blend comes back as a raw pointer. Its layout is not declared in this class,
        /// although the setter sends six bytes followed by three floats.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerHeadBlendDelegate(ushort id);

        public static GetPlayerHeadBlendDelegate GetPlayerHeadBlend;

        /// <summary>
        /// Each call reads one overlay picked by ovId and returns a raw address, with no struct
        /// marshaling.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerHeadOverlayDelegate(ushort id, int ovId);

        public static GetPlayerHeadOverlayDelegate GetPlayerHeadOverlay;

        /// <summary>
        /// Face features are read and written one at a time by featureId as floats.
        /// SetPlayerCustomization sends them all at once as an array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetPlayerFaceFeatureDelegate(ushort id, int featureId);

        public static GetPlayerFaceFeatureDelegate GetPlayerFaceFeature;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerFaceFeatureDelegate(ushort id, int featureId, float scale);

        public static SetPlayerFaceFeatureDelegate SetPlayerFaceFeature;

        /// <summary>
        /// Palette colors are keyed by an int typeId. RemovePlayerHeadBlendPaletteColor takes the
        /// same id and no color.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerHeadBlendPaletteColorDelegate(ushort id, int typeId);

        public static GetPlayerHeadBlendPaletteColorDelegate GetPlayerHeadBlendPaletteColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHeadBlendPaletteColorDelegate(ushort id, int typeId, int color);

        public static SetPlayerHeadBlendPaletteColorDelegate SetPlayerHeadBlendPaletteColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemovePlayerHeadBlendPaletteColorDelegate(ushort id, int typeId);

        public static RemovePlayerHeadBlendPaletteColorDelegate RemovePlayerHeadBlendPaletteColor;

        /// <summary>
        /// A decoration is identified by a pair of uint values, collection and overlay. The same
        /// pair is used to check, set and remove it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool DoesPlayerHaveDecorationDelegate(ushort id, uint collection, uint overlay);

        public static DoesPlayerHaveDecorationDelegate DoesPlayerHaveDecoration;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerDecorationDelegate(ushort id, uint collection, uint overlay);

        public static SetPlayerDecorationDelegate SetPlayerDecoration;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemovePlayerDecorationDelegate(ushort id, uint collection, uint overlay);

        public static RemovePlayerDecorationDelegate RemovePlayerDecoration;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void ClearPlayerDecorationsDelegate(ushort id);

        public static ClearPlayerDecorationsDelegate ClearPlayerDecorations;

        /// <summary>
        /// The two uint arrays go across as pointers with only count to bound them. Each array
        /// needs at least count entries, and entry i of each is passed in parallel.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerDecorationsDelegate(ushort id, int count, uint[] collection, uint[] overlay);

        public static SetPlayerDecorationsDelegate SetPlayerDecorations;

        /// <summary>
        /// ovId is an int that picks the overlay, while overlayId is a byte. Color and
        /// secondaryColor are bytes, so values above 255 cannot be passed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerHeadOverlayDelegate(
            ushort id, int ovId, byte overlayId, float opacity, byte color, byte secondaryColor);

        public static SetPlayerHeadOverlayDelegate SetPlayerHeadOverlay;

        /// <summary>
        /// The weapon is a uint model value and the ammo is a signed int, so negative amounts can
        /// be sent.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void GivePlayerWeaponDelegate(
            ushort id, uint weapon, int ammo);

        public static GivePlayerWeaponDelegate GivePlayerWeapon;

        /// <summary>
        /// A uint is returned after switching weapons. This class does not interpret the value, and
        /// callers that do not need it can ignore it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate uint SetPlayerCurrentWeaponDelegate(ushort id, uint model);

        public static SetPlayerCurrentWeaponDelegate SetPlayerCurrentWeapon;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int SetPlayerCurrentWeaponAmmoDelegate(ushort id, int ammo);

        public static SetPlayerCurrentWeaponAmmoDelegate SetPlayerCurrentWeaponAmmo;

        /// <summary>
        /// Ammo is read per weapon model as an int. SetPlayerWeaponAmmo below takes the same model
        /// plus the new count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerWeaponAmmoDelegate(ushort id, uint model);

        public static GetPlayerWeaponAmmoDelegate GetPlayerWeaponAmmo;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerWeaponAmmoDelegate(ushort id, uint model, int ammo);

        public static SetPlayerWeaponAmmoDelegate SetPlayerWeaponAmmo;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemovePlayerWeaponDelegate(ushort id, uint weapon);

        public static RemovePlayerWeaponDelegate RemovePlayerWeapon;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemoveAllPlayerWeaponsDelegate(ushort id);

        public static RemoveAllPlayerWeaponsDelegate RemoveAllPlayerWeapons;

        /// <summary>
        /// The current weapon comes back as a uint model, the same type that GivePlayerWeapon and
        /// RemovePlayerWeapon take.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate uint GetPlayerCurrentWeaponDelegate(ushort id);

        public static GetPlayerCurrentWeaponDelegate GetPlayerCurrentWeapon;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetPlayerCurrentWeaponAmmoDelegate(ushort id);

        public static GetPlayerCurrentWeaponAmmoDelegate GetPlayerCurrentWeaponAmmo;

        /// <summary>
        /// The seat is an unsigned byte. See GetPlayerVehicleSeat above for the signed value it
        /// returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PutPlayerIntoVehicleDelegate(ushort id, ushort vehicleId, byte seat);

        public static PutPlayerIntoVehicleDelegate PutPlayerIntoVehicle;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemovePlayerFromVehicleDelegate(ushort id);

        public static RemovePlayerFromVehicleDelegate RemovePlayerFromVehicle;

        #endregion

        #region Events

        /// <summary>
        /// Returns the handle that the _TS push delegates below take as eventsSlot and that the _TS
        /// triggers take later. Each push also returns an IntPtr, which this class leaves
        /// undefined.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr AllocEvent_TSDelegate();

        public static AllocEvent_TSDelegate AllocEvent_TS;

        /// <summary>
        /// A null argument is pushed with only the slot and no value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventNull_TSDelegate(IntPtr eventsSlot);

        public static PushEventNull_TSDelegate PushEventNull_TS;

        /// <summary>
        /// The numeric pushes send their value by value at a fixed width: int and uint as 32 bits,
        /// long and ulong as 64 bits, and float as a 32-bit float.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventInt32_TSDelegate(IntPtr eventsSlot, int value);

        public static PushEventInt32_TSDelegate PushEventInt32_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventInt64_TSDelegate(IntPtr eventsSlot, long value);

        public static PushEventInt64_TSDelegate PushEventInt64_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventUInt32_TSDelegate(IntPtr eventsSlot, uint value);

        public static PushEventUInt32_TSDelegate PushEventUInt32_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventUInt64_TSDelegate(IntPtr eventsSlot, ulong value);

        public static PushEventUInt64_TSDelegate PushEventUInt64_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventFloat_TSDelegate(IntPtr eventsSlot, float value);

        public static PushEventFloat_TSDelegate PushEventFloat_TS;

        /// <summary>
        /// A vector is pushed as three floats rather than a Vector3 struct.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventVector_TSDelegate(IntPtr eventsSlot, float x, float y, float z);

        public static PushEventVector_TSDelegate PushEventVector_TS;

        /// <summary>
        /// An entity is pushed as the same id and type pair used by the entity delegates above.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventEntity_TSDelegate(IntPtr eventsSlot, ushort id, byte type);

        public static PushEventEntity_TSDelegate PushEventEntity_TS;

        /// <summary>
        /// The boolean goes across as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventBoolean_TSDelegate(IntPtr eventsSlot, bool v);

        public static PushEventBoolean_TSDelegate PushEventBoolean_TS;

        /// <summary>
        /// The string is marshaled as UTF-8. PushEventObject_TS below has the same signature and
        /// marshaling, so only the function chosen tells the two kinds apart.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventString_TSDelegate(IntPtr eventsSlot, [MarshalAs(UnmanagedType.LPUTF8Str)] string str);

        public static PushEventString_TSDelegate PushEventString_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr PushEventObject_TSDelegate(IntPtr eventsSlot, [MarshalAs(UnmanagedType.LPUTF8Str)] string str);

        public static PushEventObject_TSDelegate PushEventObject_TS;

        /// <summary>
        /// Native code gets a raw byte pointer plus a length in bytes, so the caller must keep at
        /// least length bytes pinned for the whole call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate IntPtr PushEventBinBuffer_TSDelegate(IntPtr eventsSlot, byte* buffer, int length);

        public static PushEventBinBuffer_TSDelegate PushEventBinBuffer_TS;

        /// <summary>
        /// A MessagePack payload is passed the same way as the binary buffer, as a pinned byte
        /// pointer with its size in bytes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate IntPtr PushEventMsgPackObject_TSDelegate(IntPtr eventsSlot, byte* obj, int size);

        public static PushEventMsgPackObject_TSDelegate PushEventMsgPackObject_TS;

        /// <summary>
        /// These pushes take no slot. Any link between the values pushed and a later trigger can
        /// only be held on the native side, so the order of push and trigger calls matters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventNullDelegate();

        public static PushEventNullDelegate PushEventNull;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventInt32Delegate(int value);

        public static PushEventInt32Delegate PushEventInt32;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventInt64Delegate(long value);

        public static PushEventInt64Delegate PushEventInt64;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventUInt32Delegate(uint value);

        public static PushEventUInt32Delegate PushEventUInt32;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventUInt64Delegate(ulong value);

        public static PushEventUInt64Delegate PushEventUInt64;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventFloatDelegate(float value);

        public static PushEventFloatDelegate PushEventFloat;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventVectorDelegate(float x, float y, float z);

        public static PushEventVectorDelegate PushEventVector;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventEntityDelegate(ushort id, byte type);

        public static PushEventEntityDelegate PushEventEntity;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventBooleanDelegate(bool v);

        public static PushEventBooleanDelegate PushEventBoolean;

        /// <summary>
        /// The string and object pushes both marshal their argument as UTF-8 and differ only in
        /// which native function runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventStringDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string str);

        public static PushEventStringDelegate PushEventString;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void PushEventObjectDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string str);

        public static PushEventObjectDelegate PushEventObject;

        /// <summary>
        /// As with the slot version, the byte pointer must stay pinned and hold at least length
        /// bytes while the call runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate IntPtr PushEventBinBufferDelegate(byte* buffer, int length);

        public static PushEventBinBufferDelegate PushEventBinBuffer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void PushEventMsgPackObjectDelegate(byte* obj, int size);

        public static PushEventMsgPackObjectDelegate PushEventMsgPackObject;

        /// <summary>
        /// The key is a ulong hash, not a string, so callers of this and the other single-key
        /// setters hash it themselves. The helpers below use XXHash64 with seed 0 over UTF-8 bytes,
        /// and any hash meant to match theirs has to be computed the same way.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void SetEntitySharedDataBinBufferDelegate(ushort id, byte type, ulong key, byte* buff, int length);

        public static SetEntitySharedDataBinBufferDelegate SetEntitySharedDataBinBuffer;

        /// <summary>
        /// Each typed setter takes the same id, type and key prefix followed by one value, so the
        /// function chosen fixes the value's width and kind.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataInt32Delegate(ushort id, byte type, ulong key, int data);

        public static SetEntitySharedDataInt32Delegate SetEntitySharedDataInt32;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataInt64Delegate(ushort id, byte type, ulong key, long data);

        public static SetEntitySharedDataInt64Delegate SetEntitySharedDataInt64;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataUInt32Delegate(ushort id, byte type, ulong key, uint data);

        public static SetEntitySharedDataUInt32Delegate SetEntitySharedDataUInt32;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataUInt64Delegate(ushort id, byte type, ulong key, ulong data);

        public static SetEntitySharedDataUInt64Delegate SetEntitySharedDataUInt64;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataFloatDelegate(ushort id, byte type, ulong key, float value);

        public static SetEntitySharedDataFloatDelegate SetEntitySharedDataFloat;

        /// <summary>
        /// A vector value is sent as three separate floats after the key.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataVectorDelegate(ushort id, byte type, ulong key, float x, float y, float z);

        public static SetEntitySharedDataVectorDelegate SetEntitySharedDataVector;

        /// <summary>
        /// An entity value is sent as its own id and type pair after the key. The target entity's
        /// id and type come first, so the two pairs are easy to swap.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataEntityDelegate(ushort id, byte type, ulong key, ushort entityid, byte entityType);

        public static SetEntitySharedDataEntityDelegate SetEntitySharedDataEntity;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataBooleanDelegate(ushort id, byte type, ulong key, bool data);

        public static SetEntitySharedDataBooleanDelegate SetEntitySharedDataBoolean;

        /// <summary>
        /// The string value is marshaled as UTF-8. The object setter below marshals its string the
        /// same way.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataStringDelegate(
            ushort id, byte type, ulong key, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        public static SetEntitySharedDataStringDelegate SetEntitySharedDataString;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataObjectDelegate(
	        ushort id, byte type, ulong key, [MarshalAs(UnmanagedType.LPUTF8Str)] string data);

        public static SetEntitySharedDataObjectDelegate SetEntitySharedDataObject;

        /// <summary>
        /// The value comes back as a raw pointer, and its format is not described in this class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetEntitySharedDataDelegate(ushort id, byte type, ulong key);

        public static GetEntitySharedDataDelegate GetEntitySharedData;

        /// <summary>
        /// Only the id, type and key cross in this call, with no value argument.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetEntitySharedDataDelegate(ushort id, byte type, ulong key);

        public static SetEntitySharedDataDelegate SetEntitySharedData;

        /// <summary>
        /// The player-own variants take only a player id and a key hash, with no type byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerOwnSharedDataDelegate(ushort id, ulong key);

        public static GetPlayerOwnSharedDataDelegate GetPlayerOwnSharedData;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerOwnSharedDataDelegate(ushort id, ulong key);

        public static SetPlayerOwnSharedDataDelegate SetPlayerOwnSharedData;

        /// <summary>
        /// The keys go across as a pointer to count ulong hashes, with no value arguments. The
        /// helper below builds that pointer from strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void SetEntityMultipleSharedDataDelegate(
            ushort id, byte type, int count, ulong* key);

        public static SetEntityMultipleSharedDataDelegate SetEntityMultipleSharedData;

        /// <summary>
        /// Hashes each string key with XXHash64 (seed 0) over its UTF-8 bytes, pins the hashes and
        /// passes them with count. If count is larger than key.Length, an IndexOutOfRangeException
        /// is thrown before any native call, and if it is smaller the extra keys are ignored. A
        /// null key makes Encoding.GetBytes throw ArgumentNullException.
        /// </summary>
        public static unsafe void _SetEntityMultipleSharedData(
            ushort id, byte type, int count, string[] key)
        {
            // The array is sized from count, not key.Length. A negative count makes this
            // allocation throw OverflowException.
            var hashedKeys = new ulong[count];
            for (int x = 0; x < count; x++)
                hashedKeys[x] = XXHash64.Hash(0, Encoding.UTF8.GetBytes(key[x]));
            // With count 0 the array is empty, and fixed gives a null pointer, so native code
            // receives null together with a count of 0.
            fixed (ulong* pKeysArray = hashedKeys)
            {
                // The pointer is valid only inside this block, so native code must not keep it
                // after the call returns.
                SetEntityMultipleSharedData(id, type, count, pKeysArray);
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate void SetPlayerOwnMultipleSharedDataDelegate(ushort id, int count, ulong* key);

        public static SetPlayerOwnMultipleSharedDataDelegate SetPlayerOwnMultipleSharedData;

        /// <summary>
        /// Works the same as _SetEntityMultipleSharedData, with the same key hashing and the same
        /// count rules, but for a player id with no type byte.
        /// </summary>
        public static unsafe void _SetPlayerOwnMultipleSharedData(ushort id, int count, string[] key)
        {
            // As above, count alone sets the array size, and a negative count throws when the
            // array is allocated.
            var hashedKeys = new ulong[count];
            for (int x = 0; x < count; x++)
                hashedKeys[x] = XXHash64.Hash(0, Encoding.UTF8.GetBytes(key[x]));
            // An empty hash array gives a null pointer here too, alongside a count of 0.
            fixed (ulong* pKeysArray = hashedKeys)
            {
                SetPlayerOwnMultipleSharedData(id, count, pKeysArray);
            }
        }
        #endregion

        #region Dummy Entities

        /// <summary>
        /// The controller comes back as a ushort id.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort GetVehicleControllerDelegate(ushort id);

        public static GetVehicleControllerDelegate GetVehicleController;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleControllerDelegate(ushort id, ushort controller);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort GetPedControllerDelegate(ushort id);

        public static GetPedControllerDelegate GetPedController;


        /// <summary>
        /// Both arguments are ushort ids, so the ped and the controller can be swapped without a
        /// compile error.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPedControllerDelegate(ushort id, ushort controller);

        public static SetPedControllerDelegate SetPedController;

        /// <summary>
        /// type is an int here, not the byte used by entity delegates. The keys arrive as a pointer
        /// to count hashes, and the ushort result is returned to the caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe delegate ushort CreateDummyEntityDelegate(int type, int count, ulong* key, uint dimension);
        public static CreateDummyEntityDelegate CreateDummyEntity;

        /// <summary>
        /// Hashes the keys the same way as the shared-data helpers (XXHash64, seed 0, UTF-8) and
        /// returns the ushort produced by CreateDummyEntity. The same count rules apply: a count
        /// larger than the array throws, a smaller one drops keys, and 0 passes a null pointer.
        /// </summary>
        public static unsafe ushort _CreateDummyEntity(int dummyType, int count, string[] key, uint dimension)
        {
            var hashedKeys = new ulong[count];
            for (int i = 0; i < count; i++)
            {
                // Each key must be non-null, or GetBytes throws before native code is reached.
                hashedKeys[i] = XXHash64.Hash(0, Encoding.UTF8.GetBytes(key[i]));
            }
            fixed (ulong* pKeysArray = hashedKeys)
            {
                // Returning from inside the fixed block still unpins the array when the block is
                // left, after the native call has finished.
                return CreateDummyEntity(dummyType, count, pKeysArray, dimension);
            }
        }

        /// <summary>
        /// The dummy type is an int here, matching the dummyType passed to _CreateDummyEntity.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetDummyEntityTypeDelegate(ushort id);
        public static GetDummyEntityTypeDelegate GetDummyEntityType;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetDummyEntityTypeDelegate(ushort id, int dummyType);
        public static SetDummyEntityTypeDelegate SetDummyEntityType;

        /// <summary>
        /// The check takes a key hash, not a string, so it has to match a hash made the same way as
        /// the one used when the data was set.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool HasEntitySharedDataDelegate(ushort id, byte type, ulong key);
        public static HasEntitySharedDataDelegate HasEntitySharedData;

        /// <summary>
        /// The player-own check also takes a ulong key hash and returns a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool HasPlayerOwnSharedDataDelegate(ushort id, ulong key);
        public static HasPlayerOwnSharedDataDelegate HasPlayerOwnSharedData;

        #endregion

        #region Triggers

        /// <summary>
        /// Takes the slot filled by the _TS pushes and an argsCount passed separately. The managed
        /// side has to count its own pushes, and the event name goes across as a ulong hash.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventForAll_TSDelegate(IntPtr eventsSlot, int argsCount,ulong evName);

        public static TriggerClientEventForAll_TSDelegate TriggerClientEventForAll_TS;

        /// <summary>
        /// The players array is marshaled as a pointer, and playersCount is the only bound native
        /// code sees, so it must not exceed the array's length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventForPlayers_TSDelegate(IntPtr eventsSlot, int argsCount, ushort[] players,
	        int playersCount, ulong evName);

        public static TriggerClientEventForPlayers_TSDelegate TriggerClientEventForPlayers_TS;

        /// <summary>
        /// Targets a single player id, with the same slot, count and hash arguments as the other
        /// _TS triggers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEvent_TSDelegate(IntPtr eventsSlot, int argsCount, ushort id, ulong evName);

        public static TriggerClientEvent_TSDelegate TriggerClientEvent_TS;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ulong TriggerClientEventEventedDelegate(ushort id, ulong eventNameHash);

        /// <summary>
        /// The non-slot triggers carry only a name hash plus a target. Their arguments come from
        /// the non-slot pushes above.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventForAllDelegate(ulong eventNameHash);

        public static TriggerClientEventForAllDelegate TriggerClientEventForAll;

        /// <summary>
        /// Targets by dimension, passed as a uint ahead of the hash.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventInDimensionDelegate(uint dimension, ulong eventNameHash);

        public static TriggerClientEventInDimensionDelegate TriggerClientEventInDimension;

        /// <summary>
        /// Targets a sphere given by a center point and a range, limited to one dimension, before
        /// the hash.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventInRangeDelegate(float x, float y, float z, float range, uint dimension, ulong eventNameHash);

        public static TriggerClientEventInRangeDelegate TriggerClientEventInRange;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventDelegate(ushort id, ulong eventNameHash);

        public static TriggerClientEventDelegate TriggerClientEvent;

        /// <summary>
        /// As with the _TS form, playersCount alone bounds the pointer made from the array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerClientEventForPlayersDelegate(ushort[] players, int playersCount, ulong eventNameHash);

        public static TriggerClientEventForPlayersDelegate TriggerClientEventForPlayers;

        /// <summary>
        /// Takes only a name hash and no target.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void TriggerLocalEventDelegate(ulong eventNameHash);

        public static TriggerLocalEventDelegate TriggerLocalEvent;


        /// <summary>
        /// The InvokeNative* delegates take a hash and a target but no arguments in their
        /// signatures.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void InvokeNativeToAllDelegate(ulong hash);

        public static InvokeNativeToAllDelegate InvokeNativeToAll;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void InvokeNativeToPlayersInDimensionDelegate(uint dimension, ulong hash);

        public static InvokeNativeToPlayersInDimensionDelegate InvokeNativeToPlayersInDimension;

        /// <summary>
        /// Uses the same center, range and dimension targeting as TriggerClientEventInRange.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void InvokeNativeToPlayersInRangeDelegate(float x, float y, float z, float range, uint dimension, ulong hash);

        public static InvokeNativeToPlayersInRangeDelegate InvokeNativeToPlayersInRange;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void InvokeNativeForPlayerDelegate(ushort id, ulong hash);

        public static InvokeNativeForPlayerDelegate InvokeNativeForPlayer;

        /// <summary>
        /// The player array is passed as a pointer bounded only by playersCount.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void InvokeNativeForPlayersDelegate(ushort[] players, int playersCount, ulong hash);

        public static InvokeNativeForPlayersDelegate InvokeNativeForPlayers;

        #endregion

        #region API

        /// <summary>
        /// This delegate has no UnmanagedFunctionPointer or SuppressUnmanagedCodeSecurity
        /// attribute, so interop uses the marshaller's defaults. The message is still marshaled as
        /// UTF-8.
        /// </summary>
        public delegate void BroadcastMessageDelegate([MarshalAs(UnmanagedType.LPUTF8Str)] string message);

        public static BroadcastMessageDelegate BroadcastMessage;


        /// <summary>
        /// The name comes back as a raw pointer with no decoding, while SetPlayerName below sends
        /// UTF-8.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerNameDelegate(ushort id);

        public static GetPlayerNameDelegate GetPlayerName;

        /// <summary>
        /// The IP is returned as an undecoded native pointer, the same way as the name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerIpDelegate(ushort id);

        public static GetPlayerIpDelegate GetPlayerIp;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerSocialClubDelegate(ushort id);

        public static GetPlayerSocialClubDelegate GetPlayerSocialClub;

        /// <summary>
        /// The id comes back as a 64-bit value by value, while the social club name above comes
        /// back as a pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ulong GetPlayerSocialClubIdDelegate(ushort id);

        public static GetPlayerSocialClubIdDelegate GetPlayerSocialClubId;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetPlayerNameDelegate(ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

        public static SetPlayerNameDelegate SetPlayerName;

        /// <summary>
        /// The code string is marshaled as UTF-8 for the length of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void EvalPlayerDelegate(ushort id, [MarshalAs(UnmanagedType.LPUTF8Str)] string code);

        public static EvalPlayerDelegate EvalPlayer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetPlayerSerialDelegate(ushort id);

        public static GetPlayerSerialDelegate GetPlayerSerial;

        /// <summary>
        /// Position and heading are sent as four floats by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SpawnPlayerDelegate(ushort id, float x, float y, float z, float heading);

        public static SpawnPlayerDelegate SpawnPlayer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetMaxPlayersDelegate();
        
        /// <summary>
        /// A model and a radius pick what is affected around the point. The id is a ushort like
        /// other player ids.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RemoveObjectDelegate(ushort id, uint model, float x, float y, float z, float radius);
        public static RemoveObjectDelegate RemoveObject;

        /// <summary>
        /// The four bools are 4-byte BOOLs in the fixed order dynamic, invincible, frozen,
        /// controlLocked. Swapping two of them still compiles.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreatePedDelegate(uint model, float x, float y, float z, float heading, bool dynamic, bool invincible, bool frozen, bool controlLocked, uint dimension);
        public static CreatePedDelegate CreatePed;

        /// <summary>
        /// The number plate is ANSI through LPStr, while the other text parameters in this class
        /// are mostly UTF-8. Alpha is a byte from 0 to 255, and the color type and both colors are
        /// ints.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort CreateVehicleDelegate(uint model, float x, float y, float z, float heading,
            [MarshalAs(UnmanagedType.LPStr)] string numberPlate, byte alpha, int colorType, int color1, int color2, bool locked, bool engine,
            uint dimension);
        public static CreateVehicleDelegate CreateVehicle;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void RepairVehicleDelegate(ushort id);
        public static RepairVehicleDelegate RepairVehicle;

        /// <summary>
        /// Takes a vehicle id, a position and a heading, the same argument layout as SpawnPlayer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SpawnVehicleDelegate(
            ushort id, float x, float y, float z, float heading);

        public static SpawnVehicleDelegate SpawnVehicle;

        #endregion

        #region Vehicle Functions

        /// <summary>
        /// The plate is sent as ANSI, the same as in CreateVehicle, so characters outside the ANSI
        /// code page are not sent as they are.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleNumberPlateDelegate(ushort id, [MarshalAs(UnmanagedType.LPStr)] string numberPlate);
        public static SetVehicleNumberPlateDelegate SetVehicleNumberPlate;

        /// <summary>
        /// The plate comes back as a raw pointer, and this class does not decode it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate IntPtr GetVehicleNumberPlateDelegate(ushort id);
        public static GetVehicleNumberPlateDelegate GetVehicleNumberPlate;

        /// <summary>
        /// Mods are addressed by an int slot in both the setter and the getter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleModDelegate(ushort id, int slot, int mod);
        public static SetVehicleModDelegate SetVehicleMod;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetVehicleModDelegate(ushort id, int slot);
        public static GetVehicleModDelegate GetVehicleMod;

        /// <summary>
        /// The seat is an int here, not the sbyte or byte used by the player seat delegates, and
        /// the result is a uint.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate uint GetVehiclePassengerAtSeatDelegate(ushort id, int seat);
        public static GetVehiclePassengerAtSeatDelegate GetVehiclePassengerAtSeat;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleLockedDelegate(ushort id, bool toggle);
        public static SetVehicleLockedDelegate SetVehicleLocked;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleLockedDelegate(ushort id);
        public static GetVehicleLockedDelegate GetVehicleLocked;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleCustomTiresDelegate(ushort id, bool enable);
        public static SetVehicleCustomTiresDelegate SetVehicleCustomTires;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleCustomTiresDelegate(ushort id);
        public static GetVehicleCustomTiresDelegate GetVehicleCustomTires;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleSpecialLightStatusDelegate(ushort id);
        public static GetVehicleSpecialLightStatusDelegate GetVehicleSpecialLightStatus;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleSpecialLightStatusDelegate(ushort id, bool state);
        public static SetVehicleSpecialLightStatusDelegate SetVehicleSpecialLightStatus;

        /// <summary>
        /// Both trailer queries return a ushort id. One is looked up from each side of the link.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort GetVehicleTrailerDelegate(ushort id);
        public static GetVehicleTrailerDelegate GetVehicleTrailer;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate ushort GetVehicleTraileredByDelegate(ushort id);
        public static GetVehicleTraileredByDelegate GetVehicleTraileredBy;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleSirenStateDelegate(ushort id, bool toggle);
        public static SetVehicleSirenStateDelegate SetVehicleSirenState;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleSirenStateDelegate(ushort id);
        public static GetVehicleSirenStateDelegate GetVehicleSirenState;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleEngineStatusDelegate(ushort id, bool toggle);
        public static SetVehicleEngineStatusDelegate SetVehicleEngineStatus;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleEngineStatusDelegate(ushort id);
        public static GetVehicleEngineStatusDelegate GetVehicleEngineStatus;

        /// <summary>
        /// Extras are toggled per int slot, and the flag crosses as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleExtraDelegate(ushort id, int slot, bool toggle);
        public static SetVehicleExtraDelegate SetVehicleExtra;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleExtraDelegate(ushort id, int slot);
        public static GetVehicleExtraDelegate GetVehicleExtra;

        /// <summary>
        /// The primary BOOL picks which of the two paint slots the call affects, and the getter
        /// uses the same flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehiclePaintDelegate(ushort id, bool primary, int state);
        public static SetVehiclePaintDelegate SetVehiclePaint;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetVehiclePaintDelegate(ushort id, bool primary);
        public static GetVehiclePaintDelegate GetVehiclePaint;

        /// <summary>
        /// Plain colors and custom colors have separate delegates, and each uses the primary flag
        /// to pick a slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleColorDelegate(ushort id, bool primary, int color);
        public static SetVehicleColorDelegate SetVehicleColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetVehicleColorDelegate(ushort id, bool primary);
        public static GetVehicleColorDelegate GetVehicleColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleCustomColorDelegate(ushort id, bool primary, int color);
        public static SetVehicleCustomColorDelegate SetVehicleCustomColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetVehicleCustomColorDelegate(ushort id, bool primary);
        public static GetVehicleCustomColorDelegate GetVehicleCustomColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleNeonStateDelegate(ushort id, bool turnedOn);
        public static SetVehicleNeonStateDelegate SetVehicleNeonState;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetVehicleNeonStateDelegate(ushort id);
        public static GetVehicleNeonStateDelegate GetVehicleNeonState;

        /// <summary>
        /// The neon color is a single int, the same as other colors in this class.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleNeonColorDelegate(ushort id, int color);
        public static SetVehicleNeonColorDelegate SetVehicleNeonColor;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate int GetVehicleNeonColorDelegate(ushort id);
        public static GetVehicleNeonColorDelegate GetVehicleNeonColor;

        /// <summary>
        /// Engine health and body health are separate float values, each with its own getter and
        /// setter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleEngineHealthDelegate(ushort id, float health);
        public static SetVehicleEngineHealthDelegate SetVehicleEngineHealth;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetVehicleEngineHealthDelegate(ushort id);
        public static GetVehicleEngineHealthDelegate GetVehicleEngineHealth;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetVehicleBodyHealthDelegate(ushort id, float health);
        public static SetVehicleBodyHealthDelegate SetVehicleBodyHealth;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate float GetVehicleBodyHealthDelegate(ushort id);
        public static GetVehicleBodyHealthDelegate GetVehicleBodyHealth;

        /// <summary>
        /// Takes a ushort marker id like the other marker delegates. The bob flag is read and
        /// written as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate bool GetMarkerBobUpAndDownDelegate(ushort id);
        public static GetMarkerBobUpAndDownDelegate GetMarkerBobUpAndDown;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void SetMarkerBobUpAndDownDelegate(ushort id, bool state);
        public static SetMarkerBobUpAndDownDelegate SetMarkerBobUpAndDown;

        /// <summary>
        /// Takes only the vehicle id, with no position or force arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        [SuppressUnmanagedCodeSecurity]
        public delegate void ExplodeVehicleDelegate(ushort id);
        public static ExplodeVehicleDelegate ExplodeVehicle;

        #endregion
    }
}
