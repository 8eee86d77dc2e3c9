/*
 * Renders one frame from the shared fields of player and the obj, enemy, trap, block, spear,
 * effect1 and effect2 arrays, and assigns no field, so other code fully decides what appears. Draw
 * clears to black, opens one deferred, non-premultiplied SpriteBatch and branches on player.mode
 * (0, 2, 3 or 1). It then closes the batch and calls base.Draw. Because the batch is deferred,
 * sprites appear in call order, so the order of blocks inside each branch is the layering: later
 * draws cover earlier ones. Nearly every sprite is tinted white with an alpha taken from
 * player.alpha or one of alpha1 to alpha14, which is how screens and overlays fade in and out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace NinjaVSZombie
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The XNA Game loop calls this once per frame. gameTime is not read here and is only
        /// passed on to base.Draw. Every sprite goes through the single spriteBatch opened below,
        /// so any new Draw call must stay between Begin and End; SpriteBatch throws if Draw is
        /// called on a batch that has not begun.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Black is what shows wherever no texture covers the screen. That includes the whole
            // screen for any player.mode value other than 0 to 3, since those values reach no
            // branch below.
            GraphicsDevice.Clear(Color.Black);

            // Deferred sorting keeps sprites in call order, so each later Draw paints over earlier
            // ones, and moving a block changes what hides what. NonPremultiplied blending treats
            // the alpha of each Color tint as straight alpha over unchanged RGB, which is why
            // every tint is white with only its alpha varied. A draw with alpha 0 leaves the
            // pixels beneath it unchanged.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Four scratch integers used throughout: as decimal digits for the stage, score and hp
            // counters and, in mode 1, i1 as the index of every entity loop. Each section assigns
            // them before reading them, so no value carries from one section into the next.
            int i1 = 0, i2 = 0, i3 = 0, i4 = 0;
            // Mode 0 draws, in order, a full backdrop, a menu marker, a two-digit stage number, a
            // language label and, while loadf is 0, Tex_pressstart, all faded together by
            // player.alpha.
            if (player.mode == 0)
            {
                // Guide.IsTrialMode is the XNA GamerServices licence check. It picks Tex_Titlet
                // while the game runs as a trial and Tex_Title otherwise. Both are drawn at the
                // origin before anything else in this branch, so everything after sits on top of
                // them.
                if (Guide.IsTrialMode)
                    spriteBatch.Draw(Tex_Titlet, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                else
                    spriteBatch.Draw(Tex_Title, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));

                // cursorf values 1, 2 and 3 place the Tex_stock marker at x 162 and y 223, 322 or
                // 372. Any other value, including 0, draws no marker. The gap between the first
                // two positions (99 pixels) is about twice the gap between the last two (50).
                if (player.cursorf == 1)
                    spriteBatch.Draw(Tex_stock, new Vector2(162, 223), new Color(255, 255, 255, (int)player.alpha));
                else if (player.cursorf == 2)
                    spriteBatch.Draw(Tex_stock, new Vector2(162, 322), new Color(255, 255, 255, (int)player.alpha));
                else if (player.cursorf == 3)
                    spriteBatch.Draw(Tex_stock, new Vector2(162, 372), new Color(255, 255, 255, (int)player.alpha));

                i1 = 0;
                i2 = 0;
                // Splits player.stage into tens (i1) and units (i2) by integer division: stage 23
                // gives i1 = 23 / 10 = 2 and i2 = 23 - 20 = 3. Each digit picks a 30-pixel-wide
                // cell of Tex_stage, so only stages 0 to 99 map to cells 0 to 9; stage 100 would
                // give i1 = 10 and a source x of 300.
                i1 = player.stage / 10;
                i2 = player.stage - i1 * 10;
                // Tens digit: for stage 23 the 30-by-45 source rectangle starts at x = 2 * 30 = 60
                // and is drawn at (360, 271). A one-digit stage still draws the tens cell for 0,
                // so stage 7 appears as 07.
                spriteBatch.Draw(Tex_stage, new Vector2(360, 271), new Rectangle(i1 * 30, 0, 30, 45), new Color(255, 255, 255, (int)player.alpha));
                // The units digit is placed only 25 pixels to the right although each cell is 30
                // wide, so the two glyphs overlap by 5 pixels. For stage 23 it reads the cell at x
                // = 3 * 30 = 90.
                spriteBatch.Draw(Tex_stage, new Vector2(360 + 25, 271), new Rectangle(i2 * 30, 0, 30, 45), new Color(255, 255, 255, (int)player.alpha));

                // lang 0 takes the left 150-by-45 cell of Tex_language and lang 1 the cell
                // starting at x 150; any other lang value draws no label. The label sits at (383,
                // 319), which is 23 pixels right of and 48 pixels below the stage digits.
                if (player.lang == 0)
                    spriteBatch.Draw(Tex_language, new Vector2(360 + 23, 271 + 48), new Rectangle(0, 0, 150, 45), new Color(255, 255, 255, (int)player.alpha));
                else if (player.lang == 1)
                    spriteBatch.Draw(Tex_language, new Vector2(360 + 23, 271 + 48), new Rectangle(150, 0, 150, 45), new Color(255, 255, 255, (int)player.alpha));

                // Tex_pressstart is drawn only while loadf is 0, and it is drawn last in this
                // branch, so it lies over the marker and the digits. Its alpha argument is
                // player.alpha + 5, whereas the other layers here use player.alpha cast to int.
                if (player.loadf == 0)
                    spriteBatch.Draw(Tex_pressstart, new Vector2(0, 220), new Color(255, 255, 255, player.alpha + 5));
            }
            else if (player.mode == 2)
            {
                // Mode 2 shows one full-screen image chosen by storyf and faded by player.alpha.
                // storyf 1, 2, 10 and 11 choose between a lang 0 texture and a lang 1 texture
                // whose name ends in e. storyf 8, 9 and 12 use one texture for every language. Any
                // other storyf value leaves the screen black.
                if (player.storyf == 1)
                {
                    // In each language-dependent case only lang 0 and lang 1 draw anything, so a
                    // third lang value would show a black screen for storyf 1, 2, 10 or 11 but not
                    // for 8, 9 or 12.
                    if (player.lang == 0)
                        spriteBatch.Draw(Tex_story1, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.lang == 1)
                        spriteBatch.Draw(Tex_story1e, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                }
                else if (player.storyf == 2)
                {
                    if (player.lang == 0)
                        spriteBatch.Draw(Tex_story2, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.lang == 1)
                        spriteBatch.Draw(Tex_story2e, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                }
                else if (player.storyf == 8)
                    spriteBatch.Draw(Tex_story8, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                else if (player.storyf == 9)
                    spriteBatch.Draw(Tex_story9, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                else if (player.storyf == 10)
                {
                    // storyf 10 pairs Tex_operation with Tex_operatione. storyf 12 draws
                    // Tex_operation2 for both languages, so Tex_operation2 does not depend on
                    // lang.
                    if (player.lang == 0)
                        spriteBatch.Draw(Tex_operation, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.lang == 1)
                        spriteBatch.Draw(Tex_operatione, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                }
                else if (player.storyf == 11)
                {
                    // storyf 11 selects Tex_trialend or Tex_trialende. Nothing in this branch
                    // consults Guide.IsTrialMode, so the image appears whenever storyf is 11,
                    // whatever the licence state.
                    if (player.lang == 0)
                        spriteBatch.Draw(Tex_trialend, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.lang == 1)
                        spriteBatch.Draw(Tex_trialende, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                }
                else if (player.storyf == 12)
                    spriteBatch.Draw(Tex_operation2, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
            }
            else if (player.mode == 3)
            {
                // Mode 3 first draws the player from Tex_chara at (player.x, player.y), then ten
                // full-screen images and the lyric bands over it. Any of those later layers drawn
                // with non-zero alpha blends over the sprite. The sprite here always comes from
                // Tex_chara, whatever player.dir holds. jumpf 0 animates between cells at x 128
                // and 192 of row 0; any other jumpf shows the cell at x 256.
                if (player.jumpf == 0)
                {
                    // animef 0 or 2 gives the first cell and 1 or 3 the second, so a counter
                    // stepping through 0, 1, 2, 3 swaps frames on every step. A value outside 0 to
                    // 3 draws no player while jumpf is 0.
                    if (player.animef == 0 || player.animef == 2)
                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.animef == 1 || player.animef == 3)
                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                }
                else
                    spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(256, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                // Ten 640-by-480 images are stacked in a fixed order, each with its own alpha:
                // alpha5 to alpha13 for Tex_ending01 to Tex_ending09, then alpha14 for Tex_theend.
                // All ten are submitted every frame. A layer at alpha 0 changes nothing, and each
                // later layer covers the earlier ones as its alpha rises, so how the ten fields
                // are driven decides the whole fade sequence.
                spriteBatch.Draw(Tex_ending01, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha5));
                spriteBatch.Draw(Tex_ending02, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha6));
                spriteBatch.Draw(Tex_ending03, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha7));
                spriteBatch.Draw(Tex_ending04, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha8));
                spriteBatch.Draw(Tex_ending05, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha9));
                spriteBatch.Draw(Tex_ending06, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha10));
                spriteBatch.Draw(Tex_ending07, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha11));
                spriteBatch.Draw(Tex_ending08, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha12));
                spriteBatch.Draw(Tex_ending09, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha13));
                spriteBatch.Draw(Tex_theend, new Vector2(0, 0), new Rectangle(0, 0, 640, 480), new Color(255, 255, 255, (int)player.alpha14));

                // The lyrics are four 640-by-80 bands cut from one Tex_lyrics sheet and all drawn
                // at y 380, faded by alpha1 to alpha4. lang 0 reads bands at rows 0, 80, 160 and
                // 240. Every other lang value, not just 1, reads the next four bands at rows 320,
                // 400, 480 and 560.
                if (player.lang == 0)
                {
                    // All four bands share the same position. When more than one of alpha1 to
                    // alpha4 is above 0, the bands blend over each other in the order alpha1,
                    // alpha2, alpha3, alpha4, and the later band ends up in front.
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 0, 640, 80), new Color(255, 255, 255, (int)player.alpha1));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 80, 640, 80), new Color(255, 255, 255, (int)player.alpha2));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 160, 640, 80), new Color(255, 255, 255, (int)player.alpha3));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 240, 640, 80), new Color(255, 255, 255, (int)player.alpha4));
                }
                else
                {
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 320, 640, 80), new Color(255, 255, 255, (int)player.alpha1));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 400, 640, 80), new Color(255, 255, 255, (int)player.alpha2));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 480, 640, 80), new Color(255, 255, 255, (int)player.alpha3));
                    spriteBatch.Draw(Tex_lyrics, new Vector2(0, 380), new Rectangle(0, 560, 640, 80), new Color(255, 255, 255, (int)player.alpha4));
                }
            }
            else if (player.mode == 1)
            {
                // Mode 1 builds the stage scene back to front in this order: Tex_wall1, kind 1 and
                // 2 objects, a first enemy pass, traps, Tex_wall0, kind 1 to 4 blocks, a second
                // enemy pass, kind 5 blocks, the player, spears, kind 3 objects and effect1. The
                // field and status frames, the counters, effect2, stage messages, the start, clear
                // and game-over panels and the pause panel follow. Tex_wall1 is drawn only for
                // stages 1 to 25.
                if (player.stage >= 1 && player.stage <= 25)
                    spriteBatch.Draw(Tex_wall1, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));

                // obj is indexed 0 to 9, so it must hold at least 10 entries. Only objects with
                // state 1 and kind 1 or 2 are drawn here. Kind 3 objects are drawn much later,
                // after the player, so one array is split across two layers.
                for (i1 = 0; i1 < 10; i1++)
                {
                    if (obj[i1].state == 1)
                    {
                        if (obj[i1].kind == 1)
                            spriteBatch.Draw(Tex_object, new Vector2((int)obj[i1].x, (int)obj[i1].y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                        else if (obj[i1].kind == 2)
                        {
                            // A kind 2 object shows the cell at x 0 unless player.doorf is exactly
                            // 2, which switches it to the cell at x 64. Because doorf is a single
                            // player field, it changes every kind 2 object at once rather than one
                            // object at a time.
                            if (player.doorf != 2)
                                spriteBatch.Draw(Tex_object, new Vector2((int)obj[i1].x, (int)obj[i1].y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                            else
                                spriteBatch.Draw(Tex_object, new Vector2((int)obj[i1].x, (int)obj[i1].y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                        }
                    }
                }

                // First enemy pass, drawn beneath the traps and Tex_wall0. It walks only the first
                // player.stageenemy entries, so that count must not exceed the length of enemy or
                // the index throws. Here only state 2 enemies of kind 1 or 2 get a sprite; all
                // other frames wait for the second pass.
                for (i1 = 0; i1 < player.stageenemy; i1++)
                {
                    // An enemy with state 0 or dir 0 is skipped in both passes, whatever its other
                    // fields hold.
                    if (enemy[i1].state != 0 && enemy[i1].dir != 0)
                    {
                        // For kind 1 the row is kind * 64 plus 64, 128 or 192, which gives rows
                        // 128, 192 and 256, and the column in this pass is fixed at 256. The row
                        // is chosen by hp: 40 or more, 20 to 39, or below 20. Example: hp 25 fails
                        // the first test and passes the second, so the row is 1 * 64 + 128 = 192.
                        if (enemy[i1].kind == 1)
                        {
                            // In this pass state 2 is the only case drawn. States 3 and 4, and the
                            // damage, attack and idle frames, appear only in the second pass.
                            if (enemy[i1].state == 2)
                            {
                                // dir 2 reads the cell from Tex_charaR and dir 1 reads the same
                                // cell from Tex_chara. Any other non-zero dir passes the outer
                                // test but draws nothing.
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                        }
                        else if (enemy[i1].kind == 2)
                        {
                            // Kind 2 uses Tex_chara2 and Tex_chara2R with the same column 256 and
                            // fixed rows 128, 192 and 256. These are the same cell positions the
                            // kind 1 formula yields, read from a different pair of sheets.
                            if (enemy[i1].state == 2)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(256, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                        }
                    }
                }

                // Trap pass over indices 0 to 99: traps in state 1 or 2 are drawn and any other
                // state is skipped. It runs after the first enemy pass and before Tex_wall0, so
                // traps cover those enemies and the wall covers the traps.
                for (i1 = 0; i1 < 100; i1++)
                {
                    if (trap[i1].state == 1 || trap[i1].state == 2)
                    {
                        // Kind 1 traps take a 32-by-32 cell. The column follows dir: 1 to 4 give x
                        // 0, 32, 64 and 96. The row is kind * 32 - 32, which is 0 for kind 1. Both
                        // states look the same, and a dir outside 1 to 4 draws nothing.
                        if (trap[i1].kind == 1)
                        {
                            if (trap[i1].dir == 1)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(0, trap[i1].kind * 32 - 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 2)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(32, trap[i1].kind * 32 - 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 3)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(64, trap[i1].kind * 32 - 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 4)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(96, trap[i1].kind * 32 - 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (trap[i1].kind == 2)
                        {
                            // A kind 2 trap draws its body at (x, y) from row 32, using column 64
                            // in state 1 and column 96 in state 2. Its second piece at (ox, oy) is
                            // drawn by the next loop, not here.
                            if (trap[i1].state == 1)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(64, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].state == 2)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(96, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (trap[i1].kind == 3)
                        {
                            // Kind 3 traps use 64-by-64 cells from row 96. State 1 always shows
                            // the cell at x 0. State 2 animates over four cells driven by the
                            // shared player.animef, so every active kind 3 trap changes frame in
                            // step with the player's counter.
                            if (trap[i1].state == 1)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(0, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                            if (trap[i1].state == 2)
                            {
                                // dir 1 walks columns 0, 64, 128 and 192 as animef goes from 0 to
                                // 3.
                                if (trap[i1].dir == 1)
                                {
                                    if (player.animef == 0)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(0, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 1)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(64, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 2)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(128, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 3)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(192, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (trap[i1].dir == 2)
                                {
                                    // dir 2 maps animef 1 to column 192 and animef 3 to column 64,
                                    // so the same counter plays the four cells in the opposite
                                    // order: 0, 192, 128, 64.
                                    if (player.animef == 0)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(0, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 3)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(64, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 2)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(128, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (player.animef == 1)
                                        spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].x, (int)trap[i1].y), new Rectangle(192, 96, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }

                            // Every kind 3 trap also draws a 32-by-32 piece at its second position
                            // (ox, oy), from row 0: column 128 in state 1 or column 160 in state
                            // 2. It is drawn after the main cell, so it sits on top of it.
                            if (trap[i1].state == 1)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(128, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].state == 2)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(160, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                    }
                }

                // Second trap loop, only for the (ox, oy) piece of kind 2 traps. Because it runs
                // after all trap bodies, each such piece covers every trap body, not just its own.
                // dir 1 and 2 read row 32 at columns 0 and 32; dir 3 and 4 read row 64 at the same
                // columns.
                for (i1 = 0; i1 < 100; i1++)
                {
                    if (trap[i1].state == 1 || trap[i1].state == 2)
                    {
                        if (trap[i1].kind == 2)
                        {
                            if (trap[i1].dir == 1)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(0, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 2)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(32, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 3)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(0, 64, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (trap[i1].dir == 4)
                                spriteBatch.Draw(Tex_trap, new Vector2((int)trap[i1].ox, (int)trap[i1].oy), new Rectangle(32, 64, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                    }
                }

                // Tex_wall0 is drawn for stages 1 to 30, a wider range than the 1 to 25 used for
                // Tex_wall1. It lies over everything drawn so far in this mode and under the
                // blocks, the second enemy pass and the player.
                if (player.stage >= 1 && player.stage <= 30)
                    spriteBatch.Draw(Tex_wall0, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));

                // Blocks of kinds 1 to 4 with state 1 are drawn here, each one pixel left of
                // block.x. Kind 5 waits until after the second enemy pass, so kind 5 blocks cover
                // enemies while kinds 1 to 4 lie beneath them. Example cells: kind 1 reads (32,
                // 0), kind 2 (0, 0), kind 3 (32, 32) and kind 4 (96, 32).
                for (i1 = 0; i1 < 100; i1++)
                {
                    if (block[i1].state == 1)
                    {
                        if (block[i1].kind == 1)
                            spriteBatch.Draw(Tex_block, new Vector2((int)block[i1].x - 1, (int)block[i1].y), new Rectangle(32, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        else if (block[i1].kind == 2)
                            spriteBatch.Draw(Tex_block, new Vector2((int)block[i1].x - 1, (int)block[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        else if (block[i1].kind == 3)
                            spriteBatch.Draw(Tex_block, new Vector2((int)block[i1].x - 1, (int)block[i1].y), new Rectangle(32, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        else if (block[i1].kind == 4)
                            spriteBatch.Draw(Tex_block, new Vector2((int)block[i1].x - 1, (int)block[i1].y), new Rectangle(96, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // Second enemy pass, drawn over the kind 1 to 4 blocks. Each enemy gets at most
                // one body frame, chosen by the first test that matches in this order: state 2, 3,
                // 4, then damagef 1, damagef 2, then attackf 1, attackf 0. A state 2 enemy of kind
                // 1 or 2 is therefore drawn twice per frame, at column 256 in the first pass and
                // at column 320 here, with this one on top.
                for (i1 = 0; i1 < player.stageenemy; i1++)
                {
                    if (enemy[i1].state != 0 && enemy[i1].dir != 0)
                    {
                        // Kind 1 columns by case: state 2 gives 320, state 3 gives 448, state 4
                        // gives 512, damagef 1 gives 128, damagef 2 gives 384 and attackf 1 gives
                        // 192, while attackf 0 cycles through 0, 64 and 192. Rows follow the same
                        // hp rule as the first pass, giving 128, 192 or 256 for kind 1.
                        if (enemy[i1].kind == 1)
                        {
                            if (enemy[i1].state == 2)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].state == 3)
                            {
                                // State 3 reads column 448 with the usual hp rows, from Tex_charaR
                                // for dir 2 and Tex_chara for dir 1.
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].state == 4)
                            {
                                // State 4 reads column 512, the rightmost enemy column used here,
                                // with the same hp rows.
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].damagef == 1)
                            {
                                // damagef is checked only when state is not 2, 3 or 4, so an enemy
                                // in one of those states keeps its state frame even while damagef
                                // is set. damagef 1 uses column 128.
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].damagef == 2)
                            {
                                // damagef 2 reads column 384 with the hp rows.
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].attackf == 1)
                            {
                                // The attack frame is 96 pixels wide instead of 64 and ignores hp:
                                // it always uses row kind * 64 + 64, which is 128 for kind 1. The
                                // draw position is enemy.x for both directions, so the extra 32
                                // pixels always extend to the right.
                                if (enemy[i1].dir == 2)
                                    spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 64, 96, 64), new Color(255, 255, 255, (int)player.alpha));
                                else if (enemy[i1].dir == 1)
                                    spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 64, 96, 64), new Color(255, 255, 255, (int)player.alpha));
                            }
                            else if (enemy[i1].attackf == 0)
                            {
                                // Idle enemies share player.animef2 as their frame counter: 0, 1
                                // and 2 select columns 0, 64 and 192, and any other value draws no
                                // body. At hp 40 or more, animef2 2 reads the left 64 pixels of
                                // the region the attack frame uses.
                                if (player.animef2 == 0)
                                {
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else if (player.animef2 == 1)
                                {
                                    // animef2 1 reads column 64 with the hp rows.
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else if (player.animef2 == 2)
                                {
                                    // animef2 2 skips column 128 and reads column 192.
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, enemy[i1].kind * 64 + 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                            }
                        }
                        else if (enemy[i1].kind == 2)
                        {
                            // Kind 2 follows the kind 1 column scheme on Tex_chara2 and
                            // Tex_chara2R with rows 128, 192 and 256. It adds a Tex_item overlay
                            // when itemf is 1, drawn after the body so it sits on top. The
                            // overlay's offset and cell depend on dir and on which case matched.
                            if (enemy[i1].state == 2)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    // In state 2 the item uses cell (0, 0) at the enemy's top
                                    // edge, placed 20 pixels right of enemy.x for dir 2 and 12
                                    // pixels right for dir 1.
                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 20, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(320, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 12, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].state == 3)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    // States 3 and 4 move the item 32 pixels down, to x + 34 for
                                    // dir 2 or x + 2 for dir 1, and each state and direction has
                                    // its own cell. State 3 reads column 32 for dir 2 or 96 for
                                    // dir 1; state 4 reads 64 for dir 2 or 128 for dir 1.
                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 34, (int)enemy[i1].y + 32), new Rectangle(32, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 2, (int)enemy[i1].y + 32), new Rectangle(96, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].state == 4)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 34, (int)enemy[i1].y + 32), new Rectangle(64, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(512, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 2, (int)enemy[i1].y + 32), new Rectangle(128, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].damagef == 1)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    // Both damage frames reuse the state 2 item placement: cell
                                    // (0, 0) at x + 20 for dir 2 or x + 12 for dir 1.
                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 20, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 12, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].damagef == 2)
                            {
                                if (enemy[i1].dir == 2)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 20, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].dir == 1)
                                {
                                    if (enemy[i1].hp >= 40)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].hp >= 20)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));

                                    if (enemy[i1].itemf == 1)
                                        spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 12, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                                }
                            }
                            else if (enemy[i1].attackf == 1)
                            {
                                // No item overlay is drawn with a kind 2 attack frame, even when
                                // itemf is 1.
                                if (enemy[i1].dir == 2)
                                    spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 128, 96, 64), new Color(255, 255, 255, (int)player.alpha));
                                else if (enemy[i1].dir == 1)
                                    spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 128, 96, 64), new Color(255, 255, 255, (int)player.alpha));
                            }
                            else if (enemy[i1].attackf == 0)
                            {
                                // Kind 2 idle frames use the same animef2 columns 0, 64 and 192 as
                                // kind 1.
                                if (player.animef2 == 0)
                                {
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else if (player.animef2 == 1)
                                {
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else if (player.animef2 == 2)
                                {
                                    if (enemy[i1].dir == 2)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (enemy[i1].dir == 1)
                                    {
                                        if (enemy[i1].hp >= 40)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 128, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].hp >= 20)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 192, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 256, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }

                                // In the attackf 0 case the item is drawn once, after the
                                // direction branches, at x + 16 for every direction. It is still
                                // drawn when animef2 is outside 0 to 2 or dir is neither 1 nor 2
                                // and no body was drawn.
                                if (enemy[i1].itemf == 1)
                                    spriteBatch.Draw(Tex_item, new Vector2((int)enemy[i1].x + 16, (int)enemy[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            }
                        }
                        else if (enemy[i1].kind == 3)
                        {
                            // Kind 3 enemies appear only in this pass. They have no hp rows: all
                            // their cells are in rows 0 and 64 of Tex_chara2 and Tex_chara2R.
                            // Unlike kinds 1 and 2 they animate with player.animef rather than
                            // animef2. State 2 shows column 448 of row 0; otherwise the first
                            // match among damagef 1 or 3, attackf 1, runf 1 and attackf 0 decides
                            // the frame.
                            if (enemy[i1].state == 2)
                            {
                                if (enemy[i1].dir == 2)
                                    spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                else if (enemy[i1].dir == 1)
                                    spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(448, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                            }
                            else
                            {
                                // damagef 3 is accepted here along with damagef 1 and shows (384,
                                // 64). Kinds 1 and 2 have no case for damagef 3, so for them it
                                // falls through to the attack tests.
                                if (enemy[i1].damagef == 1 || enemy[i1].damagef == 3)
                                {
                                    if (enemy[i1].dir == 2)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].dir == 1)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(384, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].attackf == 1)
                                {
                                    // The kind 3 attack frame is a plain 64-by-64 cell at (0, 64),
                                    // not the wider 96-pixel cell used by kinds 1 and 2.
                                    if (enemy[i1].dir == 2)
                                        spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else if (enemy[i1].dir == 1)
                                        spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (enemy[i1].runf == 1)
                                {
                                    // runf 1 alternates between columns 128 and 192 of row 0 by
                                    // animef parity. The last branch draws only when attackf is 0,
                                    // so a kind 3 enemy that is not running and has attackf other
                                    // than 0 or 1 is not drawn.
                                    if (player.animef == 0 || player.animef == 2)
                                    {
                                        if (enemy[i1].dir == 2)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].dir == 1)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else if (player.animef == 1 || player.animef == 3)
                                    {
                                        if (enemy[i1].dir == 2)
                                            spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (enemy[i1].dir == 1)
                                            spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else
                                {
                                    if (enemy[i1].attackf == 0)
                                    {
                                        if (player.animef == 0 || player.animef == 2)
                                        {
                                            if (enemy[i1].dir == 2)
                                                spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                            else if (enemy[i1].dir == 1)
                                                spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        }
                                        else if (player.animef == 1 || player.animef == 3)
                                        {
                                            if (enemy[i1].dir == 2)
                                                spriteBatch.Draw(Tex_chara2R, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                            else if (enemy[i1].dir == 1)
                                                spriteBatch.Draw(Tex_chara2, new Vector2((int)enemy[i1].x, (int)enemy[i1].y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Kind 5 blocks are drawn after both enemy passes, so they cover enemies, but
                // before the player, who is drawn over them. The cell is (64, 0), again offset one
                // pixel left.
                for (i1 = 0; i1 < 100; i1++)
                {
                    if (block[i1].state == 1)
                    {
                        if (block[i1].kind == 5)
                            spriteBatch.Draw(Tex_block, new Vector2((int)block[i1].x - 1, (int)block[i1].y), new Rectangle(64, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // Player body: state 1 chooses one 64-by-64 cell, state 2 shows column 448 of row
                // 0, and any other state draws no player. In every case dir 1 reads Tex_chara and
                // any other dir reads Tex_charaR, so unlike enemies the player is always drawn for
                // state 1 or 2, whatever dir holds.
                if (player.state == 1)
                {
                    // While transf is 1 the player is the Tex_chara cell at (0, 0) with a fixed
                    // alpha of 100. This ignores player.alpha and dir, so the sprite stays partly
                    // visible even when player.alpha is 0.
                    if (player.transf == 1)
                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, 100));
                    else
                    {
                        // damagef 1 takes priority over the g and attack tests and gives the cell
                        // at (384, 64).
                        if (player.damagef == 1)
                        {
                            if (player.dir == 1)
                                spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(384, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                            else
                                spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(384, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else
                        {
                            // A non-zero g selects a separate set of frames: attackf 1 gives (192,
                            // 64), and otherwise the sign of g picks (256, 0) when positive or
                            // (320, 64) when negative. attackf 2 to 5 have no cell of their own
                            // here and fall through to the frames chosen by the sign of g.
                            if (player.g != 0.0)
                            {
                                if (player.attackf == 1)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(192, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(192, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else
                                {
                                    if (player.g > 0)
                                    {
                                        // Positive g uses (256, 0), the same cell the mode 3
                                        // sprite shows when jumpf is not 0.
                                        if (player.dir == 1)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(256, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(256, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else
                                    {
                                        if (player.dir == 1)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(320, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(320, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                            }
                            else
                            {
                                // With g at 0, attackf 1, 2 and 3 select columns 0, 64 and 128 of
                                // row 64, and attackf 4 and 5 select columns 384 and 320 of row 0.
                                // attackf takes priority over runf, and a value outside 1 to 5
                                // falls through to the run or idle frames.
                                if (player.attackf == 1)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(0, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(0, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (player.attackf == 2)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(64, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(64, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (player.attackf == 3)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(128, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(128, 64, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (player.attackf == 4)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(384, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(384, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (player.attackf == 5)
                                {
                                    if (player.dir == 1)
                                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(320, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    else
                                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(320, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                }
                                else if (player.runf == 1)
                                {
                                    // Running alternates between columns 128 and 192 and idle
                                    // alternates between 0 and 64, both by animef parity (0 or 2
                                    // against 1 or 3). An animef outside 0 to 3 leaves the player
                                    // undrawn in these two cases.
                                    if (player.dir == 1)
                                    {
                                        if (player.animef == 0 || player.animef == 2)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (player.animef == 1 || player.animef == 3)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else
                                    {
                                        if (player.animef == 0 || player.animef == 2)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (player.animef == 1 || player.animef == 3)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                                else
                                {
                                    if (player.dir == 1)
                                    {
                                        if (player.animef == 0 || player.animef == 2)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (player.animef == 1 || player.animef == 3)
                                            spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                    else
                                    {
                                        if (player.animef == 0 || player.animef == 2)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                        else if (player.animef == 1 || player.animef == 3)
                                            spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (player.state == 2)
                {
                    // State 2 uses the single cell at (448, 0) in either sheet, with no animation.
                    if (player.dir == 1)
                        spriteBatch.Draw(Tex_chara, new Vector2((int)player.x, (int)player.y), new Rectangle(448, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                    else
                        spriteBatch.Draw(Tex_charaR, new Vector2((int)player.x, (int)player.y), new Rectangle(448, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                }

                // Spears over indices 0 to 29, drawn above the player. Kind 1 uses 64-by-64
                // Tex_spear cells by dir: 3 gives column 0, 6 gives 64 and 5 gives 128, and any
                // other dir draws nothing. Kind 2 draws a 32-by-32 Tex_born cell at column
                // player.animef * 32, so animef 0 to 3 steps through x 0, 32, 64 and 96.
                for (i1 = 0; i1 < 30; i1++)
                {
                    if (spear[i1].state == 1)
                    {
                        if (spear[i1].kind == 1)
                        {
                            if (spear[i1].dir == 3)
                                spriteBatch.Draw(Tex_spear, new Vector2((int)spear[i1].x, (int)spear[i1].y), new Rectangle(0, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                            else if (spear[i1].dir == 5)
                                spriteBatch.Draw(Tex_spear, new Vector2((int)spear[i1].x, (int)spear[i1].y), new Rectangle(128, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                            else if (spear[i1].dir == 6)
                                spriteBatch.Draw(Tex_spear, new Vector2((int)spear[i1].x, (int)spear[i1].y), new Rectangle(64, 0, 64, 64), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (spear[i1].kind == 2)
                            spriteBatch.Draw(Tex_born, new Vector2((int)spear[i1].x, (int)spear[i1].y), new Rectangle(player.animef * 32, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // Kind 3 objects are drawn as the Tex_item cell (0, 0) after the player and
                // spears, so they appear in front of both. An object whose itemf is 5 is skipped
                // even when its state is 1.
                for (i1 = 0; i1 < 10; i1++)
                {
                    if (obj[i1].state == 1)
                    {
                        if (obj[i1].kind == 3 && obj[i1].itemf != 5)
                            spriteBatch.Draw(Tex_item, new Vector2((int)obj[i1].x, (int)obj[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // effect1 is indexed 0 to 129, so it must hold at least 130 entries. job 1, 2 and
                // 3 choose 32-by-32 cells at rows 0, 32 and 128 of column 0 in Tex_effect. These
                // effects lie under Tex_field0 and Tex_status, unlike effect2, which is drawn
                // after them.
                for (i1 = 0; i1 < 130; i1++)
                {
                    if (effect1[i1].state == 1)
                    {
                        if (effect1[i1].job == 1)
                            spriteBatch.Draw(Tex_effect, new Vector2((int)effect1[i1].x, (int)effect1[i1].y), new Rectangle(0, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        else if (effect1[i1].job == 2)
                            spriteBatch.Draw(Tex_effect, new Vector2((int)effect1[i1].x, (int)effect1[i1].y), new Rectangle(0, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        else if (effect1[i1].job == 3)
                            spriteBatch.Draw(Tex_effect, new Vector2((int)effect1[i1].x, (int)effect1[i1].y), new Rectangle(0, 128, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // Tex_field0 is drawn at the origin and Tex_status 32 pixels down, both after all
                // world sprites. The world therefore shows only where these two textures are
                // transparent or partly transparent, and the counters below are drawn on top of
                // them.
                spriteBatch.Draw(Tex_field0, new Vector2(0, 0), new Color(255, 255, 255, (int)player.alpha));
                spriteBatch.Draw(Tex_status, new Vector2(0, 32), new Color(255, 255, 255, (int)player.alpha));

                i1 = 0;
                i2 = 0;
                i3 = 0;
                i4 = 0;
                // The high score is split into four digits by repeated division: 1234 gives i1 =
                // 1, i2 = (1234 - 1000) / 100 = 2, i3 = (1234 - 1200) / 10 = 3 and i4 = 1234 -
                // 1230 = 4. Each digit is a 16-by-24 cell of Tex_score at x = digit * 16, so only
                // scores 0 to 9999 map onto cells 0 to 9.
                i1 = player.highscore / 1000;
                i2 = (player.highscore - i1 * 1000) / 100;
                i3 = (player.highscore - (i1 * 1000 + i2 * 100)) / 10;
                i4 = player.highscore - (i1 * 1000 + i2 * 100 + i3 * 10);
                // The score digits are drawn at x 219, 234, 249 and 264, 15 pixels apart, while
                // each cell is 16 wide, so neighbouring digits overlap by one pixel. The score
                // always shows four digits with leading zeros, so 57 appears as 0057.
                spriteBatch.Draw(Tex_score, new Vector2(219, 40), new Rectangle(i1 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                spriteBatch.Draw(Tex_score, new Vector2(234, 40), new Rectangle(i2 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                spriteBatch.Draw(Tex_score, new Vector2(249, 40), new Rectangle(i3 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                spriteBatch.Draw(Tex_score, new Vector2(264, 40), new Rectangle(i4 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));

                // hp is split into hundreds, tens and units the same way: hp 57 gives 0, 5 and 7,
                // drawn at x 107, 122 and 137 as 057.
                i2 = player.hp / 100;
                i3 = (player.hp - i2 * 100) / 10;
                i4 = player.hp - (i2 * 100 + i3 * 10);
                // A zero or negative hp shows 000 instead of the computed digits. Without this
                // branch a negative hp would produce negative digits: hp -5 gives i4 = -5 and a
                // source x of -80, outside the digit strip.
                if (player.hp <= 0)
                {
                    spriteBatch.Draw(Tex_score, new Vector2(107, 40), new Rectangle(0, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                    spriteBatch.Draw(Tex_score, new Vector2(122, 40), new Rectangle(0, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                    spriteBatch.Draw(Tex_score, new Vector2(137, 40), new Rectangle(0, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                }
                else
                {
                    spriteBatch.Draw(Tex_score, new Vector2(107, 40), new Rectangle(i2 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                    spriteBatch.Draw(Tex_score, new Vector2(122, 40), new Rectangle(i3 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                    spriteBatch.Draw(Tex_score, new Vector2(137, 40), new Rectangle(i4 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                }

                i1 = 0;
                i2 = 0;
                // The stage number repeats the tens-and-units split from the title screen, but
                // with the 16-pixel Tex_score digits at (561, 40) and (576, 40), so stage 7
                // appears as 07.
                i1 = player.stage / 10;
                i2 = player.stage - i1 * 10;
                spriteBatch.Draw(Tex_score, new Vector2(561, 40), new Rectangle(i1 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));
                spriteBatch.Draw(Tex_score, new Vector2(561 + 15, 40), new Rectangle(i2 * 16, 0, 16, 24), new Color(255, 255, 255, (int)player.alpha));

                // effect2 is indexed 0 to 49 and is drawn above the status frame and counters. dir
                // selects a cell group and kind chooses between two rows: kind 1 reads row 32 and
                // kind 2 row 0. The exceptions are dir 100, which uses rows 96 and 64, dir 1,
                // which uses row 96 for both kinds, and dir 200, which ignores kind. Other dir or
                // kind values draw nothing.
                for (i1 = 0; i1 < 50; i1++)
                {
                    if (effect2[i1].state == 1)
                    {
                        if (effect2[i1].dir == 1)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x, (int)effect2[i1].y), new Rectangle(0, 96, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x, (int)effect2[i1].y), new Rectangle(0, 96, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 5)
                        {
                            // dir 5 is the only other 32-by-32 case and reads from column 32.
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x, (int)effect2[i1].y), new Rectangle(32, 32, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x, (int)effect2[i1].y), new Rectangle(32, 0, 32, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 10)
                        {
                            // dir 10, 20, 30, 40, 60, 80, 50 and 100 use 64-by-32 cells drawn 16
                            // pixels left of effect2.x. Their columns are 64, 128, 192, 256, 320
                            // and 384 for the first six, and 448 for both 50 and 100, which differ
                            // only by row. Example: dir 60 with kind 2 reads (320, 0).
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(64, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(64, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 20)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(128, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(128, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 30)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(192, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(192, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 40)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(256, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(256, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 60)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(320, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(320, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 80)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(384, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(384, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 50)
                        {
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(448, 32, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(448, 0, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 100)
                        {
                            // dir 100 shares column 448 with dir 50 but reads row 96 for kind 1
                            // and row 64 for kind 2.
                            if (effect2[i1].kind == 1)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(448, 96, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                            else if (effect2[i1].kind == 2)
                                spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(448, 64, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                        }
                        else if (effect2[i1].dir == 200)
                            spriteBatch.Draw(Tex_effect, new Vector2((int)effect2[i1].x - 16, (int)effect2[i1].y), new Rectangle(0, 64, 64, 32), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // Stage messages appear only while messagef is exactly 2 and are drawn at (0,
                // 150), over the HUD and effect2. lang 0 uses Tex_message plus the stage number,
                // and any other lang uses Tex_messagee plus the stage number. Only stages 1 to 8,
                // 10, 12, 13, 15 to 20 and 22 to 25 have a message, so stages 9, 11, 14, 21 and
                // anything above 25 show none even when messagef is 2.
                if (player.messagef == 2)
                {
                    if (player.lang == 0)
                    {
                        if (player.stage == 1)
                            spriteBatch.Draw(Tex_message01, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 2)
                            spriteBatch.Draw(Tex_message02, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 3)
                            spriteBatch.Draw(Tex_message03, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 4)
                            spriteBatch.Draw(Tex_message04, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 5)
                            spriteBatch.Draw(Tex_message05, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 6)
                            spriteBatch.Draw(Tex_message06, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 7)
                            spriteBatch.Draw(Tex_message07, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 8)
                            spriteBatch.Draw(Tex_message08, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 10)
                            spriteBatch.Draw(Tex_message10, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 12)
                            spriteBatch.Draw(Tex_message12, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 13)
                            spriteBatch.Draw(Tex_message13, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 15)
                            spriteBatch.Draw(Tex_message15, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 16)
                            spriteBatch.Draw(Tex_message16, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 17)
                            spriteBatch.Draw(Tex_message17, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 18)
                            spriteBatch.Draw(Tex_message18, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 19)
                            spriteBatch.Draw(Tex_message19, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 20)
                            spriteBatch.Draw(Tex_message20, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 22)
                            spriteBatch.Draw(Tex_message22, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 23)
                            spriteBatch.Draw(Tex_message23, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 24)
                            spriteBatch.Draw(Tex_message24, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 25)
                            spriteBatch.Draw(Tex_message25, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                    }
                    else
                    {
                        // Unlike the title label and the pause panel, which draw only for lang 1,
                        // this branch serves every lang value other than 0.
                        if (player.stage == 1)
                            spriteBatch.Draw(Tex_messagee01, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 2)
                            spriteBatch.Draw(Tex_messagee02, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 3)
                            spriteBatch.Draw(Tex_messagee03, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 4)
                            spriteBatch.Draw(Tex_messagee04, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 5)
                            spriteBatch.Draw(Tex_messagee05, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 6)
                            spriteBatch.Draw(Tex_messagee06, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 7)
                            spriteBatch.Draw(Tex_messagee07, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 8)
                            spriteBatch.Draw(Tex_messagee08, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 10)
                            spriteBatch.Draw(Tex_messagee10, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 12)
                            spriteBatch.Draw(Tex_messagee12, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 13)
                            spriteBatch.Draw(Tex_messagee13, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 15)
                            spriteBatch.Draw(Tex_messagee15, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 16)
                            spriteBatch.Draw(Tex_messagee16, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 17)
                            spriteBatch.Draw(Tex_messagee17, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 18)
                            spriteBatch.Draw(Tex_messagee18, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 19)
                            spriteBatch.Draw(Tex_messagee19, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 20)
                            spriteBatch.Draw(Tex_messagee20, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 22)
                            spriteBatch.Draw(Tex_messagee22, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 23)
                            spriteBatch.Draw(Tex_messagee23, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 24)
                            spriteBatch.Draw(Tex_messagee24, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                        else if (player.stage == 25)
                            spriteBatch.Draw(Tex_messagee25, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                    }
                }

                // The stage-start, stage-clear and game-over panels are submitted every frame in
                // mode 1 and made visible only through alpha1, alpha2 and alpha3; at alpha 0 a
                // draw leaves the screen unchanged. Tex_stagegameover, Tex_stagecontinue and
                // Tex_stageyesno all share alpha3, so they fade in and out as one group.
                spriteBatch.Draw(Tex_stagestart, new Vector2(170, 150), new Color(255, 255, 255, (int)player.alpha1));
                spriteBatch.Draw(Tex_stageclear, new Vector2(170, 150), new Color(255, 255, 255, (int)player.alpha2));
                spriteBatch.Draw(Tex_stagegameover, new Vector2(170, 150), new Color(255, 255, 255, (int)player.alpha3));
                spriteBatch.Draw(Tex_stagecontinue, new Vector2(170, 230), new Color(255, 255, 255, (int)player.alpha3));
                spriteBatch.Draw(Tex_stageyesno, new Vector2(170, 280), new Color(255, 255, 255, (int)player.alpha3));

                // The Tex_stock cursor sits on the Tex_stageyesno row at y 287: x 192 for
                // continuef 0 or 2, and x 330 for continuef 1 or 3. Any other continuef value
                // draws no cursor. It uses alpha3, so it is visible only together with that
                // prompt.
                if (player.continuef == 0 || player.continuef == 2)
                    spriteBatch.Draw(Tex_stock, new Vector2(192, 287), new Color(255, 255, 255, (int)player.alpha3));
                else if (player.continuef == 1 || player.continuef == 3)
                    spriteBatch.Draw(Tex_stock, new Vector2(330, 287), new Color(255, 255, 255, (int)player.alpha3));

                // When pausef is 1, the pause panel is drawn last in mode 1, over everything else,
                // and only lang 0 and lang 1 have a panel. It fades with player.alpha, not alpha3.
                if (player.pausef == 1)
                {
                    if (player.lang == 0)
                        spriteBatch.Draw(Tex_pause, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                    else if (player.lang == 1)
                        spriteBatch.Draw(Tex_pausee, new Vector2(0, 150), new Color(255, 255, 255, (int)player.alpha));
                }
            }

            // End flushes the deferred batch, so every sprite queued above reaches the screen here
            // in the order it was queued.
            spriteBatch.End();

            // base.Draw lets the XNA Game class draw any registered drawable components. Because
            // it runs after End, anything they draw goes on top of this frame's sprites.
            base.Draw(gameTime);
        }
    }
}
