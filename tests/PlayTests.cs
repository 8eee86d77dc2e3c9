/*
 * Drives the real game through Driver to check movement and the stage layout: walking and jumping
 * against blocks, one-way floors, crumbling blocks, lifts, signs and doors. Each fact starts a
 * stage from the title in its own Driver, moves the hero with Run, Jump, WalkTo or by setting his
 * fields directly, and asserts the hero's position and flags; one fact plays a whole stage through
 * StagePlays and checks the save.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NinjaVSZombie.Tests
{
    /// <summary>The hero, the blocks, signs, doors and the stage clear.</summary>
    public class PlayTests
    {
        [Fact]
        public void TheHeroRunsJumpsOntoBlocksDropsOffAndStaysInTheField()
        {
            using (var d = new Driver())
            {
                d.StartStage(1);
                var p = d.Player;
                d.WalkTo(300);
                // WalkTo stops within 1.5 px, so the assert allows a tolerance of 1.
                Assert.Equal(300, p.x, 1);
                // Up beside the blocks of row 10, three rows above the floor, and onto them.
                d.Jump(i => p.y < 256 && p.x > 250 ? new[] { Keys.Left } : new Keys[0]);
                Assert.Equal(256, p.y);
                Assert.Equal(0, p.jumpf);
                // Past x 320 the hero runs off the blocks and falls back to the floor at y 352.
                d.WalkTo(320);
                d.Wait(() => p.jumpf == 0, 60);
                Assert.Equal(352, p.y);
                d.Run(100, Keys.Right);
                // Holding Right for 100 frames stops at the right edge of the field, x 529.
                Assert.Equal(529, p.x);
                d.Jump();
                Assert.Equal(352, p.y);
            }
        }

        [Fact]
        public void DownAndJumpDropThroughAOneWayFloor()
        {
            using (var d = new Driver())
            {
                // Stage 2 starts on a one-way floor at y 320; floorf becomes 1 within two frames,
                // and only then does Down+Z drop through to 352.
                d.StartStage(2);
                Assert.Equal(320, d.Player.y);
                d.Run(2);
                Assert.Equal(1, d.Player.floorf);
                d.Run(1, Keys.Down, Keys.Z);
                d.Run(40);
                Assert.Equal(352, d.Player.y);
            }
        }

        [Fact]
        public void CrumblingBlocksFallAfterTheHeroStandsOnThemAndComeBack()
        {
            using (var d = new Driver())
            {
                d.StartStage(6);
                var b = d.Block[2];
                // With Right held from frame 12 to 29 of the jump, the hero lands with his feet (y
                // + 64) on crumbling block 2.
                d.Jump(12, 30, Keys.Right);
                Assert.Equal(352, d.Player.y + 64);
                Assert.Equal(352, b.y);
                d.Run(40);
                // Forty frames later the block and the hero standing on it are both below 352; the
                // block then returns to its starting y.
                Assert.True(b.y > 352);
                Assert.True(d.Player.y + 64 > 352);
                d.RunUntil(() => b.y == b.oy, 200);
            }
        }

        [Fact]
        public void UpAtASignShowsItsMessageAndWalkingAwayHidesIt()
        {
            using (var d = new Driver())
            {
                d.StartStage(3);
                // The stage starts beside a sign (messagef 1); Up opens it (2) and walking away
                // hides it (0).
                Assert.Equal(1, d.Player.messagef);
                d.Run(2, Keys.Up);
                Assert.Equal(2, d.Player.messagef);
                d.Run(30, Keys.Right);
                Assert.Equal(0, d.Player.messagef);
            }
        }

        [Fact]
        public void TheDoorClearsTheStageAndTheNextOneStarts()
        {
            using (var d = new Driver())
            {
                d.StartStage(4);
                d.Jump();
                // A plain jump from the start lands at the door (doorf 1); Up enters it, setting
                // doorf 2 and clearf 1, and after the fade stage 5 begins with clearf reset.
                Assert.Equal(1, d.Player.doorf);
                d.Run(1, Keys.Up);
                Assert.Equal(2, d.Player.doorf);
                Assert.Equal(1, d.Player.clearf);
                d.RunUntil(() => d.Player.alpha2 == 255, 100);
                d.RunUntil(() => d.Player.stage == 5, 400);
                Assert.Equal(1, d.Player.mode);
                Assert.Equal(0, d.Player.clearf);
            }
        }

        [Fact]
        public void ClearingStageSixInTheTrialEndsTheTrialSavesAndOpensStageSixOnTheTitle()
        {
            using (var d = new Driver())
            {
                // Fast draws only every 16th frame, which shortens the full play of stage 6.
                d.Fast = true;
                d.StartStage(6);
                StagePlays.Play(d, 6);
                d.RunUntil(() => d.Player.mode == 2, 400);
                // In the trial, clearing stage 6 leads to storyf 11 and then to the title, with
                // stagemax 6 saved.
                Assert.Equal(11, d.Player.storyf);
                d.RunUntil(() => d.Player.alpha >= 255, 100);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 0, 100);
                d.Run(2);
                Assert.Equal(6, d.Saved().Value.stagemax);
                // Left then Right on the title still selects stage 6, the highest stage opened.
                d.Tap(Keys.Left); d.Tap(Keys.Right);
                Assert.Equal(6, d.Player.stage);
            }
        }

        [Fact]
        public void OneWayFloorsCatchOnlyFromAbove()
        {
            using (var d = new Driver())
            {
                d.StartStage(4);
                // top tracks the highest point of the jump, the least y over all its frames.
                float top = d.Player.y;
                d.Step(Keys.Z);
                for (int i = 0; i < 60 && d.Player.jumpf == 1; i++) { d.Step(); top = System.Math.Min(top, d.Player.y); }
                // It rose through row 9 (288) and came down onto it.
                Assert.True(top + 64 < 288);
                Assert.Equal(288, d.Player.y + 64);
            }
        }

        [Fact]
        public void ALiftCarriesTheHeroStandingOnIt()
        {
            using (var d = new Driver())
            {
                d.StartStage(24);
                d.WalkTo(144);
                // Waits for the same moment the stage-24 play uses: Trap[10] in state 2 and right
                // of x 200.
                d.Wait(() => d.Trap[10].state == 2 && d.Trap[10].x > 200, 400);
                d.Jump(5, 15, Keys.Right);
                var lift = d.Block[0];
                Assert.Equal(lift.y, d.Player.y + 64);
                float y = d.Player.y;
                d.Run(20);
                Assert.Equal(lift.y, d.Player.y + 64);
                // The hero's feet stay on the lift's top while his y changes, so the lift carries
                // him.
                Assert.NotEqual(y, d.Player.y);
            }
        }

        [Fact]
        public void WhatFallsOntoARisingLiftLandsOnIt()
        {
            using (var d = new Driver())
            {
                d.StartStage(8);
                // Turning all traps off leaves only the lift to land on.
                foreach (var t in d.Trap) t.state = 0;
                var p = d.Player;
                var lift = System.Array.Find(d.Block, b => b.state == 1 && b.kind == 4);
                // Drops from 30 to 70 px in steps of 2: 21 falls, each starting just after the
                // lift has begun to rise.
                for (int h = 30; h <= 70; h += 2)
                {
                    d.Wait(() => lift.dir == 1 && lift.y == lift.oy - 1, 400);
                    // Setting jumpf 1 with g 0 starts a fall from rest, h px above the lift's top.
                    p.x = lift.x - 16; p.y = lift.y - 64 - h; p.jumpf = 1; p.g = 0;
                    d.RunUntil(() => p.jumpf == 0, 100);
                    Assert.Equal(lift.y, p.y + 64);
                }
            }
        }

        [Fact]
        public void TheDoorStaysShutWhileZombiesRemain()
        {
            using (var d = new Driver())
            {
                d.StartStage(2);
                // Placing the hero at (128, 128) lets Up be tried while the stage's zombies are
                // all still standing.
                d.Player.x = 128;
                d.Player.y = 128;
                d.Run(2);
                d.Run(2, Keys.Up);
                Assert.Equal(0, d.Player.doorf);
                Assert.Equal(0, d.Player.clearf);
            }
        }
    }
}
