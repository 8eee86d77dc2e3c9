using System;
using Microsoft.Xna.Framework.Input;

namespace NinjaVSZombie.Tests
{
    /// <summary>How each stage is cleared, played through the game's own keys.</summary>
    static class StagePlays
    {
        public static void Play(Driver d, int stage)
        {
            var p = d.Player;
            switch (stage)
            {
                case 2:
                    // Zombies first; then from the low platform to row 9 and up through row 6 to the door.
                    d.Fight(); d.Trace("fought");
                    d.WalkTo(120);
                    if (p.y > 330) d.Jump();
                    d.WalkTo(140); d.Jump(17, 37, Keys.Right); d.Trace("row 9");
                    d.Jump(); d.Trace("row 6");
                    d.WalkTo(128); d.Step(Keys.Up);
                    break;
                case 4:
                    // The door's floor (row 9) is one-way and within a jump of the start.
                    d.Jump(); d.Trace("row 9");
                    d.Step(Keys.Up);
                    break;
                case 6:
                    // Over the crumbling blocks, each jump from a right edge: another one hangs over
                    // each. Into (10,11) from the side, under (10,8); then up to (15,8) and the door.
                    d.Jump(12, 30, Keys.Right); d.WalkTo(174); d.Trace("5,11");
                    d.Jump(i => p.x < 270 || p.y > 258 ? new[] { Keys.Right } : new Keys[0]); d.WalkTo(334); d.Trace("10,11");
                    d.Jump(60, Keys.Right); d.WalkTo(494); d.Trace("15,8");
                    d.Jump(10, Keys.Right); d.Trace("door floor");
                    d.Step(Keys.Up);
                    break;
                case 16:
                    // The floor zombies, then up the one-way column 8 to row 10 for the last one; from
                    // row 10 straight up to the door's floor.
                    d.Fight(2000); d.Trace("fought");
                    d.WalkTo(45); d.WalkTo(240);
                    d.Wait(() => d.Enemy[1].x > 400, 600); d.Trace("col 8");
                    d.Jump(); d.Trace("up col 8");
                    d.WalkTo(300); d.Trace("row 10");
                    d.Fight(); d.Trace("fought");
                    d.WalkTo(500); d.Jump(); d.Trace("door floor");
                    d.Step(Keys.Up);
                    break;
                case 8:
                    // From lift to lift: (5,11), the one-way (9,9), (10,11), (14,11), (16,10), and up.
                    var r = new[] { Keys.Right };
                    var none = new Keys[0];
                    d.WalkTo(112); d.Wait(() => d.Block[31].y > 330, 300);
                    d.Jump(5, 15, Keys.Right); d.WalkTo(160); d.Trace("5,11");
                    d.Wait(() => d.Block[31].y < 260, 300); d.Jump(i => p.x < 272 ? r : none); d.Trace("9,9");
                    d.Wait(() => d.Block[33].dir == 1 && d.Block[33].y < 325, 400); d.Jump(i => p.x < 305 ? r : none); d.Trace("10,11");
                    d.Wait(() => d.Block[33].y < 260, 300); d.Jump(i => p.x < 440 ? r : none); d.Trace("14,11");
                    d.Wait(() => d.Block[34].y < 260, 300); d.Jump(i => p.x < 500 ? r : none); d.Trace("16,10");
                    d.Wait(() => d.Block[35].y < 230, 300); d.Jump(); d.Trace("door floor");
                    d.Step(Keys.Up);
                    break;
                case 10:
                    // Along the floor to the lift under the door's floor, up with it, then jump.
                    d.WalkTo(500); d.Trace("floor");
                    d.Wait(() => d.Block[4].y > 340, 300); d.Jump(); d.WalkTo(510); d.Trace("lift");
                    d.Wait(() => d.Block[4].y < 260, 300); d.Jump(); d.Trace("door floor");
                    d.Step(Keys.Up);
                    break;
                case 11:
                    // Onto the middle lift just after its piston has sunk into its mount, and at once
                    // up through row 6 to the zombies, ahead of the piston coming back up.
                    d.WalkTo(270);
                    d.Wait(() => d.Trap[17].state == 2 && d.Trap[17].y > 398 && d.Block[17].dir == 1 && d.Block[17].y > 330 && d.Block[17].y < 350, 9000);
                    d.Jump(6, 12, Keys.Right); d.Trace("lift");
                    d.Wait(() => d.Block[17].y < 320, 200); d.Jump(); d.Trace("row 6");
                    d.Fight();
                    break;
                case 12:
                    // Slashing while jumping breaks column 5 and then the blocks before the door; up
                    // onto column 6 between them, and onto the door's one-way floor.
                    d.WalkTo(112); d.Jump(0, 1, Keys.X); d.Trace("column 5");
                    d.WalkTo(144); d.Jump(i => p.y < 224 ? new[] { Keys.Right } : new Keys[0]); d.Trace("6,9");
                    d.WalkTo(200); d.Jump(0, 1, Keys.X); d.Trace("door cleared");
                    d.Jump(i => p.x < 215 ? new[] { Keys.Right } : new Keys[0]); d.Trace("8,6");
                    d.Step(Keys.Up);
                    break;
                case 13:
                    // The two zombies walled in on the floor, then spears up into the two in the top
                    // corners: straight up on the left, slanting on the right (over the spikes).
                    d.Fight(3000, () => d.Enemy[0].state != 1 && d.Enemy[1].state != 1); d.Trace("floor");
                    d.WalkTo(80);
                    for (int i = 0; i < 4 && d.Enemy[3].state == 1; i++) d.Throw(Keys.Up);
                    d.Trace("left");
                    d.WalkTo(244);
                    for (int i = 0; i < 4 && d.Enemy[2].state == 1; i++) d.Throw(Keys.Up, Keys.Right);
                    d.Trace("right");
                    d.Fight();
                    break;
                case 14:
                    // Up with the first lift of row 11 through row 8, straight up onto row 5, and
                    // along it, slashing the breakable blocks before the door.
                    d.WalkTo(144);
                    d.Wait(() => d.Block[0].y > 320 && d.Trap[18].state == 2 && d.Trap[18].x < 50, 3000);
                    d.Jump(5, 15, Keys.Right); d.WalkTo(190); d.Trace("lift");
                    d.Wait(() => d.Block[0].y < 262, 300); d.Jump(); d.Trace("row 5");
                    for (int i = 0; i < 8 && p.x < 496; i++) { d.WalkTo(500); d.Slash(); }
                    d.Trace("door"); d.WalkTo(500);
                    d.Step(Keys.Up);
                    break;
                case 18:
                    // The stack goes right of the spikes, out of the two shuttles' reach, with the
                    // crate at column 12 as the step up to it. The three crates left of the spikes are
                    // carried over first (each jump waits until the shuttles keep away from it); then
                    // five crates are stacked, each set down from the top of a jump. Positions right of
                    // the spikes are walked to from the right wall, so they come out exact.
                    var right = new[] { Keys.Right };
                    var left = new[] { Keys.Left };
                    Action<float, float> clear = (x1, x2) => d.Wait(() => d.Clear(d.Trap[2], x1, x2, 80) && d.Clear(d.Trap[3], x1, x2, 80), 3000);
                    foreach (float at in new float[] { 48, 138, 210 })
                    {
                        d.WalkTo(at); d.PickUp();
                        d.WalkTo(240); clear(240, 330);
                        d.Jump(n => p.x < 430 ? right : new Keys[0]);
                        d.WalkTo(466); d.SetDown();
                        clear(150, 300); d.Jump(n => p.x > 150 ? left : new Keys[0]);
                        d.Trace("fetched");
                    }
                    d.WalkTo(240); clear(240, 330); d.Jump(n => p.x < 430 ? right : new Keys[0]);
                    d.WalkTo(529); d.Trace("right side");
                    for (int i = 0; i < 5; i++)
                    {
                        d.WalkTo(400); d.WalkTo(i < 2 ? 430 : 490); d.PickUp();
                        d.WalkTo(367);
                        if (i == 0) d.SetDown(); else d.SetDownHigh();
                        d.Trace("stacked");
                    }
                    d.Jump(n => p.x > 330 ? left : new Keys[0]); d.Trace("on top");
                    d.Step(Keys.Up);
                    break;
                case 20:
                    // Along the spiked floor under row 11, up through its one-way part and back to the door.
                    d.WalkTo(304); d.Jump(); d.Trace("row 11");
                    d.WalkTo(200); d.Step(Keys.Up);
                    break;
                case 21:
                    // The zombies that come down to the floor, then up onto the two rows of lifts
                    // for the rest.
                    d.Fight(3000); d.Trace("floor");
                    d.Jump(); d.Jump(); d.Trace("row 10");
                    d.Fight();
                    break;
                case 22:
                    // Along the floor, over the spike before the door.
                    d.WalkTo(330); d.Trace("before spike");
                    d.Jump(25, Keys.Right); d.Trace("over");
                    d.WalkTo(500); d.Step(Keys.Up);
                    break;
                case 24:
                    // Onto the lifts of row 11, and off them onto the one-way column 13 at the door.
                    d.WalkTo(144); d.Wait(() => d.Trap[10].state == 2 && d.Trap[10].x > 200, 400);
                    d.Jump(5, 15, Keys.Right); d.Trace("lift");
                    d.WalkTo(370); d.Wait(() => d.Block[0].y < 300, 300); d.WalkTo(420); d.Trace("column 13");
                    d.Step(Keys.Up);
                    break;
                default:
                    d.Fight();
                    break;
            }
        }
    }
}
