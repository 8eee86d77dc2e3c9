/*
 * Turns keyboard and gamepad input into changes of shared game state on each call, as a state
 * machine keyed by player.mode: 0 the menu with stage, language and exit rows, 1 stage play, 2 a
 * confirm screen between stages, 3 a timed closing sequence. In most modes startf or clearf
 * chooses between taking input and fading out, with alpha stepped by 5 within 0..255, and a
 * finished fade-out switches mode. Waits compare the shared frame counter with stamps such as
 * keyframe, attackframe and clearframe. Leaving play or the closing sequence copies best values
 * into gameData and requests a save through dataStatus.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace NinjaVSZombie
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Pad input is read from gamePadStates[player.index], which this method does not fill,
        /// while the keyboard is sampled here. Resetting frame to 0, as done here on several mode
        /// changes, restarts every wait that is measured against it, such as the 40-call input
        /// delay at the start of play.
        /// </summary>
        private void UpdateInput()
        {
            // One snapshot per call, so every branch below sees the same keys.
            KeyboardState key = Keyboard.GetState();
            // A full fade takes 51 calls, since alpha moves by 5 per call between 0 and 255.
            switch (player.mode)
            {
                // Mode 0, the menu: cursorf selects row 1 (stage), 2 (language) or 3 (exit).
                // startf 0 fades in and reads input; startf 1 fades out and then acts on the row.
                case 0:
                    switch (player.startf)
                    {
                        case 0:
                            if (player.alpha >= 255) player.alpha = 255;
                            else player.alpha += 5;
                            // dashkey is cleared only when Z, A and Start are all up; it turns a
                            // held press into one event, and the start branch below requires it to
                            // be 0.
                            if ((!key.IsKeyDown(Keys.Z) && gamePadStates[player.index].Buttons.A != ButtonState.Pressed) && (gamePadStates[player.index].Buttons.Start != ButtonState.Pressed)) player.dashkey = 0;
                            // A confirm is Z, A or Start, and it counts only once the fade-in has
                            // reached 255, so a press during the fade does nothing.
                            if ((key.IsKeyDown(Keys.Z) && player.alpha >= 255) || (gamePadStates[player.index].Buttons.A == ButtonState.Pressed && player.alpha >= 255) || (gamePadStates[player.index].Buttons.Start == ButtonState.Pressed && player.alpha >= 255))
                            {
                                // Looks up the profile signed in on the pad slot matching
                                // player.index; an empty slot gives null, and an index outside 1
                                // to 4 leaves _gamer null.
                                SignedInGamer _gamer = null;
                                if (player.index == 1) _gamer = Gamer.SignedInGamers[PlayerIndex.One];
                                else if (player.index == 2) _gamer = Gamer.SignedInGamers[PlayerIndex.Two];
                                else if (player.index == 3) _gamer = Gamer.SignedInGamers[PlayerIndex.Three];
                                else if (player.index == 4) _gamer = Gamer.SignedInGamers[PlayerIndex.Four];

                                // While nothing is loaded (loadf 0), a confirm opens the load: a
                                // pad confirm needs a signed-in profile, while keyboard Z is
                                // accepted without one. Any other confirm falls to the menu rows
                                // below.
                                if ((player.loadf == 0 && _gamer != null) || (player.loadf == 0 && key.IsKeyDown(Keys.Z)))
                                {
                                    soundBank.GetCue("pause").Play();
                                    // The selector is opened only while the guide is not on screen
                                    // and no load is already pending, so a button held over
                                    // several calls starts one request; result keeps its async
                                    // handle.
                                    if (!Guide.IsVisible && dataStatus != "load")
                                    {

                                        dataStatus = "load";
                                        if (player.index == 1) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);
                                        else if (player.index == 2) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Two, null, null);
                                        else if (player.index == 3) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Three, null, null);
                                        else if (player.index == 4) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Four, null, null);
                                    }


                                    // Marks the press as used, so the same held button cannot also
                                    // start a stage once loading is done; it is cleared only when
                                    // every confirm button is up.
                                    player.dashkey = 1;

                                }
                                else
                                {
                                    // Row 1 starts only after loading and on a fresh press. startf
                                    // 1 begins the fade-out, and storyf decides whether play or
                                    // the opening story comes first.
                                    if (player.cursorf == 1 && player.loadf == 1 && player.dashkey == 0)
                                    {
                                        player.startf = 1;
                                        // MapInit runs here, at the start of the fade-out, not
                                        // when the mode changes.
                                        MapInit();

                                        soundBank.GetCue("start").Play();

                                        if (player.storyf == 0)
                                        {
                                            // The cue is replaced only if it is no longer in the
                                            // prepared state; a cue that was prepared but never
                                            // played is reused as it is. Stage 25 gets "boss",
                                            // every other stage gets "stage".
                                            cue.Stop(AudioStopOptions.AsAuthored);

                                            if (player.stage == 25)
                                            {
                                                if (!cue.IsPrepared) cue = soundBank.GetCue("boss");
                                            }
                                            else
                                            {
                                                if (!cue.IsPrepared) cue = soundBank.GetCue("stage");
                                            }
                                            cue.Play();
                                        }
                                        else if (player.storyf == 1)
                                        {
                                            cue.Stop(AudioStopOptions.AsAuthored);
                                            // storyf 1, which Left sets on reaching stage 1, plays
                                            // "opening" instead and leads to mode 2 after the
                                            // fade-out.
                                            if (!cue.IsPrepared) cue = soundBank.GetCue("opening");
                                            cue.Play();
                                        }


                                    }
                                    else if (player.cursorf == 3)
                                    {
                                        // Row 3 only plays "end" and begins the fade-out; the exit
                                        // itself happens when alpha reaches 0.
                                        player.startf = 1;
                                        soundBank.GetCue("end").Play();

                                    }
                                }
                            }
                            // Stage choice on row 1 repeats at most once every 8 calls while a
                            // direction is held, with keyframe as the stamp of the last move;
                            // holding Right for 40 calls moves at most 5 stages.
                            if ((frame - player.keyframe) >= 8 && player.cursorf == 1 && player.loadf == 1)
                            {
                                // Right is the Right key, D-pad right or any positive left-stick
                                // X.
                                if ((key.IsKeyDown(Keys.Right) || gamePadStates[player.index].DPad.Right == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X > 0))
                                {
                                    // Right works only below highstage, so the choice never passes
                                    // the best stage reached. Example: with highstage 4 and stage
                                    // 4 nothing happens, and keyframe is not updated.
                                    if (player.stage < player.highstage)
                                    {
                                        player.stage++;
                                        // The cursor sound plays only when the new stage will
                                        // survive the clamps below. Example: in trial mode with
                                        // stage 6 and highstage 9, Right gives 7, stays silent and
                                        // is clamped back to 6.
                                        if (player.stage <= 25)
                                        {
                                            if (Guide.IsTrialMode)
                                            {
                                                if (player.stage <= 6) soundBank.GetCue("cursor").Play();
                                            }
                                            else
                                            {
                                                soundBank.GetCue("cursor").Play();
                                            }
                                        }
                                        player.keyframe = frame;
                                        // Any Right move clears storyf, so a stage above 1 chosen
                                        // this way starts play directly.
                                        player.storyf = 0;
                                        if (player.stage >= 25) player.stage = 25;
                                        if (Guide.IsTrialMode)
                                        {
                                            if (player.stage >= 6) player.stage = 6;
                                        }
                                    }
                                }
                                else if ((key.IsKeyDown(Keys.Left) || gamePadStates[player.index].DPad.Left == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X < 0))
                                {
                                    // Left is not limited before the decrement: stage 1 becomes 0,
                                    // plays no sound and is clamped back to 1. Reaching 1 by Left
                                    // sets storyf 1, so that choice starts with the opening story.
                                    player.stage--;
                                    if (player.stage >= 1) soundBank.GetCue("cursor").Play();
                                    player.keyframe = frame;
                                    if (player.stage <= 1)
                                    {
                                        player.stage = 1;
                                        player.storyf = 1;
                                    }
                                }
                            }
                            // Row 2 switches lang between 0 and 1 with the same 8-call repeat;
                            // pressing toward the value already set does nothing and leaves
                            // keyframe unchanged.
                            if ((frame - player.keyframe) >= 8 && player.cursorf == 2 && player.loadf == 1)
                            {
                                if ((key.IsKeyDown(Keys.Right) || gamePadStates[player.index].DPad.Right == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X > 0))
                                {
                                    if (player.lang == 0)
                                    {
                                        player.lang = 1;
                                        soundBank.GetCue("cursor").Play();
                                        player.keyframe = frame;
                                    }
                                }
                                else if ((key.IsKeyDown(Keys.Left) || gamePadStates[player.index].DPad.Left == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X < 0))
                                {
                                    if (player.lang == 1)
                                    {
                                        player.lang = 0;
                                        soundBank.GetCue("cursor").Play();
                                        player.keyframe = frame;
                                    }
                                }
                            }
                            // Rows move only after loading, at most once every 15 calls. Stick
                            // input counts only when X is exactly 0, so a diagonal stick changes
                            // the stage or language but not the row.
                            if (player.loadf == 1)
                            {
                                if ((frame - player.keyframe) >= 15)
                                {
                                    if (key.IsKeyDown(Keys.Up) || gamePadStates[player.index].DPad.Up == ButtonState.Pressed || (gamePadStates[player.index].ThumbSticks.Left.Y > 0 && gamePadStates[player.index].ThumbSticks.Left.X == 0))
                                    {
                                        // cursorf stays within 1..3: Up acts only from 2 or 3, and
                                        // Down only from 1 or 2.
                                        if (player.cursorf == 2 || player.cursorf == 3)
                                        {
                                            player.cursorf--;
                                            player.keyframe = frame;
                                            soundBank.GetCue("cursor").Play();
                                        }
                                    }
                                    else if (key.IsKeyDown(Keys.Down) || gamePadStates[player.index].DPad.Down == ButtonState.Pressed || (gamePadStates[player.index].ThumbSticks.Left.Y < 0 && gamePadStates[player.index].ThumbSticks.Left.X == 0))
                                    {
                                        if (player.cursorf == 1 || player.cursorf == 2)
                                        {
                                            player.cursorf++;
                                            player.keyframe = frame;
                                            soundBank.GetCue("cursor").Play();
                                        }
                                    }
                                }
                            }
                            break;
                        // Fade-out after a confirm; no input is read, and the row takes effect
                        // once alpha reaches 0.
                        case 1:
                            if (player.alpha <= 0)
                            {
                                player.alpha = 0;
                                player.startf = 0;
                                // Row 1 enters mode 2 when storyf is 1 and mode 1 otherwise.
                                if (player.cursorf == 1)
                                {
                                    if (player.storyf == 1) player.mode = 2;
                                    else player.mode = 1;
                                    frame = 0;
                                }
                                else if (player.cursorf == 3)
                                {
                                    // Row 3 ends the game through Game.Exit.
                                    this.Exit();
                                }
                            }
                            else player.alpha -= 5;
                            break;
                    }
                    break;
                // Mode 2: a screen that fades in, waits for Z or A, then fades out, with storyf
                // choosing what follows. No dashkey check is made here, so Z or A down at the
                // moment alpha reaches 255 counts as a confirm.
                case 2:
                    switch (player.startf)
                    {
                        case 0:

                            if (player.alpha >= 255) player.alpha = 255;
                            else player.alpha += 5;
                            if ((key.IsKeyDown(Keys.Z) && player.alpha >= 255) || (gamePadStates[player.index].Buttons.A == ButtonState.Pressed && player.alpha >= 255))
                            {
                                player.startf = 1;

                                // storyf 2, set when the last stage is cleared, starts "ending";
                                // storyf 1 keeps the current music; storyf 11, the trial limit,
                                // stops it; any other value, 10 included, runs MapInit and starts
                                // stage or boss music for the play that follows.
                                if (player.storyf == 2)
                                {
                                    cue.Stop(AudioStopOptions.AsAuthored);
                                    if (!cue.IsPrepared) cue = soundBank.GetCue("ending");
                                    cue.Play();
                                }
                                else if (player.storyf == 1)
                                {

                                }
                                else if (player.storyf == 11)
                                {
                                    cue.Stop(AudioStopOptions.AsAuthored);
                                }
                                else
                                {
                                    MapInit();
                                    cue.Stop(AudioStopOptions.AsAuthored);
                                    if (player.stage == 25)
                                    {
                                        if (!cue.IsPrepared) cue = soundBank.GetCue("boss");
                                    }
                                    else
                                    {
                                        if (!cue.IsPrepared) cue = soundBank.GetCue("stage");
                                    }
                                    cue.Play();
                                }
                            }
                            break;
                        case 1:
                            // When the fade-out ends, frame restarts at 0 and storyf decides the
                            // next mode.
                            if (player.alpha <= 0)
                            {
                                player.alpha = 0;
                                player.startf = 0;
                                frame = 0;
                                // storyf 2 and 8 both lead to the mode 3 sequence, with the player
                                // placed at x -100. storyf 8 also starts "ending" here, because it
                                // arrives from play with startf already 1 and so skips the confirm
                                // branch above; it also sets ox and oy.
                                if (player.storyf == 2)
                                {
                                    player.x = -100;
                                    player.y = 280;
                                    player.mode = 3;

                                }
                                else if (player.storyf == 8)
                                {
                                    cue.Stop(AudioStopOptions.AsAuthored);
                                    if (!cue.IsPrepared) cue = soundBank.GetCue("ending");
                                    cue.Play();
                                    player.x = -100;
                                    player.y = 170;
                                    player.ox = -250;
                                    player.oy = 230;
                                    player.mode = 3;
                                }
                                else if (player.storyf == 1)
                                {
                                    // The mode stays 2, so the screen fades in again. The next
                                    // confirm takes the last case above (map and music), and its
                                    // fade-out ends in the final branch here, which enters play.
                                    player.storyf = 10;
                                }
                                else if (player.storyf == 11)
                                {
                                    // storyf 11 ends the trial: highstage is raised to stage if it
                                    // is lower, the best values go into gameData, and a save is
                                    // requested before returning to the menu.
                                    if (player.highstage <= player.stage) player.highstage = player.stage;
                                    gameData.scoremax = player.highscore;
                                    gameData.stagemax = player.highstage;
                                    gameData.level1max = player.level1;
                                    gameData.level2max = player.level2;
                                    gameData.exp1max = player.exp1;
                                    gameData.exp2max = player.exp2;
                                    gameData.langmax = player.lang;

                                    player.score = 0;


                                    // A save is requested only while the guide is hidden and no
                                    // save is pending. If a storage device is already held, only
                                    // dataStatus changes; otherwise the selector is opened and its
                                    // handle is kept in result.
                                    if (!Guide.IsVisible && dataStatus != "save")
                                    {

                                        dataStatus = "save";
                                        if (storageDevice == null)
                                        {
                                            if (player.index == 1) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);
                                            else if (player.index == 2) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Two, null, null);
                                            else if (player.index == 3) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Three, null, null);
                                            else if (player.index == 4) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Four, null, null);

                                        }
                                    }
                                    // Returns to the menu with storyf cleared; alpha is already 0,
                                    // so the menu fades in from black.
                                    player.storyf = 0;
                                    player.mode = 0;
                                    player.score = 0;
                                }
                                else
                                {

                                    // Every other storyf, 10 among them, clears storyf and enters
                                    // play.
                                    player.storyf = 0;
                                    player.mode = 1;

                                }
                            }
                            else player.alpha -= 5;
                            break;
                    }
                    break;
                // Mode 3: a timed sequence driven by frame. The player's x advances 7 per call
                // with a single jump, while several overlay alphas fade in and out over fixed
                // frame windows.
                case 3:
                    switch (player.startf)
                    {
                        case 0:

                            // Walking stops at x 700. From x -100, x first passes 400 on the 72nd
                            // call (-100 + 72 × 7 = 404), which starts a jump with g 10, lowered
                            // by 0.3 per call; y falls while g is positive and rises again after
                            // about 34 calls.
                            if (player.x < 700)
                            {
                                player.x += 7;
                                if (player.x > 400 && player.jumpf == 0)
                                {
                                    player.jumpf = 1;
                                    player.g = 10;
                                }
                                if (player.jumpf == 1)
                                {
                                    player.g -= 0.3f;
                                    player.y -= player.g;
                                }
                            }
                            else
                            {
                                // At x 700 g and jumpf are cleared and y stays where the arc left
                                // it. From y 280 the 44 jump calls lower y by about 143, to
                                // roughly 137.
                                player.g = 0;
                                player.jumpf = 0;
                            }


                            // Two independent chains of windows: alpha1 to alpha4 run one after
                            // another across frames 151 to 3659, and alpha5 to alpha10 across 151
                            // to 2759. Each rises by 5 inside its window and falls by 5 outside
                            // it, so neighbours cross-fade for about 51 calls at each boundary.
                            if (frame > 150 && frame < 970)
                            {
                                if (player.alpha1 >= 255) player.alpha1 = 255;
                                else player.alpha1 += 5;
                            }
                            else
                            {
                                if (player.alpha1 <= 0) player.alpha1 = 0;
                                else player.alpha1 -= 5;
                            }
                            if (frame > 970 && frame < 1850)
                            {
                                if (player.alpha2 >= 255) player.alpha2 = 255;
                                else player.alpha2 += 5;
                            }
                            else
                            {
                                if (player.alpha2 <= 0) player.alpha2 = 0;
                                else player.alpha2 -= 5;
                            }
                            if (frame > 1850 && frame < 2700)
                            {
                                if (player.alpha3 >= 255) player.alpha3 = 255;
                                else player.alpha3 += 5;
                            }
                            else
                            {
                                if (player.alpha3 <= 0) player.alpha3 = 0;
                                else player.alpha3 -= 5;
                            }
                            if (frame > 2700 && frame < 3660)
                            {
                                if (player.alpha4 >= 255) player.alpha4 = 255;
                                else player.alpha4 += 5;
                            }
                            else
                            {
                                if (player.alpha4 <= 0) player.alpha4 = 0;
                                else player.alpha4 -= 5;
                            }




                            if (frame > 150 && frame < 600)
                            {
                                if (player.alpha5 >= 255) player.alpha5 = 255;
                                else player.alpha5 += 5;
                            }
                            else
                            {
                                if (player.alpha5 <= 0) player.alpha5 = 0;
                                else player.alpha5 -= 5;
                            }
                            if (frame > 600 && frame < 1000)
                            {
                                if (player.alpha6 >= 255) player.alpha6 = 255;
                                else player.alpha6 += 5;
                            }
                            else
                            {
                                if (player.alpha6 <= 0) player.alpha6 = 0;
                                else player.alpha6 -= 5;
                            }
                            if (frame > 1000 && frame < 1450)
                            {
                                if (player.alpha7 >= 255) player.alpha7 = 255;
                                else player.alpha7 += 5;
                            }
                            else
                            {
                                if (player.alpha7 <= 0) player.alpha7 = 0;
                                else player.alpha7 -= 5;
                            }
                            if (frame > 1450 && frame < 1900)
                            {
                                if (player.alpha8 >= 255) player.alpha8 = 255;
                                else player.alpha8 += 5;
                            }
                            else
                            {
                                if (player.alpha8 <= 0) player.alpha8 = 0;
                                else player.alpha8 -= 5;
                            }
                            if (frame > 1900 && frame < 2300)
                            {
                                if (player.alpha9 >= 255) player.alpha9 = 255;
                                else player.alpha9 += 5;
                            }
                            else
                            {
                                if (player.alpha9 <= 0) player.alpha9 = 0;
                                else player.alpha9 -= 5;
                            }
                            if (frame > 2300 && frame < 2760)
                            {
                                if (player.alpha10 >= 255) player.alpha10 = 255;
                                else player.alpha10 += 5;
                            }
                            else
                            {
                                if (player.alpha10 <= 0) player.alpha10 = 0;
                                else player.alpha10 -= 5;
                            }

                            // alpha14 rises after frame 2820 and, with no else branch, is lowered
                            // only during the fade-out below.
                            if (frame > 2820)
                            {
                                if (player.alpha14 >= 255) player.alpha14 = 255;
                                else player.alpha14 += 5;
                            }

                            if (player.alpha >= 255) player.alpha = 255;
                            else player.alpha += 5;

                            // Once alpha is full the sequence can be skipped at any time: Z or A
                            // starts the fade-out and stops the music.
                            if ((key.IsKeyDown(Keys.Z) && player.alpha >= 255) || (gamePadStates[player.index].Buttons.A == ButtonState.Pressed && player.alpha >= 255))
                            {
                                player.startf = 1;
                                cue.Stop(AudioStopOptions.AsAuthored);
                            }
                            break;
                        case 1:
                            // When the fade-out ends, the record is saved as at the trial end and
                            // everything returns to the menu.
                            if (player.alpha <= 0)
                            {
                                // highstage only grows: it takes stage when stage is at least as
                                // high.
                                if (player.highstage <= player.stage) player.highstage = player.stage;
                                gameData.scoremax = player.highscore;
                                gameData.stagemax = player.highstage;
                                gameData.level1max = player.level1;
                                gameData.level2max = player.level2;
                                gameData.exp1max = player.exp1;
                                gameData.exp2max = player.exp2;
                                gameData.langmax = player.lang;
                                player.score = 0;

                                if (!Guide.IsVisible && dataStatus != "save")
                                {

                                    dataStatus = "save";
                                    if (storageDevice == null)
                                    {
                                        if (player.index == 1) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);
                                        else if (player.index == 2) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Two, null, null);
                                        else if (player.index == 3) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Three, null, null);
                                        else if (player.index == 4) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Four, null, null);

                                    }
                                }

                                // startf, storyf, frame and score are reset, so the menu starts in
                                // its fade-in state with no story pending.
                                player.alpha = 0;
                                player.startf = 0;
                                player.storyf = 0;
                                frame = 0;
                                player.score = 0;
                                player.mode = 0;
                            }
                            else
                            {
                                player.alpha -= 5;
                                // alpha14 fades out alongside alpha; the other alphas keep
                                // whatever values the timeline left.
                                if (player.alpha14 <= 0) player.alpha14 = 0;
                                else player.alpha14 -= 5;
                            }
                            break;
                    }
                    break;
                // Mode 1, stage play. The first switch on clearf handles the opening overlay (0)
                // and stage clear (1), the second handles the continue prompt (2) and quitting
                // from pause (3), and the block after them reads the play controls.
                case 1:

                    switch (player.clearf)
                    {
                        case 0:
                            if (player.alpha >= 255) player.alpha = 255;
                            else player.alpha += 5;


                            // alpha1 rises while frame is under 100 and then falls; pausing is
                            // refused until it is back to 0.
                            if (frame < 100)
                            {
                                if (player.alpha1 >= 255) player.alpha1 = 255;
                                else player.alpha1 += 5;
                            }
                            else
                            {
                                if (player.alpha1 <= 0) player.alpha1 = 0;
                                else player.alpha1 -= 5;
                            }
                            break;
                        case 1:
                            // After a clear, alpha2 rises for the first 200 calls after
                            // clearframe. After that alpha and alpha2 fall together, and the next
                            // stage is chosen on the call alpha2 reaches 0, about 51 calls later
                            // if it had reached 255.
                            if ((frame - player.clearframe) > 200)
                            {
                                if (player.alpha <= 0) player.alpha = 0;
                                else player.alpha -= 5;

                                if (player.alpha2 <= 0)
                                {
                                    player.alpha2 = 0;
                                    // Stage 26 follows the last stage, 25: reaching it exactly
                                    // goes to the final stage with the storyf 2 ending. Going
                                    // past it goes to the storyf 8 ending.
                                    player.stage++;
                                    if (player.stage == 26)
                                    {
                                        player.stage = 25;
                                        player.storyf = 2;
                                    }
                                    else if (player.stage >= 26)
                                    {
                                        player.stage = 25;
                                        player.storyf = 8;
                                        player.startf = 1;
                                    }
                                    // In trial mode any stage past 6 is capped at 6 and marked
                                    // storyf 11, replacing the storyf just set; mode 2 then ends
                                    // the trial and saves.
                                    if (Guide.IsTrialMode)
                                    {
                                        if (player.stage > 6)
                                        {
                                            player.stage = 6;
                                            player.storyf = 11;
                                        }
                                    }

                                    // MapInit runs on every path, including those that leave for
                                    // mode 2. With storyf 0 play continues in mode 1: clearing
                                    // stage 7 gives stage 8 with "stage" music, and clearing stage
                                    // 24 gives 25 with "boss" music.
                                    MapInit();
                                    if (player.storyf == 0)
                                    {
                                        cue.Stop(AudioStopOptions.AsAuthored);

                                        if (player.stage == 25)
                                        {
                                            if (!cue.IsPrepared) cue = soundBank.GetCue("boss");
                                        }
                                        else
                                        {
                                            if (!cue.IsPrepared) cue = soundBank.GetCue("stage");
                                        }
                                        cue.Play();
                                    }
                                    else if (player.storyf == 2)
                                    {
                                        cue.Stop(AudioStopOptions.AsAuthored);
                                        if (!cue.IsPrepared) cue = soundBank.GetCue("opening");
                                        cue.Play();
                                        player.mode = 2;
                                    }
                                    else if (player.storyf == 11)
                                    {
                                        cue.Stop(AudioStopOptions.AsAuthored);
                                        if (!cue.IsPrepared) cue = soundBank.GetCue("opening");
                                        cue.Play();
                                        player.mode = 2;
                                    }
                                    else
                                    {
                                        cue.Stop(AudioStopOptions.AsAuthored);
                                        if (!cue.IsPrepared) cue = soundBank.GetCue("story");
                                        cue.Play();
                                        player.mode = 2;
                                    }
                                }
                                else player.alpha2 -= 5;
                            }
                            else
                            {
                                if (player.alpha2 >= 255) player.alpha2 = 255;
                                else player.alpha2 += 5;
                            }
                            break;
                    }
                    // Handles clearf 2 and 3 in a separate switch after cases 0 and 1; the two
                    // switches cover different values.
                    switch (player.clearf)
                    {
                        case 2:

                            // The prompt fades out only when a choice has been made (continuef 2
                            // or 3) and more than 150 calls have passed since clearframe. Example:
                            // choosing after 60 calls keeps the prompt up until the 151st.
                            if (((frame - player.clearframe) > 150 && player.continuef == 2) || ((frame - player.clearframe) > 150 && player.continuef == 3))
                            {
                                if (player.alpha <= 0) player.alpha = 0;
                                else player.alpha -= 5;

                                if (player.alpha3 <= 0)
                                {
                                    player.alpha3 = 0;
                                    // continuef 3 stops the music, saves the record and returns to
                                    // the menu; continuef 2 clears the score and restarts the
                                    // current stage with MapInit and its music.
                                    if (player.continuef == 3)
                                    {
                                        cue.Stop(AudioStopOptions.AsAuthored);
                                        player.startf = 0;
                                        player.mode = 0;

                                        if (player.highstage <= player.stage) player.highstage = player.stage;
                                        gameData.scoremax = player.highscore;
                                        gameData.stagemax = player.highstage;
                                        gameData.level1max = player.level1;
                                        gameData.level2max = player.level2;
                                        gameData.exp1max = player.exp1;
                                        gameData.exp2max = player.exp2;
                                        gameData.langmax = player.lang;
                                        player.score = 0;
                                        if (!Guide.IsVisible && dataStatus != "save")
                                        {
                                            dataStatus = "save";
                                            if (storageDevice == null)
                                            {
                                                if (player.index == 1) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);
                                                else if (player.index == 2) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Two, null, null);
                                                else if (player.index == 3) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Three, null, null);
                                                else if (player.index == 4) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Four, null, null);

                                            }
                                        }
                                    }
                                    else
                                    {
                                        player.score = 0;
                                        cue.Stop(AudioStopOptions.AsAuthored);
                                        MapInit();
                                        if (player.stage == 25)
                                        {
                                            if (!cue.IsPrepared) cue = soundBank.GetCue("boss");
                                        }
                                        else
                                        {
                                            if (!cue.IsPrepared) cue = soundBank.GetCue("stage");
                                        }
                                        cue.Play();
                                    }
                                }
                                else player.alpha3 -= 5;
                            }
                            else
                            {
                                if (player.alpha3 >= 255) player.alpha3 = 255;
                                else player.alpha3 += 5;

                                // Left and Right switch between 0 (restart) and 1 (end) only once
                                // alpha3 is full, with no repeat delay; after 2 or 3 is chosen no
                                // further moves are read.
                                if (player.continuef == 0 && player.alpha3 >= 255)
                                {
                                    if ((key.IsKeyDown(Keys.Right) || gamePadStates[player.index].DPad.Right == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X > 0))
                                    {
                                        player.continuef = 1;
                                        soundBank.GetCue("cursor").Play();
                                    }
                                }
                                else if (player.continuef == 1 && player.alpha3 >= 255)
                                {
                                    if ((key.IsKeyDown(Keys.Left) || gamePadStates[player.index].DPad.Left == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X < 0))
                                    {
                                        player.continuef = 0;
                                        soundBank.GetCue("cursor").Play();
                                    }
                                }
                                // A choice counts only if Z and A were both up since the last one,
                                // through dashkey.
                                if (!(key.IsKeyDown(Keys.Z)) && gamePadStates[player.index].Buttons.A != ButtonState.Pressed)
                                {
                                    player.dashkey = 0;
                                }
                                if ((key.IsKeyDown(Keys.Z)) || gamePadStates[player.index].Buttons.A == ButtonState.Pressed)
                                {
                                    // Choosing 0 gives 2 with the "pause" sound; choosing 1 gives
                                    // 3 with "end". Both stop the music at once.
                                    if (player.dashkey == 0 && player.alpha3 >= 255)
                                    {
                                        player.dashkey = 1;
                                        if (player.continuef == 0)
                                        {
                                            player.continuef = 2;
                                            cue.Stop(AudioStopOptions.AsAuthored);
                                            soundBank.GetCue("pause").Play();
                                        }
                                        else if (player.continuef == 1)
                                        {
                                            player.continuef = 3;
                                            cue.Stop(AudioStopOptions.AsAuthored);
                                            soundBank.GetCue("end").Play();
                                        }
                                    }
                                }
                            }
                            break;
                        case 3:
                            // clearf 3, set by quitting from pause, fades alpha out, then clears
                            // the pause, saves the record and returns to the menu in its fade-in
                            // state.
                            if (player.alpha <= 0) player.alpha = 0;
                            else player.alpha -= 5;

                            if (player.alpha <= 0)
                            {
                                player.startf = 0;
                                player.mode = 0;
                                player.pausef = 0;

                                if (player.highstage <= player.stage) player.highstage = player.stage;
                                gameData.scoremax = player.highscore;
                                gameData.stagemax = player.highstage;
                                gameData.level1max = player.level1;
                                gameData.level2max = player.level2;
                                gameData.exp1max = player.exp1;
                                gameData.exp2max = player.exp2;
                                gameData.langmax = player.lang;
                                player.score = 0;
                                if (!Guide.IsVisible && dataStatus != "save")
                                {
                                    dataStatus = "save";
                                    if (storageDevice == null)
                                    {
                                        if (player.index == 1) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);
                                        else if (player.index == 2) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Two, null, null);
                                        else if (player.index == 3) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Three, null, null);
                                        else if (player.index == 4) result = Guide.BeginShowStorageDeviceSelector(PlayerIndex.Four, null, null);
                                    }
                                }
                            }
                            break;
                    }
                    // Play controls are ignored while frame is 40 or less. Otherwise they run on
                    // every call in mode 1 whatever clearf is, and each action checks pausef,
                    // state or clearf itself.
                    if (frame > 40)
                    {
                        if (!(key.IsKeyDown(Keys.Z)) && gamePadStates[player.index].Buttons.A != ButtonState.Pressed)
                        {
                            player.dashkey = 0;
                        }
                        // Releasing X, pad X or the right shoulder clears changekey, and if a
                        // charge is ready (attackf 2) fires the charged attack on release.
                        if (!(key.IsKeyDown(Keys.X)) && gamePadStates[player.index].Buttons.X != ButtonState.Pressed && gamePadStates[player.index].Buttons.RightShoulder != ButtonState.Pressed)
                        {
                            player.changekey = 0;

                            if (player.attackf == 2)
                            {
                                // The charged attack depends on the direction held at release: Up
                                // together with the facing direction (dir 1 right, dir 2 left)
                                // gives 5, Up alone gives 4, anything else 3. Example: facing left
                                // with Left and Up held gives 5; facing right with the same keys
                                // gives 4.
                                if (((key.IsKeyDown(Keys.Right) && key.IsKeyDown(Keys.Up) && player.dir == 1) || (gamePadStates[player.index].DPad.Right == ButtonState.Pressed && gamePadStates[player.index].DPad.Up == ButtonState.Pressed && player.dir == 1)) || ((gamePadStates[player.index].ThumbSticks.Left.X > 0 && gamePadStates[player.index].ThumbSticks.Left.Y > 0 && player.dir == 1)) || ((key.IsKeyDown(Keys.Left) && key.IsKeyDown(Keys.Up) && player.dir == 2) || (gamePadStates[player.index].DPad.Left == ButtonState.Pressed && gamePadStates[player.index].DPad.Up == ButtonState.Pressed && player.dir == 2)) || (gamePadStates[player.index].ThumbSticks.Left.X < 0 && gamePadStates[player.index].ThumbSticks.Left.Y > 0 && player.dir == 2))
                                {
                                    player.attackf = 5;
                                }
                                else if ((key.IsKeyDown(Keys.Up) || gamePadStates[player.index].DPad.Up == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.Y > 0))
                                {
                                    player.attackf = 4;
                                }
                                else
                                {
                                    player.attackf = 3;
                                }
                                player.attackframe = frame;
                                soundBank.GetCue("attack02").Play();

                            }

                        }


                        // pausekey works like dashkey for Enter and Start, so one press toggles
                        // pause once.
                        if (!(key.IsKeyDown(Keys.Enter)) && gamePadStates[player.index].Buttons.Start != ButtonState.Pressed)
                        {
                            player.pausekey = 0;
                        }
                        if ((key.IsKeyDown(Keys.Enter)) || gamePadStates[player.index].Buttons.Start == ButtonState.Pressed)
                        {

                            // Pause toggles only in normal play (clearf 0) once alpha1 has faded
                            // to 0. Pausing pauses the cue and plays "pause"; unpausing resumes
                            // the cue with no sound.
                            if (player.pausef == 0 && player.pausekey == 0 && player.clearf == 0 && player.alpha1 == 0)
                            {
                                player.pausekey = 1;
                                player.pausef = 1;
                                cue.Pause();

                                soundBank.GetCue("pause").Play();

                            }
                            else if (player.pausef == 1 && player.pausekey == 0 && player.clearf == 0 && player.alpha1 == 0)
                            {

                                player.pausekey = 1;
                                player.pausef = 0;
                                cue.Resume();

                            }


                        }
                        // Showing the system guide pauses play and sets guidef, so only a pause
                        // started by the guide is lifted when the guide closes; a pause made with
                        // Start stays. The resume also needs pausekey 0, so it waits until Enter
                        // and Start are up.
                        if (Guide.IsVisible && player.pausef == 0 && player.pausekey == 0 && player.clearf == 0 && player.alpha1 == 0)
                        {
                            player.guidef = 1;
                            player.pausekey = 1;
                            player.pausef = 1;
                            cue.Pause();

                            soundBank.GetCue("pause").Play();
                        }
                        else if (!Guide.IsVisible && player.pausef == 1 && player.pausekey == 0 && player.clearf == 0 && player.alpha1 == 0 && player.guidef == 1)
                        {
                            player.guidef = 0;
                            player.pausekey = 1;
                            player.pausef = 0;
                            cue.Resume();
                        }

                        if (key.IsKeyDown(Keys.Escape) || gamePadStates[player.index].Buttons.Y == ButtonState.Pressed)
                        {

                            // Escape or Y quits only while paused in normal play: clearf becomes 3
                            // and the clearf 3 case completes the quit on later calls. pausef
                            // stays 1 until that case clears it.
                            if (player.pausef == 1 && player.clearf == 0)
                            {
                                player.damagef = 0;
                                player.clearf = 3;
                                player.clearframe = frame;
                                cue.Stop(AudioStopOptions.AsAuthored);
                                soundBank.GetCue("end").Play();

                            }
                        }
                        // Down with Z or A while floorf is 1 takes priority over a normal jump.
                        // When standing (state 1), not hurt and not already jumping, it sets
                        // jumpf, floorf 2 and floorframe but gives no upward speed. Because of the
                        // else-if, a refused Down+jump does not fall back to a normal jump.
                        if ((key.IsKeyDown(Keys.Down) && key.IsKeyDown(Keys.Z) && player.floorf == 1) || (gamePadStates[player.index].DPad.Down == ButtonState.Pressed && gamePadStates[player.index].Buttons.A == ButtonState.Pressed && player.floorf == 1) || (gamePadStates[player.index].ThumbSticks.Left.Y < 0 && gamePadStates[player.index].Buttons.A == ButtonState.Pressed && player.floorf == 1))
                        {
                            if (player.pausef == 0 && player.dashkey == 0)
                            {
                                if (player.state == 1 && player.damagef == 0 && player.jumpf == 0)
                                {
                                    player.dashkey = 1;
                                    player.jumpf = 1;
                                    player.floorf = 2;
                                    player.floorframe = frame;
                                }
                            }
                        }
                        else if (key.IsKeyDown(Keys.Z) || gamePadStates[player.index].Buttons.A == ButtonState.Pressed)
                        {

                            // A plain jump sets g to 7 and needs no damagef check; dashkey makes a
                            // held button jump only once.
                            if (player.pausef == 0 && player.dashkey == 0)
                            {
                                if (player.state == 1 && player.jumpf == 0)
                                {

                                    player.dashkey = 1;
                                    player.jumpf = 1;
                                    player.g = 7;
                                    player.messagef = 0;
                                }
                            }
                        }
                        // Down with X, pad X or the right shoulder changes itemf: from 1 it goes
                        // to 2 and starts an attack, and from 2 to 4 with no attack. Both need
                        // state 1, no damage, no pause, no attack in progress and more than 20
                        // calls since attackframe.
                        if ((key.IsKeyDown(Keys.Down) && key.IsKeyDown(Keys.X)) || (gamePadStates[player.index].DPad.Down == ButtonState.Pressed && gamePadStates[player.index].Buttons.X == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.Y < 0 && gamePadStates[player.index].Buttons.X == ButtonState.Pressed) || (gamePadStates[player.index].DPad.Down == ButtonState.Pressed && gamePadStates[player.index].Buttons.RightShoulder == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.Y < 0 && gamePadStates[player.index].Buttons.RightShoulder == ButtonState.Pressed))
                        {
                            if (player.state == 1 && player.damagef == 0 && player.pausef == 0 && player.attackf == 0 && player.itemf == 1 && (frame - player.attackframe) > 20)
                            {
                                player.itemf = 2;
                                player.changekey = 1;
                                player.attackf = 1;
                                player.attackframe = frame;

                                // Also moves every entry among obj[0] to obj[9] with kind 3 and
                                // itemf 1 to itemf 2; the fixed bound of 10 means obj must hold at
                                // least 10 entries.
                                for (int i = 0; i < 10; i++)
                                {
                                    if (obj[i].kind == 3)
                                    {
                                        if (obj[i].itemf == 1) obj[i].itemf = 2;
                                    }
                                }
                            }
                            else if (player.state == 1 && player.damagef == 0 && player.pausef == 0 && player.attackf == 0 && (frame - player.attackframe) > 20 && player.itemf == 2)
                            {
                                player.itemf = 4;
                                player.changekey = 1;
                                player.attackframe = frame;
                            }
                        }
                        else if ((key.IsKeyDown(Keys.X)) || gamePadStates[player.index].Buttons.X == ButtonState.Pressed || gamePadStates[player.index].Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            // X alone acts only on a fresh press (changekey 0). With itemf 2 the
                            // attack also sets itemf 3; otherwise it is a normal attack. Both play
                            // "attack01" and need more than 20 calls since attackframe.
                            if (player.pausef == 0 && player.changekey == 0)
                            {
                                if (player.state == 1 && player.damagef == 0 && player.pausef == 0 && player.attackf == 0 && (frame - player.attackframe) > 20 && player.itemf == 2)
                                {
                                    player.itemf = 3;
                                    player.changekey = 1;
                                    player.attackf = 1;
                                    player.attackframe = frame;
                                    player.messagef = 0;
                                    soundBank.GetCue("attack01").Play();

                                }
                                else if (player.state == 1 && player.damagef == 0 && player.attackf == 0 && (frame - player.attackframe) > 20)
                                {
                                    player.changekey = 1;
                                    player.attackf = 1;
                                    player.attackframe = frame;
                                    player.messagef = 0;
                                    soundBank.GetCue("attack01").Play();
                                }
                            }
                        }
                        if ((key.IsKeyDown(Keys.X)) || gamePadStates[player.index].Buttons.X == ButtonState.Pressed || gamePadStates[player.index].Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            // Holding the button charges the first attack: if attackf is still 1
                            // more than 25 calls after attackframe, with jumpf 0, it becomes 2.
                            // Example: pressed at frame 100 and still held at 126, it charges;
                            // released at 140, the charged attack starts with attackframe 140.
                            if (player.pausef == 0 && player.changekey == 1 && player.jumpf == 0)
                            {
                                if (player.state == 1 && player.damagef == 0 && player.attackf == 1 && (frame - player.attackframe) > 25)
                                {
                                    player.attackf = 2;
                                    player.attackframe = frame;
                                }
                            }
                        }
                        if ((key.IsKeyDown(Keys.Up) || gamePadStates[player.index].DPad.Up == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.Y > 0))
                        {
                            // With jumpf 0 and g not below -0.6, Up moves doorf from 1 to 2;
                            // otherwise, when not attacking, it moves messagef from 1 to 2.
                            if (player.state == 1 && player.pausef == 0 && player.doorf == 1 && player.jumpf == 0 && player.g >= -0.6f)
                            {
                                player.doorf = 2;
                            }
                            else if (player.state == 1 && player.pausef == 0 && player.messagef == 1 && player.attackf == 0)
                            {
                                player.messagef = 2;
                            }
                        }
                        if ((key.IsKeyDown(Keys.Right) || gamePadStates[player.index].DPad.Right == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X > 0))
                        {
                            // Movement is taken while not attacking, or at any time while jumpf is
                            // 1. v2 becomes ±3 and dir follows it; Right wins if both directions
                            // are held, and any move clears messagef.
                            if ((player.state == 1 && player.pausef == 0 && player.attackf == 0) || (player.state == 1 && player.pausef == 0 && player.jumpf == 1))
                            {
                                player.v2 = 3f;
                                player.runf = 1;
                                player.dir = 1;
                                player.messagef = 0;
                            }
                        }
                        else if ((key.IsKeyDown(Keys.Left) || gamePadStates[player.index].DPad.Left == ButtonState.Pressed) || (gamePadStates[player.index].ThumbSticks.Left.X < 0))
                        {
                            if ((player.state == 1 && player.pausef == 0 && player.attackf == 0) || (player.state == 1 && player.pausef == 0 && player.jumpf == 1))
                            {
                                player.v2 = -3f;
                                player.runf = 1;
                                player.dir = 2;
                                player.messagef = 0;
                            }
                        }
                        // With no horizontal input runf is cleared, but v2 keeps its last value
                        // here.
                        if (!(key.IsKeyDown(Keys.Right)) && !(gamePadStates[player.index].DPad.Right == ButtonState.Pressed) && !(gamePadStates[player.index].ThumbSticks.Left.X > 0) && !(key.IsKeyDown(Keys.Left)) && !(gamePadStates[player.index].DPad.Left == ButtonState.Pressed) && !(gamePadStates[player.index].ThumbSticks.Left.X < 0))
                        {
                            if (player.state == 1 && player.pausef == 0)
                            {
                                player.runf = 0;
                            }
                        }
                    }
                    break;
            }
            // Stores this call's keyboard snapshot in the shared keyboardState field.
            keyboardState = key;
        }
    }
}
