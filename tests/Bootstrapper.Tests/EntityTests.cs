/*
 * Exercises entity creation, property round trips and deletion for vehicles, players, objects,
 * markers, checkpoints, blips, text labels, peds, dummy entities and colshapes, plus the callbacks
 * the server raises for them. Each test builds entities inside Do or Capture, reads their
 * properties back with asserts, and deletes what it created. Players are added with Connect and
 * removed by sending a quit command through Run. Run also injects raw server callbacks by name,
 * and its returned output is matched against the lines the test script prints with a "tester:"
 * prefix.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenveRexAPI;
using static Bootstrapper.Tests.ServerFixture;

namespace Bootstrapper.Tests
{
    [Collection("server")]
    public class EntityTests
    {
        [Fact]
        public void AVehicleIsCreatedItsPropertiesReadBackAndItIsDeleted()
        {
            var output = Capture(() =>
            {
                // Arguments in order: model, position, heading, primary and secondary color,
                // plate, transparency, locked, engine on, dimension. Each one is checked below
                // against the property it sets.
                var vehicle = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(1, 2, 3), 90, 4, 5, "PLATE1", 200, true, false, 2);
                Assert.Equal(new Vector3(1, 2, 3), vehicle.Position);
                // The heading passed at creation shows up as the Z of the rotation.
                Assert.Equal(90, vehicle.Rotation.Z);
                Assert.Equal((4, 5), (vehicle.PrimaryColor, vehicle.SecondaryColor));
                Assert.Equal("PLATE1", vehicle.NumberPlate);
                Assert.Equal((200, 2u), (vehicle.Transparency, vehicle.Dimension));
                Assert.True(vehicle.Locked);
                Assert.False(vehicle.EngineStatus);

                vehicle.CustomPrimaryColor = new Color(10, 20, 30);
                Assert.Equal(new Color(10, 20, 30), vehicle.CustomPrimaryColor);
                vehicle.PrimaryPaint = new VehiclePaint(3, 12);
                Assert.Equal((3, 12), (vehicle.PrimaryPaint.Type, vehicle.PrimaryPaint.Color));
                // ToInt32 packs type and color into one int, and the int constructor unpacks it,
                // so the round trip must give back (3, 12).
                var packed = new VehiclePaint(vehicle.PrimaryPaint.ToInt32());
                Assert.Equal((3, 12), (packed.Type, packed.Color));
                vehicle.NeonColor = new Color(1, 2, 3);
                Assert.Equal((1, 2, 3), (vehicle.NeonColor.Red, vehicle.NeonColor.Green, vehicle.NeonColor.Blue));
                // The chained assignment sets all three flags to true with one value.
                vehicle.Neons = vehicle.SpecialLight = vehicle.CustomTires = true;
                Assert.True(vehicle.Neons && vehicle.SpecialLight && vehicle.CustomTires);
                vehicle.SetMod(11, 3);
                vehicle.Livery = 2;
                vehicle.WindowTint = 1;
                vehicle.WheelType = 4;
                Assert.Equal((3, 2, 1, 4), (vehicle.GetMod(11), vehicle.Livery, vehicle.WindowTint, vehicle.WheelType));
                vehicle.RemoveMod(11);
                // Once the mod is removed, slot 11 reports -1 instead of 3.
                Assert.Equal(-1, vehicle.GetMod(11));
                vehicle.SetExtra(1, true);
                // Only extra 1 was switched on, so extra 2 still reads false.
                Assert.True(vehicle.GetExtra(1) && !vehicle.GetExtra(2));
                NAPI.Vehicle.SetVehicleSirenState(vehicle, true);
                Assert.True(vehicle.Siren);

                vehicle.Health = 500;
                Assert.Equal(500, vehicle.Health);
                // Repair brings body health to 1000 even though Health was lowered to 500 just
                // before.
                vehicle.Repair();
                Assert.Equal(1000, NAPI.Vehicle.GetVehicleBodyHealth(vehicle));
                // Spawn moves the vehicle and applies the heading as rotation Z.
                vehicle.Spawn(new Vector3(7, 8, 9), 45);
                Assert.Equal((new Vector3(7, 8, 9), 45f), (vehicle.Position, vehicle.Rotation.Z));

                Assert.Equal("Adder", vehicle.DisplayName);
                // The Adder model reports two seats, one passenger and class 7, which the class
                // name lookup turns into "Super". An unknown class such as 99 gives an empty
                // string.
                Assert.Equal((2, 1, 7), (vehicle.MaxOccupants, vehicle.MaxPassengers, vehicle.Class));
                Assert.Equal("Super", NAPI.Vehicle.GetVehicleClassName(vehicle.Class));
                Assert.Equal("", NAPI.Vehicle.GetVehicleClassName(99));
                Assert.Contains(vehicle, NAPI.Pools.GetAllVehicles());

                vehicle.Delete();
                // After Delete, Exists is false and the vehicle pool no longer lists the vehicle.
                Assert.False(vehicle.Exists);
                Assert.DoesNotContain(vehicle, NAPI.Pools.GetAllVehicles());
            });
            // The script prints the vehicle's id on creation and on deletion, so both lines are
            // matched with a digit pattern.
            Assert.Matches("tester: created Vehicle \\d+", output);
            Assert.Matches("tester: deleted Vehicle \\d+", output);
        }

        [Fact]
        public void PlayersSitInVehiclesAsOccupantsAndDriver()
        {
            var id = Connect("Bea");
            Do(() =>
            {
                var player = Player(id);
                var vehicle = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(0, 0, 0), 0, 0, 0);
                // With the player in seat 0, the player is reported as both driver and controller
                // and is the only occupant.
                player.SetIntoVehicle(vehicle, 0);
                Assert.True(player.IsInVehicle);
                Assert.Same(vehicle, player.Vehicle);
                Assert.Equal(0, player.VehicleSeat);
                Assert.Same(player, NAPI.Vehicle.GetVehicleDriver(vehicle));
                Assert.Same(player, vehicle.Controller);
                Assert.Equal(new Entity[] { player }, vehicle.Occupants);
                // Warping out clears the player's Vehicle and leaves the occupant list empty.
                player.WarpOutOfVehicle();
                Assert.Null(player.Vehicle);
                Assert.Empty(vehicle.Occupants);
                vehicle.Delete();
            });
            Run($"quit {id}");
        }

        [Fact]
        public void EveryOccupiedSeatFromTheDriversOnIsListed()
        {
            var alice = Connect("Alice");
            var bob = Connect("Bob");
            Do(() =>
            {
                var adder = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(0, 0, 0), 0, 0, 0);
                Player(alice).SetIntoVehicle(adder, 0);
                Player(bob).SetIntoVehicle(adder, 1);
                // Occupants are listed in seat order from seat 0: with Alice in seat 0 and Bob in
                // seat 1, the list is Alice, then Bob.
                Assert.Equal(new Entity[] { Player(alice), Player(bob) }, adder.Occupants);
                var blista = NAPI.Vehicle.CreateVehicle(VehicleHash.Blista, new Vector3(0, 0, 0), 0, 0, 0);
                // Even with the driver's seat empty, Bob in seat 3 of the second vehicle is listed
                // as its only occupant.
                Player(bob).SetIntoVehicle(blista, 3);
                Assert.Equal(new Entity[] { Player(bob) }, blista.Occupants);
                adder.Delete();
                blista.Delete();
            });
            Run($"quit {alice}", $"quit {bob}");
        }

        [Fact]
        public void AVehiclesClassNameIsTheNameOfItsClass()
        {
            Do(() =>
            {
                var vehicle = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(0, 0, 0), 0, 0, 0);
                Assert.Equal("Super", vehicle.ClassName);
                vehicle.Delete();
            });
        }

        [Fact]
        public void ModelNamesLookUpTheirHashAndAnUnknownNameGivesZero()
        {
            // The expected numbers are the model hashes these lookups must return. A name with no
            // match yields 0 instead of throwing.
            Assert.Equal(3078201489u, (uint) NAPI.Util.VehicleNameToModel("adder"));
            Assert.Equal(453432689u, (uint) NAPI.Util.WeaponNameToModel("Pistol"));
            Assert.Equal(0u, (uint) NAPI.Util.VehicleNameToModel("nothing"));
        }

        /// <summary>
        /// Turns a HeadOverlay into a tuple of its four fields so that Assert.Equal compares plain
        /// values.
        /// </summary>
        private static (byte, float, byte, byte) Fields(HeadOverlay overlay) => (overlay.Index, overlay.Opacity, overlay.Color, overlay.SecondaryColor);

        [Fact]
        public void APlayersPropertiesReadBack()
        {
            var id = Connect("Cleo");
            var output = Capture(() =>
            {
                var player = Player(id);
                player.Health = 55;
                player.Armor = 20;
                player.Heading = 180;
                Assert.Equal((55, 20, 180f), (player.Health, player.Armor, player.Heading));
                // Setting Heading to 180 shows up as rotation (0, 0, 180).
                Assert.Equal(new Vector3(0, 0, 180), player.Rotation);
                player.Name = "Cleo2";
                Assert.Same(player, NAPI.Player.GetPlayerFromName("Cleo2"));
                // The original name is put back after the lookup by "Cleo2" succeeds.
                player.Name = "Cleo";

                var pistol = (WeaponHash) 0x1B06D571;
                player.GiveWeapon(pistol, 30);
                player.GiveWeapon(pistol, 12);
                // Giving the same weapon twice adds the ammo: 30 + 12 = 42.
                Assert.Equal(42, player.GetWeaponAmmo(pistol));
                NAPI.Player.SetPlayerCurrentWeapon(player, pistol);
                // The ammo of the current weapon is set on its own, and the check below reads back
                // 9 rather than the 42 given earlier.
                NAPI.Player.SetPlayerCurrentWeaponAmmo(player, 9);
                Assert.Equal((pistol, 9), (player.CurrentWeapon, NAPI.Player.GetPlayerCurrentWeaponAmmo(player)));
                player.RemoveAllWeapons();
                Assert.Equal(0, player.GetWeaponAmmo(pistol));

                player.SetClothes(11, 15, 2);
                // The dictionary overload sets slot 4 to drawable 21, texture 3, while slot 11
                // keeps the 15 and 2 set on the line above.
                player.SetClothes(new Dictionary<int, ComponentVariation> { { 4, new ComponentVariation(21, 3) } });
                player.SetAccessories(0, 8, 1);
                Assert.Equal((15, 2, 21, 3), (player.GetClothesDrawable(11), player.GetClothesTexture(11), player.GetClothesDrawable(4), player.GetClothesTexture(4)));
                Assert.Equal((8, 1), (player.GetAccessoryDrawable(0), player.GetAccessoryTexture(0)));
                player.ClearAccessory(0);
                // A cleared accessory reads drawable 255, not 0.
                Assert.Equal(255, player.GetAccessoryDrawable(0));

                NAPI.Player.SetPlayerHairColor(player, 4, 5);
                NAPI.Player.SetPlayerEyeColor(player, 6);
                Assert.Equal((4, 6), (NAPI.Player.GetPlayerHairColor(player), NAPI.Player.GetPlayerEyeColor(player)));
                var blend = new HeadBlend { ShapeFirst = 1, ShapeSecond = 2, ShapeThird = 3, SkinFirst = 4, SkinSecond = 5, SkinThird = 6, ShapeMix = 0.5f, SkinMix = 0.25f, ThirdMix = 0.125f };
                player.HeadBlend = blend;
                Assert.Equal(blend, player.HeadBlend);
                // UpdateHeadBlend changes only the three mix values. ShapeFirst stays 1, while
                // ShapeMix becomes 0.75 and ThirdMix 0.25.
                player.UpdateHeadBlend(0.75f, 0.5f, 0.25f);
                Assert.Equal((1, 0.75f, 0.25f), (player.HeadBlend.ShapeFirst, player.HeadBlend.ShapeMix, player.HeadBlend.ThirdMix));
                var overlay = new HeadOverlay { Index = 3, Opacity = 0.75f, Color = 7, SecondaryColor = 9 };
                player.SetHeadOverlay(2, overlay);
                // HeadOverlay is packed; its fields are compared one by one.
                Assert.Equal((3, 0.75f, 7, 9), Fields(player.GetHeadOverlay(2)));
                player.SetFaceFeature(5, 0.3f);
                Assert.Equal(0.3f, player.GetFaceFeature(5));
                player.SetHeadBlendPaletteColor(1, new Color(9, 8, 7));
                Assert.Equal(new Color(9, 8, 7), player.GetHeadBlendPaletteColor(1));

                // SetCustomization replaces the look in one call. Its third and fourth arguments
                // become eye color 11 and hair color 12, the overlay lands in slot 4, and with an
                // empty face feature array, feature 5 reads 0 afterwards instead of the 0.3 set
                // before.
                player.SetCustomization(true, blend, 11, 12, 13, new float[0], new Dictionary<int, HeadOverlay> { { 4, overlay } }, new[] { new Decoration { Collection = 1, Overlay = 2 } });
                Assert.Equal((11, 12), (NAPI.Player.GetPlayerEyeColor(player), NAPI.Player.GetPlayerHairColor(player)));
                Assert.Equal((3, 0.75f, 7, 9), Fields(player.GetHeadOverlay(4)));
                Assert.Equal(0, player.GetFaceFeature(5));

                // These calls have nothing to read back, so their effect is checked in the
                // captured output after the block. The animation line there reports speed 8 even
                // though no speed is passed here.
                player.PlayAnimation("dict", "anim", 1);
                player.PlayScenario("WORLD_HUMAN_SMOKING");
                player.StopAnimation();
                player.Eval("mp.gui.chat.show(false)");
                player.Position = new Vector3(100, 0, 0);
                // A radius of 5 around (101, 0, 0) includes the player at (100, 0, 0), one unit
                // away. The origin is 100 units away, so it finds nothing.
                Assert.Equal(new[] { player }, NAPI.Player.GetPlayersInRadiusOfPosition(5, new Vector3(101, 0, 0)));
                Assert.DoesNotContain(player, NAPI.Player.GetPlayersInRadiusOfPosition(5, new Vector3(0, 0, 0)));
            });
            Assert.Contains($"animation to all: player {id} plays dict anim speed 8 flag 1", output);
            Assert.Contains($"scenario to all: player {id} plays WORLD_HUMAN_SMOKING", output);
            Assert.Contains($"tasks to all: player {id} stops", output);
            Assert.Contains($"eval to {id}: mp.gui.chat.show(false)", output);
            Run($"quit {id}");
        }

        [Fact]
        public void WorldEntitiesAreCreatedReadBackAndDeleted()
        {
            Do(() =>
            {
                // Object arguments are model, position, rotation, transparency and dimension. The
                // model and dimension read back as uint.
                var obj = NAPI.Object.CreateObject(123, new Vector3(1, 1, 1), new Vector3(0, 0, 45), 100, 3);
                Assert.Equal((123u, new Vector3(0, 0, 45), 100, 3u), (obj.Model, obj.Rotation, obj.Transparency, obj.Dimension));

                var marker = NAPI.Marker.CreateMarker(1, new Vector3(2, 2, 2), new Vector3(0, 0, 1), new Vector3(0, 0, 0), 1.5f, new Color(1, 2, 3, 4));
                marker.Scale = 2.5f;
                marker.Direction = new Vector3(1, 0, 0);
                marker.Color = new Color(5, 6, 7, 8);
                NAPI.Marker.SetMarkerBobUpAndDown(marker, true);
                // The marker type passed as 1 reads back as uint 1, next to the values set after
                // creation.
                Assert.Equal((2.5f, new Vector3(1, 0, 0), new Color(5, 6, 7, 8), 1u), (marker.Scale, marker.Direction, marker.Color, marker.MarkerType));
                Assert.True(NAPI.Marker.GetMarkerBobUpAndDown(marker));

                var checkpoint = NAPI.Checkpoint.CreateCheckpoint(2, new Vector3(3, 3, 3), new Vector3(0, 1, 0), 4, new Color(1, 2, 3, 4));
                // The checkpoint's integer scale of 4 reads back as the float 4.
                Assert.Equal((new Vector3(0, 1, 0), 4f, new Color(1, 2, 3, 4)), (checkpoint.Direction, checkpoint.Scale, checkpoint.Color));
                checkpoint.Scale = 6;
                Assert.Equal(6, checkpoint.Scale);

                var blip = NAPI.Blip.CreateBlip(280, new Vector3(4, 4, 4), 1, 3, "Home", 255, 0, true);
                // Sprite 280, color 3, the name, the short-range flag and the position read back
                // as passed to CreateBlip.
                Assert.Equal(("Home", 3, true, 280u, new Vector3(4, 4, 4)), (blip.Name, blip.Color, blip.ShortRange, blip.Sprite, blip.Position));
                blip.Name = "Away";
                blip.Scale = 0.5f;
                Assert.Equal(("Away", 0.5f), (blip.Name, blip.Scale));

                var label = NAPI.TextLabel.CreateTextLabel("Hi", new Vector3(5, 5, 5), 10, 1, 0, new Color(1, 2, 3, 4), true);
                Assert.Equal(("Hi", 10f, true, new Color(1, 2, 3, 4)), (label.Text, label.Range, label.Seethrough, label.Color));
                label.Text = "Bye";
                label.Color = new Color(4, 3, 2, 1);
                Assert.Equal(("Bye", new Color(4, 3, 2, 1)), (label.Text, label.Color));

                var ped = NAPI.Ped.CreatePed(0x1234u, new Vector3(6, 6, 6), 90, false, false, false, true, 0);
                // A freshly created ped has no controller, and its heading of 90 becomes rotation
                // Z.
                Assert.Null(ped.Controller);
                Assert.Equal(90, ped.Rotation.Z);

                var dummy = NAPI.DummyEntity.CreateDummyEntity(7, new Dictionary<string, object> { { "kind", "crate" }, { "weight", 12 } });
                // Shared data handed to CreateDummyEntity can be read at once, with each value in
                // its own type.
                Assert.Equal((7, "crate", 12), (dummy.DummyType, dummy.GetSharedData<string>("kind"), dummy.GetSharedData<int>("weight")));
                dummy.DummyType = 8;
                Assert.Equal(8, dummy.DummyType);

                var all = new Entity[] { obj, marker, checkpoint, blip, label, ped, dummy };
                Assert.Contains(marker, NAPI.Pools.GetAllMarkers());
                // Peds are also visible through the RAGE.Entities.Peds.All collection, not only
                // through NAPI.
                Assert.Contains(ped, RAGE.Entities.Peds.All);
                foreach (var entity in all) entity.Delete();
                // After every entity is deleted, none of them reports Exists, and the marker pool
                // drops the marker.
                Assert.All(all, e => Assert.False(e.Exists));
                Assert.DoesNotContain(marker, NAPI.Pools.GetAllMarkers());
            });
        }

        [Fact]
        public void AMarkerCreatedBobbingBobs()
        {
            Do(() =>
            {
                var marker = NAPI.Marker.CreateMarker(1, new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 0, 0), 1, new Color(0, 0, 0), true);
                Assert.True(NAPI.Marker.GetMarkerBobUpAndDown(marker));
                marker.Delete();
            });
        }

        [Fact]
        public void ColshapesTestTheirOwnGeometryAndRunTheirOwnHandlers()
        {
            var id = Connect("Dina");
            var entered = new List<string>();
            // sphere is declared outside Do so its Id can build the callback command after the
            // block.
            ColShape sphere = null;
            Do(() =>
            {
                var circle = NAPI.ColShape.CreatCircleColShape(0, 0, 5);
                sphere = NAPI.ColShape.CreateSphereColShape(new Vector3(0, 0, 0), 5);
                var cylinder = NAPI.ColShape.CreateCylinderColShape(new Vector3(0, 0, 0), 5, 10);
                var rectangle = NAPI.ColShape.Create2DColShape(0, 0, 4, 2);
                var box = NAPI.ColShape.Create3DColShape(new Vector3(0, 0, 0), new Vector3(2, 2, 2));
                // A circle ignores height. (3, 3, 100) lies about 4.24 from the center in the
                // plane, inside radius 5, while (4, 4, 0) lies about 5.66 away, outside it.
                Assert.True(circle.IsPointWithin(new Vector3(3, 3, 100)) && !circle.IsPointWithin(new Vector3(4, 4, 0)));
                // A sphere counts all three axes. (0, 0, 4.9) is within 5, but (0, 3, 4.5) is
                // about 5.41 away.
                Assert.True(sphere.IsPointWithin(new Vector3(0, 0, 4.9f)) && !sphere.IsPointWithin(new Vector3(0, 3, 4.5f)));
                // The cylinder has radius 5 and height 10: at Z 9 the point is inside, and at Z 11
                // it is above the top.
                Assert.True(cylinder.IsPointWithin(new Vector3(3, 0, 9)) && !cylinder.IsPointWithin(new Vector3(3, 0, 11)));
                // The rectangle ignores Z and starts at the origin. (3.5, 1, -50) falls inside the
                // 4-unit X span, and Y 3 is past its 2-unit Y span.
                Assert.True(rectangle.IsPointWithin(new Vector3(3.5f, 1, -50)) && !rectangle.IsPointWithin(new Vector3(1, 3, 0)));
                // The box spans from the origin to (2, 2, 2), so Z 3 lies outside it.
                Assert.True(box.IsPointWithin(new Vector3(1, 1, 1)) && !box.IsPointWithin(new Vector3(1, 1, 3)));
                // The handler is attached to the sphere instance, so the injected enter callback
                // has to be routed to this shape's own event.
                sphere.OnEntityEnterColShape += (shape, player) => entered.Add(player.Name);
                foreach (var shape in new[] { circle, cylinder, rectangle, box }) shape.Delete();
            });
            var output = Run($"OnPlayerEnterColshape {id} {sphere.Id}");
            Assert.Equal(new[] { "Dina" }, entered);
            // The enter is seen by the handler added here and also by the test script's own
            // handler.
            Assert.Contains($"tester: enter colshape {sphere.Id} Dina", output);
            Do(() => NAPI.ColShape.DeleteColShape(sphere));
            Run($"quit {id}");
        }

        [Fact]
        public void EntitiesMoveTurnAndChangeModel()
        {
            var output = Capture(() =>
            {
                var obj = NAPI.Object.CreateObject(1, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                obj.Position = new Vector3(1, 2, 3);
                obj.Rotation = new Vector3(4, 5, 6);
                NAPI.Entity.SetEntityVelocity(obj, new Vector3(7, 8, 9));
                obj.Dimension = 12;
                obj.Transparency = 50;
                NAPI.Entity.SetEntityModel(obj, 99u);
                // Position, rotation and velocity read back exactly as set, with no rounding.
                Assert.Equal((new Vector3(1, 2, 3), new Vector3(4, 5, 6), new Vector3(7, 8, 9)), (obj.Position, obj.Rotation, NAPI.Entity.GetEntityVelocity(obj)));
                Assert.Equal((12u, 50, 99u, EntityType.Object), (obj.Dimension, obj.Transparency, obj.Model, NAPI.Entity.GetEntityType(obj)));
                // Looking up the handle returns the same Object instance, not a new wrapper.
                Assert.Same(obj, NAPI.Entity.GetEntityFromHandle<Object>(obj.Handle));
                obj.Delete();
            });
            // SetEntityModel is reported to the script as a model change for this object, with the
            // new model 99.
            Assert.Matches("tester: model Object \\d+ 99", output);
        }

        [Fact]
        public void CallbacksReachTheServerEventHandlersWithTheirArguments()
        {
            var id = Connect("Ezra");
            // The ids are copied out of Do because the callback commands are built after the block
            // ends.
            ushort car = 0, trailer = 0, checkpoint = 0;
            Do(() =>
            {
                car = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(0, 0, 0), 0, 0, 0).Id;
                trailer = NAPI.Vehicle.CreateVehicle(VehicleHash.Adder, new Vector3(0, 0, 0), 0, 0, 0).Id;
                checkpoint = NAPI.Checkpoint.CreateCheckpoint(1, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 1, new Color(0, 0, 0)).Id;
            });
            // Each command names a server callback and its arguments. OnNothing is not a known
            // callback, and OnPlayerDamage without its numbers lacks arguments, so both are
            // answered with "unknown command".
            var output = Run($"OnPlayerEnterVehicle {id} {car} 0", $"OnPlayerStartExitVehicle {id} {car}", $"OnPlayerExitVehicle {id} {car}", $"OnPlayerDamage {id} 10 5",
                $"OnPlayerWeaponChange {id} 1 2", $"OnVehicleDamage {car} 3 4", $"OnTrailerAttached {car} {trailer}",
                $"OnPlayerEnterCheckpoint {id} {checkpoint}", $"OnVehicleTyreBurst {car} 2", $"OnVehicleDeath {car} 0 65535", "OnNothing 1", $"OnPlayerDamage {id}");
            // The enter handler already sees the player in the vehicle, in seat 0, and counted as
            // an occupant.
            Assert.Contains($"tester: enter vehicle Ezra {car} 0 in {car} seat 0 occupant True", output);
            // By the time the exit handler runs, the player is no longer in a vehicle.
            Assert.Contains($"tester: exit vehicle Ezra {car} in vehicle False", output);
            Assert.Contains($"tester: exit vehicle attempt Ezra {car}", output);
            Assert.Contains("tester: damage Ezra 10 5", output);
            Assert.Contains("tester: weapon Ezra 1 2", output);
            Assert.Contains($"tester: vehicle damage {car} 3 4", output);
            // The trailer line carries the car id followed by the trailer id twice.
            Assert.Contains($"tester: trailer {car} {trailer} {trailer}", output);
            Assert.Contains($"tester: enter checkpoint {checkpoint} Ezra", output);
            Assert.Contains($"tester: tyre {car} 2", output);
            Assert.Contains($"tester: vehicle death {car}", output);
            Assert.Contains("unknown command: OnNothing 1", output);
            Assert.Contains($"unknown command: OnPlayerDamage {id}", output);
            // Every vehicle in the pool is deleted, which includes the car and trailer made above.
            Do(() => RAGE.Entities.Vehicles.All.ForEach(v => v.Delete()));
            Run($"quit {id}");
        }
    }
}
