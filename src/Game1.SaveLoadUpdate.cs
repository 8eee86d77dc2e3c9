/*
 * Saves and loads the game's record data as an XML file, loads every texture at startup, and runs
 * the per-frame update. SaveGameData and LoadGameData share the gameData field and the same
 * container and file names. Load either replaces gameData from the file or, when no file exists,
 * fills default records into both gameData and player and sets player.nosavef. Update reads four
 * gamepads, picks an active pad, advances the frame and animation counters unless paused, turns
 * them into animation frame indices, then updates audio, sprites and the base game in that order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.IO;

namespace NinjaVSZombie
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Writes the whole current gameData object to the save file; the container and file names
        /// must match those in LoadGameData, or a saved file would never be found on load.
        /// </summary>
        private void SaveGameData(StorageDevice device)
        {
            // The container is opened fresh on each call and disposed at the end, so nothing stays
            // open between saves and device must be a usable StorageDevice.
            StorageContainer container = device.OpenContainer("NinjavsZombieSaveData");
            string filePath = Path.Combine(container.Path, "NinjavsZombieSaveData.xml");
            // Create empties an existing file, so no bytes of a longer earlier save stay behind.
            FileStream stream = File.Open(filePath, FileMode.Create);
            // XmlSerializer maps the public fields and properties of GameData by name, so renaming
            // a member of GameData means older files no longer fill it on load.
            XmlSerializer serializer = new XmlSerializer(typeof(GameData));
            serializer.Serialize(stream, gameData);
            // Closing the stream flushes the XML to the file before the container is released.
            stream.Close();

            // In XNA, writes to a storage container are committed when the container is disposed.
            container.Dispose();
        }

        /// <summary>
        /// Fills gameData from the save file, or sets default records when there is none; the file
        /// path is built exactly as in SaveGameData.
        /// </summary>
        private void LoadGameData(StorageDevice device)
        {
            StorageContainer container = device.OpenContainer("NinjavsZombieSaveData");
            string filePath = Path.Combine(container.Path, "NinjavsZombieSaveData.xml");
            // A missing file means no save exists yet, so defaults are set instead of reading.
            if (File.Exists(filePath) == false)
            {
                // Defaults start scores and experience at 0 and stage and levels at 1.
                gameData.scoremax      = 0;
                gameData.stagemax      = 1;
                gameData.level1max     = 1;
                gameData.level2max     = 1;
                gameData.exp1max       = 0;
                gameData.exp2max       = 0;
                gameData.langmax       = 0;
                player.highscore       = 0;
                // highstage copies stagemax, so both begin at 1 on a fresh start.
                player.highstage       = gameData.stagemax;
                player.level1          = 1;
                player.level2          = 1;
                player.exp1            = 0;
                player.exp2            = 0;
                // The load path below never touches player or nosavef, so this flag is only ever
                // set here, marking that no save file was found.
                player.nosavef = 1;

                // The finally block below only covers the load path, so the early return must
                // dispose the container itself.
                container.Dispose();
                return;
            }

            // The existence check above means this opens the existing file; access is read-only.
            FileStream stream = File.Open(filePath, FileMode.OpenOrCreate, FileAccess.Read);
            // The stream and container are released even when the file cannot be read.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GameData));
                // Deserialize builds a new GameData that replaces the old one wholesale; if the
                // XML cannot be read, the exception passes out after the finally block and
                // gameData keeps its previous value because the assignment never happens.
                gameData = (GameData)serializer.Deserialize(stream);
            }
            finally
            {
                stream.Close();

                container.Dispose();
            }
        }


        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Each string is an asset name under the Content root; a missing asset makes
            // Content.Load throw, which stops startup here.
            Tex_Title = Content.Load<Texture2D>("title");
            Tex_Titlet = Content.Load<Texture2D>("titlet");
            Tex_operation = Content.Load<Texture2D>("operation");
            Tex_operatione = Content.Load<Texture2D>("operatione");
            Tex_operation2 = Content.Load<Texture2D>("operation2");
            Tex_trialend = Content.Load<Texture2D>("trialend");
            Tex_trialende = Content.Load<Texture2D>("trialende");
            Tex_pause = Content.Load<Texture2D>("pause");
            Tex_pausee = Content.Load<Texture2D>("pausee");
            Tex_language = Content.Load<Texture2D>("language");
            Tex_block = Content.Load<Texture2D>("block");
            Tex_trap = Content.Load<Texture2D>("trap");
            Tex_object = Content.Load<Texture2D>("object");
            Tex_item = Content.Load<Texture2D>("item");
            Tex_chara = Content.Load<Texture2D>("chara");
            Tex_charaR = Content.Load<Texture2D>("charaR");
            Tex_chara1R= Content.Load<Texture2D>("chara1R");
            Tex_chara2 = Content.Load<Texture2D>("chara2");
            Tex_chara2R = Content.Load<Texture2D>("chara2R");
            Tex_chara3 = Content.Load<Texture2D>("chara3");
            Tex_chara3R = Content.Load<Texture2D>("chara3R");
            Tex_charap = Content.Load<Texture2D>("charap");

            // Message textures come in two sets with the same numbers, both skipping 09, 11, 14
            // and 21; the second set uses the prefix "messagee".
            Tex_message01 = Content.Load<Texture2D>("message01");
            Tex_message02 = Content.Load<Texture2D>("message02");
            Tex_message03 = Content.Load<Texture2D>("message03");
            Tex_message04 = Content.Load<Texture2D>("message04");
            Tex_message05 = Content.Load<Texture2D>("message05");
            Tex_message06 = Content.Load<Texture2D>("message06");
            Tex_message07 = Content.Load<Texture2D>("message07");
            Tex_message08 = Content.Load<Texture2D>("message08");
            Tex_message10 = Content.Load<Texture2D>("message10");
            Tex_message12 = Content.Load<Texture2D>("message12");
            Tex_message13 = Content.Load<Texture2D>("message13");
            Tex_message15 = Content.Load<Texture2D>("message15");
            Tex_message16 = Content.Load<Texture2D>("message16");
            Tex_message17 = Content.Load<Texture2D>("message17");
            Tex_message18 = Content.Load<Texture2D>("message18");
            Tex_message19 = Content.Load<Texture2D>("message19");
            Tex_message20 = Content.Load<Texture2D>("message20");
            Tex_message22 = Content.Load<Texture2D>("message22");
            Tex_message23 = Content.Load<Texture2D>("message23");
            Tex_message24 = Content.Load<Texture2D>("message24");
            Tex_message25 = Content.Load<Texture2D>("message25");

            Tex_messagee01 = Content.Load<Texture2D>("messagee01");
            Tex_messagee02 = Content.Load<Texture2D>("messagee02");
            Tex_messagee03 = Content.Load<Texture2D>("messagee03");
            Tex_messagee04 = Content.Load<Texture2D>("messagee04");
            Tex_messagee05 = Content.Load<Texture2D>("messagee05");
            Tex_messagee06 = Content.Load<Texture2D>("messagee06");
            Tex_messagee07 = Content.Load<Texture2D>("messagee07");
            Tex_messagee08 = Content.Load<Texture2D>("messagee08");
            Tex_messagee10 = Content.Load<Texture2D>("messagee10");
            Tex_messagee12 = Content.Load<Texture2D>("messagee12");
            Tex_messagee13 = Content.Load<Texture2D>("messagee13");
            Tex_messagee15 = Content.Load<Texture2D>("messagee15");
            Tex_messagee16 = Content.Load<Texture2D>("messagee16");
            Tex_messagee17 = Content.Load<Texture2D>("messagee17");
            Tex_messagee18 = Content.Load<Texture2D>("messagee18");
            Tex_messagee19 = Content.Load<Texture2D>("messagee19");
            Tex_messagee20 = Content.Load<Texture2D>("messagee20");
            Tex_messagee22 = Content.Load<Texture2D>("messagee22");
            Tex_messagee23 = Content.Load<Texture2D>("messagee23");
            Tex_messagee24 = Content.Load<Texture2D>("messagee24");
            Tex_messagee25 = Content.Load<Texture2D>("messagee25");

            // Story images 1 to 9 have a plain set, but the "e" set only runs from 1 to 7.
            Tex_story1 = Content.Load<Texture2D>("story1");
            Tex_story2 = Content.Load<Texture2D>("story2");
            Tex_story3 = Content.Load<Texture2D>("story3");
            Tex_story4 = Content.Load<Texture2D>("story4");
            Tex_story5 = Content.Load<Texture2D>("story5");
            Tex_story6 = Content.Load<Texture2D>("story6");
            Tex_story7 = Content.Load<Texture2D>("story7");
            Tex_story8 = Content.Load<Texture2D>("story8");
            Tex_story9 = Content.Load<Texture2D>("story9");
            Tex_story1e = Content.Load<Texture2D>("story1e");
            Tex_story2e = Content.Load<Texture2D>("story2e");
            Tex_story3e = Content.Load<Texture2D>("story3e");
            Tex_story4e = Content.Load<Texture2D>("story4e");
            Tex_story5e = Content.Load<Texture2D>("story5e");
            Tex_story6e = Content.Load<Texture2D>("story6e");
            Tex_story7e = Content.Load<Texture2D>("story7e");
            Tex_ending01 = Content.Load<Texture2D>("ending01");
            Tex_ending02 = Content.Load<Texture2D>("ending02");
            Tex_ending03 = Content.Load<Texture2D>("ending03");
            Tex_ending04 = Content.Load<Texture2D>("ending04");
            Tex_ending05 = Content.Load<Texture2D>("ending05");
            Tex_ending06 = Content.Load<Texture2D>("ending06");
            Tex_ending07 = Content.Load<Texture2D>("ending07");
            Tex_ending08 = Content.Load<Texture2D>("ending08");
            Tex_ending09 = Content.Load<Texture2D>("ending09");
            Tex_ending10 = Content.Load<Texture2D>("ending10");
            Tex_name = Content.Load<Texture2D>("name");
            Tex_max = Content.Load<Texture2D>("max");
            Tex_cast = Content.Load<Texture2D>("cast");
            Tex_lyrics = Content.Load<Texture2D>("lyrics");
            Tex_theend = Content.Load<Texture2D>("theend");
            Tex_field0 = Content.Load<Texture2D>("field0");
            Tex_wall0 = Content.Load<Texture2D>("wall0");
            Tex_wall1 = Content.Load<Texture2D>("wall1");
            Tex_effect = Content.Load<Texture2D>("effect");
            Tex_spear = Content.Load<Texture2D>("spear");
            Tex_born = Content.Load<Texture2D>("born");

            Tex_fire = Content.Load<Texture2D>("fire");

            Tex_bullet = Content.Load<Texture2D>("bullet");

            Tex_status = Content.Load<Texture2D>("status");
            Tex_stock = Content.Load<Texture2D>("stock");
            Tex_hpgauge = Content.Load<Texture2D>("hpgauge");
            Tex_hpgauge2 = Content.Load<Texture2D>("hpgauge2");
            Tex_hp = Content.Load<Texture2D>("hp");
            Tex_stageclear = Content.Load<Texture2D>("stageclear");
            Tex_stagestart = Content.Load<Texture2D>("stagestart");
            Tex_stagegameover = Content.Load<Texture2D>("stagegameover");
            Tex_stagecontinue = Content.Load<Texture2D>("stagecontinue");
            Tex_stageyesno = Content.Load<Texture2D>("stageyesno");
            Tex_pressstart = Content.Load<Texture2D>("pressstart");
            Tex_stage = Content.Load<Texture2D>("stagenumber");
            Tex_score = Content.Load<Texture2D>("score");
            Tex_exp = Content.Load<Texture2D>("exp");

            // Viewport is a struct, so this stores a copy of the device's viewport as it is when
            // content loads.
            viewport = graphics.GraphicsDevice.Viewport;
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Slots 1 to 4 hold the four pads, so gamePadStates needs at least five elements and
            // slot 0 is not filled here.
            gamePadStates[1] = GamePad.GetState(PlayerIndex.One);
            gamePadStates[2] = GamePad.GetState(PlayerIndex.Two);
            gamePadStates[3] = GamePad.GetState(PlayerIndex.Three);
            gamePadStates[4] = GamePad.GetState(PlayerIndex.Four);

            // A pad counts as in use when it shows D-pad up or down, a purely vertical left stick,
            // A or Start; a diagonal stick does not count because X must be exactly 0.
            if (gamePadStates[1].DPad.Up == ButtonState.Pressed ||
                (gamePadStates[1].ThumbSticks.Left.Y > 0 && gamePadStates[1].ThumbSticks.Left.X == 0) ||
                gamePadStates[1].DPad.Down == ButtonState.Pressed ||
                (gamePadStates[1].ThumbSticks.Left.Y < 0 && gamePadStates[1].ThumbSticks.Left.X == 0) ||
                gamePadStates[1].Buttons.A == ButtonState.Pressed ||
                gamePadStates[1].Buttons.Start == ButtonState.Pressed)
            {
                // The four checks run in order and each overwrites player.index, so when several
                // pads qualify in one frame the highest-numbered pad wins.
                player.index = 1;

                if (Gamer.SignedInGamers[PlayerIndex.One] == null)
                {
                    // Opens the sign-in panel with one pane and without requiring online profiles;
                    // it is asked for again on every frame the pad stays active while nobody is
                    // signed in on it.
                    Guide.ShowSignIn(1, false);
                }

            }

            if (gamePadStates[2].DPad.Up == ButtonState.Pressed ||
                (gamePadStates[2].ThumbSticks.Left.Y > 0 && gamePadStates[2].ThumbSticks.Left.X == 0) ||
                gamePadStates[2].DPad.Down == ButtonState.Pressed ||
                (gamePadStates[2].ThumbSticks.Left.Y < 0 && gamePadStates[2].ThumbSticks.Left.X == 0) ||
                gamePadStates[2].Buttons.A == ButtonState.Pressed ||
                gamePadStates[2].Buttons.Start == ButtonState.Pressed)
            {
                // Same rule as pad one: this pad becomes the active index.
                player.index = 2;

                if (Gamer.SignedInGamers[PlayerIndex.Two] == null)
                {
                    // Each of the four branches asks for a single sign-in pane, not one per pad.
                    Guide.ShowSignIn(1, false);
                }
            }

            if (gamePadStates[3].DPad.Up == ButtonState.Pressed ||
                (gamePadStates[3].ThumbSticks.Left.Y > 0 && gamePadStates[3].ThumbSticks.Left.X == 0) ||
                gamePadStates[3].DPad.Down == ButtonState.Pressed ||
                (gamePadStates[3].ThumbSticks.Left.Y < 0 && gamePadStates[3].ThumbSticks.Left.X == 0) ||
                gamePadStates[3].Buttons.A == ButtonState.Pressed ||
                gamePadStates[3].Buttons.Start == ButtonState.Pressed)
            {
                // Pad three overrides pads one and two when it is active in the same frame.
                player.index = 3;

                if (Gamer.SignedInGamers[PlayerIndex.Three] == null)
                {
                    Guide.ShowSignIn(1, false);
                }
            }

            if (gamePadStates[4].DPad.Up == ButtonState.Pressed ||
                (gamePadStates[4].ThumbSticks.Left.Y > 0 && gamePadStates[4].ThumbSticks.Left.X == 0) ||
                gamePadStates[4].DPad.Down == ButtonState.Pressed ||
                (gamePadStates[4].ThumbSticks.Left.Y < 0 && gamePadStates[4].ThumbSticks.Left.X == 0) ||
                gamePadStates[4].Buttons.A == ButtonState.Pressed ||
                gamePadStates[4].Buttons.Start == ButtonState.Pressed)
            {
                // Pad four is checked last, so it takes priority over all the others.
                player.index = 4;

                if (Gamer.SignedInGamers[PlayerIndex.Four] == null)
                {
                    Guide.ShowSignIn(1, false);
                }
            }

            // While pausef is nonzero none of the counters advance, so animation freezes on its
            // current frame.
            if (player.pausef == 0)
            {
                frame++;
                player.animeframe++;
                player.animeframe2++;
            }
            // animeframe runs 1 to 32 per cycle: 1 to 8 gives frame 0, 9 to 16 gives 1, 17 to 24
            // gives 2, 25 to 32 gives 3, so each of the four poses shows for 8 updates.
            if (player.animeframe <= 8)
            {
                player.animef = 0;
            }
            else if (player.animeframe <= 16)
            {
                player.animef = 1;
            }
            else if (player.animeframe <= 24)
            {
                player.animef = 2;
            }
            else if (player.animeframe <= 32)
            {
                player.animef = 3;
            }
            // The reset comes after animef is set, so at 32 pose 3 still shows; the next unpaused
            // update raises the counter to 1, which starts pose 0 again.
            if (player.animeframe >= 32)
            {
                player.animeframe = 0;
            }

            // animeframe2 runs 1 to 27 per cycle: 1 to 9 gives frame 0, 10 to 18 gives 1 and 19 to
            // 27 gives 2, a three-pose loop of 9 updates each.
            if (player.animeframe2 <= 9)
            {
                player.animef2 = 0;
            }
            else if (player.animeframe2 <= 18)
            {
                player.animef2 = 1;
            }
            else if (player.animeframe2 <= 27)
            {
                player.animef2 = 2;
            }
            // As with the first counter, the reset at 27 happens after animef2 is set, so pose 2
            // keeps its full 9 updates.
            if (player.animeframe2 >= 27)
            {
                player.animeframe2 = 0;
            }

            // The XACT audio engine must be updated every frame for its sounds and cues to play
            // on.
            audioEngine.Update();

            // Runs after input and animation indices are set, so sprite logic sees this frame's
            // pad states and poses.
            UpdateSprite(gameTime);

            // The base call updates any registered game components after the game's own logic.
            base.Update(gameTime);
        }

    }
}
