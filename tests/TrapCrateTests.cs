/*
 * Plays set stages to check traps and crates: spikes, a shuttle and a roller that hurt the hero,
 * and crates that the hero or a zombie lifts, carries, throws, sets down and stacks. Trap, Obj and
 * Enemy entries are taken by index after StartStage and kept, so later asserts read their current
 * fields. Stacked heights step by 32: 384, 352, 320.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NinjaVSZombie.Tests
{
    /// <summary>Spikes, shuttles, rollers and crates.</summary>
    public class TrapCrateTests
    {
        [Fact]
        public void SpikesShuttlesAndRollersHurtTheHeroAndARollerWaitsForItsSwitch()
        {
            using (var d = new Driver())
            {
                // Stage 7's floor is spiked from column 6 on.
                d.StartStage(7);
                d.Run(30, Keys.Right);
                Assert.True(d.Player.hp < 100);
            }
            using (var d = new Driver())
            {
                // Stage 4 has no zombies; its floor shuttle sweeps in from the right.
                d.StartStage(4);
                d.RunUntil(() => d.Player.hp < 100, 200);
                Assert.True(Math.Abs(d.Trap[0].x - d.Player.x - 16) < 40);
            }
            using (var d = new Driver(trial: false))
            {
                d.StartStage(23);
                var roller = d.Trap[2];
                // The roller idles in state 1 at x 512 until the hero reaches x 176; then it turns
                // to state 2 and hurts him within 48 px.
                d.Run(60);
                Assert.Equal(1, roller.state);
                Assert.Equal(512, roller.x);
                d.WalkTo(176);
                Assert.Equal(2, roller.state);
                d.RunUntil(() => d.Player.hp < 100, 200);
                Assert.True(Math.Abs(roller.x - d.Player.x) < 48);
            }
        }

        [Fact]
        public void CratesAreLiftedCarriedThrownSetDownStackedAndStoodOn()
        {
            using (var d = new Driver())
            {
                d.StartStage(18);
                var p = d.Player;
                var crate = d.Obj[3];
                d.WalkTo(150);
                // Beside the crate itemf is 1; once lifted, hero and crate both hold 2, and the
                // carried crate rides 16 right of the hero and above him.
                Assert.Equal(1, p.itemf);
                d.PickUp();
                Assert.Equal(2, p.itemf);
                Assert.Equal(2, crate.itemf);
                d.WalkTo(120);
                Assert.Equal(p.x + 16, crate.x);
                Assert.True(crate.y < p.y);

                // A Right tap faces the hero right before X throws; the crate flies with itemf 3
                // and lands, itemf and jumpf 0, over 60 px on.
                d.Run(1, Keys.Right);
                d.Run(25);
                d.Run(1, Keys.X);
                Assert.Equal(3, crate.itemf);
                d.RunUntil(() => crate.itemf == 0, 60);
                Assert.Equal(0, p.itemf);
                Assert.Equal(0, crate.jumpf);
                Assert.True(crate.x > p.x + 60);

                d.WalkTo(crate.x - 24); d.PickUp();
                d.WalkTo(110); d.Run(1, Keys.Right);
                d.SetDown();
                Assert.Equal(384, crate.y);
                Assert.True(crate.x > p.x + 40);

                // The crate at column 2 goes on top of it.
                var second = d.Obj[2];
                d.WalkTo(48); d.PickUp();
                d.WalkTo(crate.x - 48); d.SetDown();
                // The second crate sits one crate height above the first: 384 minus 32 is 352.
                Assert.Equal(crate.y - 32, second.y);
                Assert.Equal(0, second.jumpf);

                d.WalkTo(crate.x - 60);
                // Once Trap[2] is clear of the hero's next 40 px, he jumps, steering right until
                // within 20 px of the lower crate, and lands with his y 64 above the top crate's.
                d.Wait(() => d.Clear(d.Trap[2], p.x, p.x + 40, 80), 3000);
                d.Jump(i => p.x < crate.x - 20 ? new[] { Keys.Right } : new Keys[0]);
                Assert.Equal(second.y, p.y + 64);
            }
        }

        [Fact]
        public void ACrateSetDownOverATwoCrateStackRestsOnTopOfIt()
        {
            using (var d = new Driver())
            {
                d.StartStage(18);
                foreach (var t in d.Trap) t.state = 0;
                // Column 5's crate onto column 2's, then column 7's over the two.
                foreach (var crate in new[] { d.Obj[3], d.Obj[4] })
                {
                    d.WalkTo(crate.x - 24); d.PickUp();
                    d.WalkTo(80); d.SetDown();
                }
                // Both crates go down from x 80: the first onto column 2's crate at 352, the next
                // over both at 320.
                Assert.Equal(352, d.Obj[3].y);
                Assert.Equal(320, d.Obj[4].y);
            }
        }

        [Fact]
        public void AZombieLiftsACrateItWalksIntoAndDropsItWhereItDies()
        {
            using (var d = new Driver(trial: false))
            {
                d.StartStage(17);
                var crate = d.Obj[2];
                // itemf 5 marks the crate as held by a zombie, whose index is enemyno; the
                // carrier's itemf is 1 and the crate rides 16 right of it.
                d.RunUntil(() => crate.itemf == 5, 600);
                var carrier = d.Enemy[crate.enemyno];
                Assert.Equal(1, carrier.itemf);
                d.Run(30);
                Assert.Equal(carrier.x + 16, crate.x);
                // The carrier's x is kept from its last frame in state 4; after it reaches state 0
                // the crate lies 16 right of there, with itemf 0 and enemyno 100.
                float at = 0;
                d.EachFrame = () => { if (carrier.state == 4) at = carrier.x; };
                d.Fight(done: () => carrier.state == 0);
                d.RunUntil(() => carrier.state == 0, 60);
                Assert.Equal(0, crate.itemf);
                Assert.Equal(100, crate.enemyno);
                Assert.Equal(at + 16, crate.x);
            }
        }

        [Fact]
        public void AThrownCrateStopsAtASolidBlock()
        {
            using (var d = new Driver(trial: false))
            {
                d.StartStage(22);
                var crate = d.Obj[2];
                d.WalkTo(290); d.PickUp();
                d.Run(25);
                d.Run(1, Keys.Left);
                d.Run(25);
                d.Run(1, Keys.X);
                d.RunUntil(() => crate.itemf == 0, 60);
                // Block (8,10) ends at x 288, at the height the crate flies.
                Assert.Equal(288, crate.x);
                Assert.Equal(384, crate.y);
            }
        }
    }
}
