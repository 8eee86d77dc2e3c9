/*
 * Plays the real game through Driver in xUnit facts: each fact builds its own Driver with a fresh
 * save folder, starts a stage from the title and steers the hero with Driver's fight and throw
 * helpers. Brief events are caught through EachFrame, which Driver calls after every frame, and
 * the outcome is checked on the hero's fields and, at the end, on the save file that Saved reads.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NinjaVSZombie.Tests
{
    /// <summary>Slashes, spears, zombies, the boss, the hero's damage and defeat, and the ending.</summary>
    public class FightTests
    {
        [Fact]
        public void SlashedZombiesFlashFallApartScoreAndTheLastOneClearsTheStage()
        {
            using (var d = new Driver())
            {
                d.StartStage(1);
                // Set from the EachFrame hook, so a flash or pop-up lasting a single frame inside
                // Fight is still seen.
                bool flashed = false, popup = false;
                var states = new HashSet<int>();
                d.EachFrame = () =>
                {
                    for (int i = 0; i < 3; i++) { flashed |= d.Enemy[i].damagef == 1; states.Add(d.Enemy[i].state); }
                    foreach (var e in d.Effect2) popup |= e.state == 1 && e.dir == 10;
                };
                // With spears off, Fight only slashes or moves, so every kill here comes from a
                // slash.
                d.Fight(spears: false);
                Assert.Equal(0, d.Player.stageenemyd);
                // The last kill does not clear the stage at once; clearf turns 1 within the next
                // 100 frames.
                Assert.Equal(0, d.Player.clearf);
                d.RunUntil(() => d.Player.clearf == 1, 100);
                Assert.True(flashed && popup);
                // Subset takes the allowed set first: every state the first three zombies passed
                // through must be among 0 to 4.
                Assert.Subset(states, new HashSet<int> { 1, 2, 3, 4, 0 });
                // On a fresh save folder the high score equals the score, 30.
                Assert.Equal(30, d.Player.score);
                Assert.Equal(30, d.Player.highscore);
            }
        }

        [Fact]
        public void AChargedAttackThrowsASpearThatKillsAtADistance()
        {
            using (var d = new Driver())
            {
                d.StartStage(3);
                var dirs = new HashSet<int>();
                float far = 0;
                d.EachFrame = () =>
                {
                    foreach (var s in d.Spear) if (s.state == 1) dirs.Add(s.dir);
                    // far keeps the zombie's distance ahead of the hero on the frame where a
                    // state-2 zombie's count equals the frame counter.
                    foreach (var e in d.Enemy) if (e.state == 2 && e.count == d.Frame) far = e.x - d.Player.x;
                };
                d.Throw();
                d.Throw();
                // Fight slashes only under 56 px, so a gap over 150 px can only come from a spear.
                Assert.True(far > 150);
                d.Throw(Keys.Up);
                d.Throw(Keys.Up, Keys.Right);
                // Plain, Up and Up+Right throws give spear dirs 3, 6 and 5; set equality also
                // rules out any other dir.
                Assert.Equal(new HashSet<int> { 3, 6, 5 }, dirs);
            }
        }

        [Fact]
        public void ZombiesHurtTheHeroWhoBlinksAndAtNoHealthMayContinueOrQuit()
        {
            using (var d = new Driver())
            {
                d.StartStage(1);
                var p = d.Player;
                d.RunUntil(() => p.hp < 100, 300);
                // One zombie hit takes 10 from 100.
                Assert.Equal(90, p.hp);
                Assert.Equal(1, p.damagef);
                d.RunUntil(() => p.transf == 1, 40);
                d.Run(50);
                // For the 50 frames after transf turns 1 no further damage lands.
                Assert.Equal(90, p.hp);
                d.RunUntil(() => p.hp < 90, 600);

                // Dropping hp to 10 makes the next hit the last, which sets state 2 and clearf 2.
                p.hp = 10;
                d.RunUntil(() => p.state == 2, 600);
                Assert.Equal(2, p.clearf);
                d.RunUntil(() => p.alpha3 == 255, 100);
                d.Run(2, Keys.Z);
                // Z on the default choice gives continuef 2, which restores 100 hp on the same
                // stage.
                Assert.Equal(2, p.continuef);
                d.RunUntil(() => p.clearf == 0, 300);
                Assert.Equal(100, p.hp);
                Assert.Equal(1, p.state);
                Assert.Equal(1, p.stage);

                p.hp = 10;
                d.RunUntil(() => p.state == 2, 600);
                d.RunUntil(() => p.alpha3 == 255, 100);
                // Right moves the choice, so Z gives continuef 3 and returns to the title; the
                // save still holds stagemax 1.
                d.Run(1, Keys.Right);
                d.Run(2, Keys.Z);
                Assert.Equal(3, p.continuef);
                d.RunUntil(() => p.mode == 0, 300);
                d.Run(2);
                Assert.Equal(1, d.Saved().Value.stagemax);
            }
        }

        [Fact]
        public void TheBossRunsAndThrowsBonesAndBeatingItLeadsThroughTheEndingBackToTheTitle()
        {
            // Run outside the trial so stage 25 can be started.
            using (var d = new Driver(trial: false))
            {
                d.StartStage(25);
                var boss = d.Enemy[0];
                bool ran = false, bone = false;
                // runf marks the boss running; a spear of kind 2 is a thrown bone.
                d.EachFrame = () => { ran |= boss.runf == 1; foreach (var s in d.Spear) bone |= s.state == 1 && s.kind == 2; };
                d.Fight();
                Assert.True(ran && bone);
                Assert.Equal(200, d.Player.score);
                d.EachFrame = null;
                // After the boss, mode 2 with storyf 2 shows the ending story; Z then leads into
                // mode 3, and a later Z returns to the title.
                d.RunUntil(() => d.Player.mode == 2, 400);
                Assert.Equal(2, d.Player.storyf);
                d.RunUntil(() => d.Player.alpha >= 255, 100);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 3, 100);
                d.RunUntil(() => d.Player.alpha5 > 0 && d.Player.alpha1 > 0, 300);
                Assert.True(d.Player.x > -100);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 0, 100);
                d.Run(2);
                // The save records both the last stage and the score.
                Assert.Equal(25, d.Saved().Value.stagemax);
                Assert.Equal(200, d.Saved().Value.scoremax);
            }
        }

        [Fact]
        public void ASlashHitsAZombieOnceHoweverLongItIsHeld()
        {
            using (var d = new Driver())
            {
                d.StartStage(9);
                var z = d.Enemy[2];
                d.RunUntil(() => z.y == 352, 60);
                // From 60 px left of the landed zombie, one Right frame faces it before it walks
                // into slash range.
                d.WalkTo(z.x - 60);
                d.Run(1, Keys.Right);
                d.RunUntil(() => z.x - d.Player.x < 50, 60);
                d.Run(20, Keys.X);
                d.Run(20);
                // Holding X for 20 frames must still count as one hit, leaving hp at 40.
                Assert.Equal(40, z.hp);
            }
        }

        [Fact]
        public void ASpearStopsAtASolidBlock()
        {
            using (var d = new Driver())
            {
                d.StartStage(1);
                d.Throw(Keys.Up);
                // Row 10 (y 320 to 352) hangs right over the start: the spear stops there at once.
                var spear = System.Array.Find(d.Spear, s => s.kind == 1 && s.dir == 6);
                // State 0 means the spear has already stopped; y over 300 shows it stopped low,
                // right above the hero.
                Assert.Equal(0, spear.state);
                Assert.True(spear.y > 300);
            }
        }

        [Fact]
        public void ASlashBreaksBreakableBlocks()
        {
            using (var d = new Driver(trial: false))
            {
                d.StartStage(12);
                d.WalkTo(112);
                d.Slash();
                // The slash at x 112 breaks blocks 10 and 11 but leaves block 9 standing.
                Assert.Equal(0, d.Block[10].state);
                Assert.Equal(0, d.Block[11].state);
                Assert.Equal(1, d.Block[9].state);
            }
        }
    }
}
