/*
 * Drives the game from its first screen through the title menu, the story pages, a paused stage
 * and the save file, checking the player fields each step leaves. Each test opens its own Driver
 * in a using block, so every start is fresh. Menu tests call Load first, since loadf stays 0 until
 * then. The default Driver is in trial mode; the save tests give two Drivers one temporary folder
 * so the second reads what the first wrote.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NinjaVSZombie.Tests
{
    /// <summary>The start, the title menu, the screens around a stage and the save data.</summary>
    public class TitleTests
    {
        [Fact]
        public void StartOpensTheTrialTitleThatFadesInAndAsksForStart()
        {
            using (var d = new Driver())
            {
                Assert.Equal(640, d.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(480, d.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                // Fading in is measured as alpha rising over twenty runs, while mode stays 0 and
                // nothing is loaded yet.
                byte before = d.Player.alpha;
                d.Run(20);
                Assert.True(d.Player.alpha > before);
                Assert.Equal(0, d.Player.mode);
                Assert.Equal(0, d.Player.loadf);
                Assert.True(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode);
            }
        }

        [Fact]
        public void ConfirmOnAFirstRunLoadsTheFirstRunValuesAndUnlocksTheMenu()
        {
            using (var d = new Driver())
            {
                // With no save file, Load gives first-run values: nosavef set, only stage 1 open,
                // a zero high score, and nothing written, so Saved stays null.
                d.Load();
                Assert.Equal(1, d.Player.loadf);
                Assert.Equal(1, d.Player.nosavef);
                Assert.Equal(1, d.Player.highstage);
                Assert.Equal(0, d.Player.highscore);
                Assert.Null(d.Saved());
            }
        }

        [Fact]
        public void MenuMovesTheCursorChoosesTheStageTogglesTheLanguageAndQuits()
        {
            using (var d = new Driver())
            {
                d.Load();
                // With highstage 3, Right moves the stage from 1 to 2 and clears storyf; two more
                // Rights stop at 3, the highest open stage, and three Lefts stop at 1, where
                // storyf is set again.
                d.Player.highstage = 3;
                d.Tap(Keys.Right);
                Assert.Equal(2, d.Player.stage);
                Assert.Equal(0, d.Player.storyf);
                d.Tap(Keys.Right); d.Tap(Keys.Right);
                Assert.Equal(3, d.Player.stage);
                d.Tap(Keys.Left); d.Tap(Keys.Left); d.Tap(Keys.Left);
                Assert.Equal(1, d.Player.stage);
                Assert.Equal(1, d.Player.storyf);

                // Down moves cursorf from 1 to 2, the row where Right and Left set lang to 1 and
                // back to 0.
                d.Tap(Keys.Down);
                Assert.Equal(2, d.Player.cursorf);
                d.Tap(Keys.Right);
                Assert.Equal(1, d.Player.lang);
                d.Tap(Keys.Left);
                Assert.Equal(0, d.Player.lang);
                d.Tap(Keys.Up);
                Assert.Equal(1, d.Player.cursorf);

                // From row 1, two Downs reach row 3, where confirming with Z must raise Exiting
                // within 80 runs.
                d.Tap(Keys.Down); d.Tap(Keys.Down);
                Assert.Equal(3, d.Player.cursorf);
                bool exited = false;
                d.Game.Exiting += (s, e) => exited = true;
                d.Run(2, Keys.Z);
                d.RunUntil(() => exited, 80);
            }
        }

        [Fact]
        public void StageOneStartsWithTheStoryAndTheControlsPageALaterStageAtOnce()
        {
            using (var d = new Driver())
            {
                d.Load();
                // Stage 1 opens mode 2 with storyf 1; each Z waits for alpha 255, and after page
                // 10 the next Z starts play in mode 1.
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 2, 80);
                Assert.Equal(1, d.Player.storyf);
                d.RunUntil(() => d.Player.alpha >= 255, 80);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.storyf == 10 && d.Player.alpha >= 255, 200);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 1, 80);
                Assert.Equal(1, d.Player.stage);
            }
            using (var d = new Driver())
            {
                d.Load();
                d.Player.highstage = 2;
                d.Tap(Keys.Right);
                d.Run(2, Keys.Z);
                d.RunUntil(() => d.Player.mode == 1, 80);
                Assert.Equal(2, d.Player.stage);
            }
        }

        [Fact]
        public void PauseHoldsTheFieldAndEscapeWhilePausedSavesAndGoesBackToTheTitle()
        {
            using (var d = new Driver())
            {
                d.StartStage(3);
                d.RunUntil(() => d.Player.alpha1 == 0, 200);
                d.Run(1, Keys.Enter);
                Assert.Equal(1, d.Player.pausef);
                // While paused, 30 runs leave the frame count and enemy 0's x unchanged; once
                // Enter unpauses, 5 runs move the enemy.
                int frame = d.Frame;
                float x = d.Enemy[0].x;
                d.Run(30);
                Assert.Equal(frame, d.Frame);
                Assert.Equal(x, d.Enemy[0].x);
                d.Run(1, Keys.Enter);
                Assert.Equal(0, d.Player.pausef);
                d.Run(5);
                Assert.NotEqual(x, d.Enemy[0].x);

                d.Quit();
                Assert.Equal(0, d.Player.pausef);
                Assert.Equal(3, d.Saved().Value.stagemax);
            }
        }

        [Fact]
        public void SavedProgressComesBackOnTheNextStart()
        {
            string folder = Directory.CreateTempSubdirectory("ninja").FullName;
            // An earlier save, longer than the new one: written with Windows line ends.
            var text = new MemoryStream();
            new XmlSerializer(typeof(GameData)).Serialize(text, new GameData { stagemax = 2, level1max = 1, level2max = 1 });
            Directory.CreateDirectory(Path.Combine(folder, "NinjavsZombieSaveData"));
            File.WriteAllText(Path.Combine(folder, "NinjavsZombieSaveData", "NinjavsZombieSaveData.xml"), System.Text.Encoding.UTF8.GetString(text.ToArray()).Replace("\n", "\r\n"));
            // The first start quits from stage 4 with high score 120 and lang 1; the second must
            // load those, so highstage 4 comes from the new save, not the 2 in the older, longer
            // file.
            using (var d = new Driver(folder))
            {
                d.StartStage(4);
                d.Player.highscore = 120;
                d.Player.lang = 1;
                d.Quit();
            }
            using (var d = new Driver(folder))
            {
                d.Load();
                Assert.Equal(0, d.Player.nosavef);
                Assert.Equal(120, d.Player.highscore);
                Assert.Equal(4, d.Player.highstage);
                Assert.Equal(1, d.Player.lang);
            }
        }

        [Fact]
        public void TheTrialStopsTheStageChoiceAtSixAndTheChoiceAtTheHighestStage()
        {
            using (var d = new Driver())
            {
                d.Load();
                // Twelve Rights from stage 1 stop at 6 in the trial and at highstage 10 with it
                // off.
                d.Player.highstage = 10;
                for (int i = 0; i < 12; i++) d.Tap(Keys.Right);
                Assert.Equal(6, d.Player.stage);
            }
            using (var d = new Driver(trial: false))
            {
                d.Load();
                d.Player.highstage = 10;
                for (int i = 0; i < 12; i++) d.Tap(Keys.Right);
                Assert.Equal(10, d.Player.stage);
            }
        }

        [Fact]
        public void ASaveAskedForWithADeviceChosenIsWrittenAtOnce()
        {
            using (var d = new Driver())
            {
                d.StartStage(2);
                // StartStage leaves a storage device chosen, so Quit's save is done at once: no
                // result is pending, dataStatus is empty and the file holds stagemax 2.
                Assert.NotNull(d.Field<object>("storageDevice"));
                d.Quit();
                Assert.Null(d.Field<object>("result"));
                Assert.Equal("", d.Field<string>("dataStatus"));
                Assert.Equal(2, d.Saved().Value.stagemax);
            }
        }
    }
}
