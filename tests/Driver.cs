using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NinjaVSZombie.Tests
{
    /// <summary>
    /// Runs the real Game1 one frame at a time, presses keys through MonoGame's own keyboard state
    /// and reads the game's private state. Each driver has its own save folder (XDG_DATA_HOME).
    /// </summary>
    sealed class Driver : IDisposable
    {
        static readonly MethodInfo SetKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);

        public readonly Game1 Game;
        public readonly string DataFolder;

        public Driver(string dataFolder = null, bool trial = true)
        {
            DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("ninja").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Guide.IsTrialMode = trial;
            Press();
            Game = new Game1();
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
        }

        public Character Player => Field<Character>("player");
        public Character[] Enemy => Field<Character[]>("enemy");
        public Character[] Block => Field<Character[]>("block");
        public Character[] Obj => Field<Character[]>("obj");
        public Character[] Trap => Field<Character[]>("trap");
        public Character[] Spear => Field<Character[]>("spear");
        public Character[] Effect2 => Field<Character[]>("effect2");
        public int Frame => Field<int>("frame");

        public T Field<T>(string name)
        {
            return (T)typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public void Press(params Keys[] keys)
        {
            SetKeys.Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>Runs n frames with these keys held, then releases them.</summary>
        public void Run(int n, params Keys[] keys)
        {
            Press(keys);
            for (int i = 0; i < n; i++) Frame1();
            Press();
        }

        /// <summary>Presses the keys for one frame, then leaves them up long enough to press again.</summary>
        public void Tap(params Keys[] keys)
        {
            Run(1, keys);
            Run(16);
        }

        /// <summary>In a stage: pauses once the stage banner has gone, then quits with Esc.</summary>
        public void Quit()
        {
            RunUntil(() => Player.alpha1 == 0, 200);
            Run(1, Keys.Enter);
            Run(1, Keys.Escape);
            RunUntil(() => Player.mode == 0, 80);
            Run(2);
        }

        /// <summary>Runs frames with these keys held until the condition holds; fails after max.</summary>
        public void RunUntil(Func<bool> done, int max, params Keys[] keys)
        {
            Press(keys);
            for (int i = 0; i < max && !done(); i++) Frame1();
            Press();
            Assert.True(done(), "the game did not get there in " + max + " frames");
        }

        bool Ready => Player.damagef == 0 && Player.attackf == 0 && Frame - Player.attackframe > 20;

        /// <summary>Lifts the crate the hero stands at (Down + attack), once he can.</summary>
        public void PickUp()
        {
            Wait(() => Player.itemf == 1 && Ready && Player.jumpf == 0, 200);
            Step(Keys.Down, Keys.X);
            Step();
        }

        /// <summary>Sets the carried crate down in front (Down + attack), once he can.</summary>
        public void SetDown()
        {
            Wait(() => Ready, 200);
            Step(Keys.Down, Keys.X);
            Wait(() => Player.itemf == 0, 100);
        }

        /// <summary>Sets the carried crate down in front from the top of a jump.</summary>
        public void SetDownHigh()
        {
            for (int i = 0; i < 4 && Player.itemf == 2; i++)
            {
                Wait(() => Ready, 200);
                Jump(n => n > 0 && Player.g < 0.2f && Player.itemf == 2 && Ready ? new[] { Keys.Down, Keys.X } : new Keys[0]);
            }
            Wait(() => Player.itemf == 0, 100);
        }

        /// <summary>
        /// Whether the sideways shuttle t stays off the columns the hero covers between x1 and x2
        /// for the next frames (it is followed ahead the way the game moves it).
        /// </summary>
        public bool Clear(Character t, float x1, float x2, int frames)
        {
            float tx = t.x;
            int state = t.state;
            for (int i = 0; i < frames; i++)
            {
                if (tx < x2 + 48 && x1 + 16 < tx + 32) return false;
                float target = state == 1 ? t.ox : t.fr;
                if (Math.Abs(target - tx) <= 2) { tx = target; state = 3 - state; }
                else tx += Math.Sign(target - tx) * 2;
            }
            return true;
        }

        /// <summary>Runs frames until the condition holds or max frames have passed.</summary>
        public void Wait(Func<bool> done, int max)
        {
            for (int i = 0; i < max && !done(); i++) Step();
        }

        /// <summary>The save file's contents, or null when there is none.</summary>
        public GameData? Saved()
        {
            string file = Path.Combine(DataFolder, "NinjavsZombieSaveData", "NinjavsZombieSaveData.xml");
            if (!File.Exists(file)) return null;
            using (var stream = File.OpenRead(file))
                return (GameData)new XmlSerializer(typeof(GameData)).Deserialize(stream);
        }

        /// <summary>From the title: waits for the fade-in and confirms, which loads the save.</summary>
        public void Load()
        {
            RunUntil(() => Player.alpha >= 255, 100);
            Run(2, Keys.Z);
            RunUntil(() => Player.loadf == 1, 10);
            Run(2);
        }

        /// <summary>From the title: confirm, load, and start the chosen stage.</summary>
        public void StartStage(int stage)
        {
            Load();
            Player.stage = stage;
            Player.storyf = 0;
            Run(2, Keys.Z);
            RunUntil(() => Player.mode == 1, 300);
            RunUntil(() => Frame > 41, 100);
        }

        /// <summary>Runs one frame with these keys held.</summary>
        public void Step(params Keys[] keys)
        {
            Press(keys);
            Frame1();
        }

        /// <summary>Draws only every 16th frame when Fast is set: long plays then take less time.</summary>
        public bool Fast;

        /// <summary>Called with a label after each step of a stage's play, when set.</summary>
        public Action<string> Trace = t => { };

        public Action EachFrame;

        void Frame1()
        {
            if (Fast && Frame % 16 != 0) Game.SuppressDraw();
            Game.RunOneFrame();
            if (EachFrame != null) EachFrame();
        }

        /// <summary>Runs toward x until the hero stands within 1.5 px of it (or is stopped).</summary>
        public void WalkTo(float x, int max = 400)
        {
            for (int i = 0; i < max && Math.Abs(Player.x - x) > 1.5f; i++) Step(Player.x < x ? Keys.Right : Keys.Left);
            Step();
        }

        /// <summary>Jumps, holding the given keys until the hero lands again.</summary>
        public void Jump(params Keys[] keys)
        {
            Jump(200, keys);
        }

        /// <summary>Jumps, holding the given keys for the first frames only, until the hero lands.</summary>
        public void Jump(int hold, params Keys[] keys)
        {
            Jump(0, hold, keys);
        }

        /// <summary>Jumps, holding the given keys from frame `from` to frame `to` of the jump.</summary>
        public void Jump(int from, int to, params Keys[] keys)
        {
            Jump(i => i >= from && i < to ? keys : new Keys[0]);
        }

        /// <summary>Jumps, holding on each frame of the jump the keys given for it, until landing.</summary>
        public void Jump(Func<int, Keys[]> keys)
        {
            var first = new List<Keys>(keys(0)) { Keys.Z };
            Step(first.ToArray());
            for (int i = 1; i < 300 && Player.jumpf == 1 && Player.state == 1; i++) Step(keys(i));
            Step();
        }

        /// <summary>A slash: attack pressed for one frame, then held off until the pose ends.</summary>
        public void Slash()
        {
            Step(Keys.X);
            for (int i = 0; i < 60 && Player.attackf != 0; i++) Step();
            Run(6);
        }

        /// <summary>A charged attack: attack held until charged, then released with these keys.</summary>
        public void Throw(params Keys[] keys)
        {
            for (int i = 0; i < 60 && Player.attackf != 2; i++) Step(Keys.X);
            Step(keys);
            for (int i = 0; i < 60 && Player.attackf != 0; i++) Step();
            Run(4);
        }

        /// <summary>
        /// Fights until no zombie is left standing: slashes the nearest one on its level when it
        /// is close, throws a spear at it when it is far, throws one up at one right above, and
        /// follows one below down; it never steps onto spikes, and slashes what stops it.
        /// </summary>
        public void Fight(int max = 6000, Func<bool> done = null, bool spears = true)
        {
            float lastX = -1;
            for (int n = 0; n < max && Player.stageenemyd > 0 && Player.state == 1 && Player.clearf == 0 && (done == null || !done()); n++)
            {
                Character target = null;
                for (int i = 0; i < Player.stageenemy; i++)
                {
                    var e = Enemy[i];
                    if (e.state == 1 && (target == null || Math.Abs(e.x - Player.x) + 2 * Math.Abs(e.y - Player.y) < Math.Abs(target.x - Player.x) + 2 * Math.Abs(target.y - Player.y))) target = e;
                }
                if (target == null) { Step(); continue; }
                float dx = target.x - Player.x, dy = target.y - Player.y;
                bool ready = Player.attackf == 0 && Frame - Player.attackframe > 20 && Player.damagef == 0 && Player.jumpf == 0;
                Keys toward = dx > 0 ? Keys.Right : Keys.Left;
                bool facing = (Player.dir == 1) == (dx > 0);
                if (Math.Abs(Player.x - lastX) < 0.1f && ready && n % 2 == 0) Step(Keys.X);
                else if (Math.Abs(dy) <= 40 && Math.Abs(dx) < 56 && Math.Abs(dx) > 4) Step(ready && facing ? Keys.X : toward);
                else if (Math.Abs(dy) <= 40 && Math.Abs(dx) <= 4) Step(dx > 0 ? Keys.Left : Keys.Right);
                else if (Math.Abs(dy) <= 40 && ready && facing && spears) Throw();
                else if (dy < 0 && Math.Abs(dx) < 12 && ready && spears) Throw(Keys.Up);
                else if (dy > 0 && Player.floorf == 1 && Math.Abs(dx) < 40) Step(Keys.Down, Keys.Z);
                else if (Math.Abs(dx) >= 12 && Safe(dx > 0 ? 3 : -3)) Step(toward);
                else if (!facing) Step(toward);
                else Step();
                lastX = Player.x;
            }
            Step();
        }

        /// <summary>Whether moving the hero by dx keeps him off spikes he is not on already.</summary>
        public bool Safe(float dx)
        {
            foreach (var t in Trap)
            {
                if (t.state != 0 && t.kind == 1 && OnSpike(t, Player.x + dx) && !OnSpike(t, Player.x)) return false;
            }
            return true;
        }

        bool OnSpike(Character t, float x)
        {
            return x + 16 < t.x + 32 && t.x < x + 48 && Player.y + 8 < t.y + 32 && t.y < Player.y + 64;
        }

        public void Dispose()
        {
            Press();
            Game.Dispose();
            Guide.IsTrialMode = true;
            // MonoGame closes OpenAL with the game but leaves its sound system marked as started;
            // marking it not started lets the next game in this process open OpenAL again.
            var state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
        }
    }
}
