using Xunit;

namespace NinjaVSZombie.Tests
{
    public class StageTests
    {
        /// <summary>
        /// Every stage can be cleared by play: stages 1 to 6 in the trial, the rest with the trial
        /// set off. The hero starts each stage at its start and must still be standing.
        /// </summary>
        [Theory]
        [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
        [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
        [InlineData(11)] [InlineData(12)] [InlineData(13)] [InlineData(14)] [InlineData(15)]
        [InlineData(16)] [InlineData(17)] [InlineData(18)] [InlineData(19)] [InlineData(20)]
        [InlineData(21)] [InlineData(22)] [InlineData(23)] [InlineData(24)] [InlineData(25)]
        public void StageCanBeCleared(int stage)
        {
            using (var d = new Driver(trial: stage <= 6))
            {
                d.Fast = true;
                d.StartStage(stage);
                StagePlays.Play(d, stage);
                d.Wait(() => d.Player.clearf != 0, 600);
                Assert.Equal(1, d.Player.clearf);
                Assert.Equal(1, d.Player.state);
            }
        }
    }
}
