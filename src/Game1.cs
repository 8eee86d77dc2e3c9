/*
 * Sets up an XNA game window and its starting state. The constructor fixes a 640x480 back buffer,
 * the content root and a gamer services component. Initialize then loads the XACT audio engine and
 * banks and takes the "stage" cue. It fills fixed-size pools of Character objects, resets the
 * shared player record and calls MapInit. StatusInit later reads player.stageenemy and the enemy
 * pool, so it depends on Initialize having allocated that pool first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace NinjaVSZombie
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private const float Rotation = 0.0f;
        private const float Scale = 1.0f;
        private const float Depth = 0.5f;
        /// <summary>
        /// At FramesPerSec = 26, a run of Frames = 13 frames lasts 13 / 26 = 0.5 seconds.
        /// </summary>
        private const int Frames = 13;
        private const int FramesPerSec = 26;


        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        KeyboardState keyboardState;
        IAsyncResult result;

        Texture2D Tex_Title;
        Texture2D Tex_Titlet;
        Texture2D Tex_chara;
        Texture2D Tex_charaR;
        Texture2D Tex_chara1R;
        Texture2D Tex_chara2;
        Texture2D Tex_chara2R;
        Texture2D Tex_chara3;
        Texture2D Tex_chara3R;
        Texture2D Tex_charap;
        Texture2D Tex_operation;
        Texture2D Tex_operatione;
        Texture2D Tex_operation2;
        Texture2D Tex_trialend;
        Texture2D Tex_trialende;
        Texture2D Tex_pause;
        Texture2D Tex_pausee;
        Texture2D Tex_language;
        Texture2D Tex_block;
        Texture2D Tex_trap;
        Texture2D Tex_object;
        Texture2D Tex_item;
        Texture2D Tex_message01;
        Texture2D Tex_message02;
        Texture2D Tex_message03;
        Texture2D Tex_message04;
        Texture2D Tex_message05;
        Texture2D Tex_message06;
        Texture2D Tex_message07;
        Texture2D Tex_message08;
        Texture2D Tex_message10;
        Texture2D Tex_message12;
        Texture2D Tex_message13;
        Texture2D Tex_message15;
        Texture2D Tex_message16;
        Texture2D Tex_message17;
        Texture2D Tex_message18;
        Texture2D Tex_message19;
        Texture2D Tex_message20;
        Texture2D Tex_message22;
        Texture2D Tex_message23;
        Texture2D Tex_message24;
        Texture2D Tex_message25;

        Texture2D Tex_messagee01;
        Texture2D Tex_messagee02;
        Texture2D Tex_messagee03;
        Texture2D Tex_messagee04;
        Texture2D Tex_messagee05;
        Texture2D Tex_messagee06;
        Texture2D Tex_messagee07;
        Texture2D Tex_messagee08;
        Texture2D Tex_messagee10;
        Texture2D Tex_messagee12;
        Texture2D Tex_messagee13;
        Texture2D Tex_messagee15;
        Texture2D Tex_messagee16;
        Texture2D Tex_messagee17;
        Texture2D Tex_messagee18;
        Texture2D Tex_messagee19;
        Texture2D Tex_messagee20;
        Texture2D Tex_messagee22;
        Texture2D Tex_messagee23;
        Texture2D Tex_messagee24;
        Texture2D Tex_messagee25;

        Texture2D Tex_story1;
        Texture2D Tex_story2;
        Texture2D Tex_story3;
        Texture2D Tex_story4;
        Texture2D Tex_story5;
        Texture2D Tex_story6;
        Texture2D Tex_story7;
        Texture2D Tex_story8;
        Texture2D Tex_story9;
        Texture2D Tex_story1e;
        Texture2D Tex_story2e;
        Texture2D Tex_story3e;
        Texture2D Tex_story4e;
        Texture2D Tex_story5e;
        Texture2D Tex_story6e;
        Texture2D Tex_story7e;
        Texture2D Tex_ending01;
        Texture2D Tex_ending02;
        Texture2D Tex_ending03;
        Texture2D Tex_ending04;
        Texture2D Tex_ending05;
        Texture2D Tex_ending06;
        Texture2D Tex_ending07;
        Texture2D Tex_ending08;
        Texture2D Tex_ending09;
        Texture2D Tex_ending10;
        Texture2D Tex_name;
        Texture2D Tex_max;
        Texture2D Tex_cast;
        Texture2D Tex_lyrics;
        Texture2D Tex_theend;
        Texture2D Tex_field0;
        Texture2D Tex_wall0;
        Texture2D Tex_wall1;
        Texture2D Tex_effect;
        Texture2D Tex_spear;
        Texture2D Tex_born;
        Texture2D Tex_fire;
        Texture2D Tex_bullet;
        Texture2D Tex_status;
        Texture2D Tex_stock;
        Texture2D Tex_hpgauge;
        Texture2D Tex_hpgauge2;
        Texture2D Tex_hp;
        Texture2D Tex_stageclear;
        Texture2D Tex_stagestart;
        Texture2D Tex_stagegameover;
        Texture2D Tex_stagecontinue;
        Texture2D Tex_stageyesno;
        Texture2D Tex_pressstart;
        Texture2D Tex_stage;
        Texture2D Tex_score;
        Texture2D Tex_exp;

        Character[] enemy;
        Character[] effect1;
        Character[] effect2;
        Character[] spear;
        Character[] sword;
        Character[] magic;
        Character[] exp;
        Character[] name;
        Character[] trap;
        Character[] block;
        Character[] obj;

        /// <summary>
        /// Holds five GamePadState slots; an index of 5 or more throws.
        /// </summary>
        GamePadState[] gamePadStates = new GamePadState[5];
        string dataStatus = "";

        /// <summary>
        /// These stay null until Initialize creates them, so no sound call can come before
        /// Initialize.
        /// </summary>
        AudioEngine audioEngine = null;
        WaveBank waveBank = null;
        SoundBank soundBank = null;
        Cue cue = null;

        /// <summary>
        /// Created at field initialization so Initialize can assign its fields without constructing
        /// it.
        /// </summary>
        Character player = new Character();
        StorageDevice storageDevice;
        GameData gameData;
        Viewport viewport;
        int frame = 0;

        /// <summary>
        /// The range spans 529 - 45 = 484 pixels across and 352 - 92 = 260 down, inside the 640x480
        /// back buffer requested in the constructor.
        /// </summary>
        int MaxX = 529;
        int MinX = 45;
        int MaxY = 352;
        int MinY = 92;

        Random rand = new Random();
        Vector2 spriteSpeed = new Vector2(50.0f, 50.0f);

        public Game1()
        {
            // XNA needs the GraphicsDeviceManager created in the constructor, before the game
            // runs, so the preferred buffer size below is applied when the device is made.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // Added to Components so that base.Initialize initializes it together with any other
            // components.
            Components.Add(new GamerServicesComponent(this));
            graphics.PreferredBackBufferWidth = 640;
            graphics.PreferredBackBufferHeight = 480;
        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Runs first because Game.Initialize initializes the components and calls LoadContent,
            // so content is loaded before the audio and pools below.
            base.Initialize();
            keyboardState = Keyboard.GetState();
            // These paths are opened relative to the working directory, not through the Content
            // manager, so the XACT project files must sit in the Content folder under those exact
            // names.
            audioEngine = new AudioEngine("Content\\Audio.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Sound Bank.xsb");

            // One engine update after the banks are loaded, before a cue is requested from the
            // sound bank.
            audioEngine.Update();

            // GetCue returns a new cue that is not yet playing, and an XACT Cue can be played only
            // once, so later playback may need a fresh cue.
            cue = soundBank.GetCue("stage");


            // Each pool has a fixed size and every slot is filled with its own Character, so
            // elements are never null. An index at or past the size, such as enemy[50], throws.
            enemy = new Character[50]; for (int i = 0; i < 50; i++) { enemy[i] = new Character(); }
            effect1 = new Character[130]; for (int i = 0; i < 130; i++) { effect1[i] = new Character(); }
            effect2 = new Character[50]; for (int i = 0; i < 50; i++) { effect2[i] = new Character(); }
            spear = new Character[30]; for (int i = 0; i < 30; i++) { spear[i] = new Character(); }
            sword = new Character[40]; for (int i = 0; i < 40; i++) { sword[i] = new Character(); }
            magic = new Character[40]; for (int i = 0; i < 40; i++) { magic[i] = new Character(); }
            exp = new Character[100]; for (int i = 0; i < 100; i++) { exp[i] = new Character(); }
            name = new Character[30]; for (int i = 0; i < 30; i++) { name[i] = new Character(); }
            trap = new Character[100]; for (int i = 0; i < 100; i++) { trap[i] = new Character(); }
            block = new Character[100]; for (int i = 0; i < 100; i++) { block[i] = new Character(); }
            obj = new Character[10]; for (int i = 0; i < 10; i++) { obj[i] = new Character(); }

            // Default values for the shared player record; stage and highstage start at 1 and
            // score and experience start at 0.
            player.nosavef = 0;
            player.highscore = 0;
            player.highstage = 1;
            player.index = 1;
            player.loadf = 0;
            player.lang = 0;
            player.guidef = 0;
            player.sef = 0;
            player.mode = 0;
            player.stage = 1;
            player.job = 1;
            player.level1 = 1;
            player.level2 = 1;
            player.score = 0;
            player.exp1 = 0;
            player.exp2 = 0;
            player.storyf = 1;
            player.cursorf = 1;
            player.pausef = 0;
            player.messagef = 0;
            player.doorf = 0;
            player.deadcount = 0;

            // Called last, once the pools and player fields exist.
            MapInit();
        }

        /// <summary>
        /// Resets only the first player.stageenemy entries of the enemy pool. A count of 0 or less
        /// does nothing, and a count above 50 throws inside the loop. Example: with stageenemy = 3
        /// and kinds 1, 3 and 5, the hp values become 50, 120 and the third keeps whatever it held
        /// before.
        /// </summary>
        public void StatusInit()
        {
            //敵の初期化
            for (int i = 0; i < player.stageenemy; i++)
            {
                // The state is set for every entry in range whatever its kind. Only kinds 1 and 2
                // (hp 50) and kind 3 (hp 120) change hp.
                enemy[i].state = 1;
                if (enemy[i].kind == 1)
                    enemy[i].hp = 50;
                else if (enemy[i].kind == 2)
                    enemy[i].hp = 50;
                else if (enemy[i].kind == 3)
                    enemy[i].hp = 120;
            }


        }
    }
}
