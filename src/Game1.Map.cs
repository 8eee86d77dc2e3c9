/*
 * Resets the play field and then builds one of twenty-five stage layouts, chosen by player.stage,
 * by writing straight into player and the arrays enemy, effect1, effect2, spear, sword, magic,
 * exp, trap, block and obj that other parts of Game1 share. MapInit first zeroes the player's
 * counters and flags and a fixed number of slots in each array. Each stage branch then only
 * switches on and places the slots it needs. Positions are mostly written as 32 times a small
 * whole number; below, column n means x = 32 * n and row n means y = 32 * n. StatusInit runs last,
 * once the layout is complete.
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
    /// 基底ゲームクラス。
    /// </summary>
    public partial class Game1 : Game
    {
        // マップに関わる情報を初期化する関数
        public void MapInit()
        {
            // プレイヤーのステータスを初期化
            frame = 0;
            // player.stage, stageenemy and stageenemyd are not among the fields reset here. stage
            // picks the branch below, and every branch writes both enemy counters. A stage value
            // outside 1 to 25 matches no branch, so those counters keep whatever they held before
            // and the field is left with only the cleared state.
            player.animeframe = 0;
            player.animef = 0;
            player.animeframe2 = 0;
            player.animef2 = 0;
            // x = 96 is 32 * 3, column 3, so the player starts on the same grid the layouts use.
            // ox and oy get 100 and 200, which are not multiples of 32, and no stage branch
            // changes them.
            player.x = 96;
            player.ox = 100;
            // y = 32 * 11 = 352, row 11. Every branch that places obj[0] puts it on the player's
            // starting row. That is row 11 here, or row 10 in stage 2, where the player and obj[0]
            // are both moved to y = 320.
            player.y = 32 * 11;
            player.oy = 200;
            player.cx = 0;
            player.cy = 0;
            // Apart from the position values above, state, hp, dir and m are the only player
            // fields given a nonzero start. Each other field in this block is set to 0, so none of
            // them carries a count or flag over from the stage that just ended.
            player.state = 1;
            player.stock = 0;
            player.hp = 100;
            player.dir = 1;
            player.m = 5;
            player.v1 = 0;
            player.v2 = 0;
            player.attackf = 0;
            player.attackframe = 0;
            player.transf = 0;
            player.transframe = 0;
            player.damagef = 0;
            player.damageframe = 0;
            player.clearf = 0;
            player.clearframe = 0;
            player.continuef = 0;
            player.runf = 0;
            player.jumpf = 0;
            player.floorf = 0;
            player.floorframe = 0;
            player.enemyf = 0;
            player.doorf = 0;
            player.itemf = 0;
            player.messagef = 0;
            player.dashkey = 0;
            player.pausekey = 0;
            player.changekey = 0;
            player.keyframe = 0;
            player.alpha = 0;
            player.alpha1 = 0;
            player.alpha2 = 0;
            player.alpha3 = 0;
            player.alpha4 = 0;
            player.alpha5 = 0;
            player.alpha6 = 0;
            player.alpha7 = 0;
            player.alpha8 = 0;
            player.alpha9 = 0;
            player.alpha10 = 0;
            player.alpha11 = 0;
            player.alpha12 = 0;
            player.alpha13 = 0;
            player.alpha14 = 0;

            // ゾンビの状態を初期化
            for (int i = 0; i < 50; i++)
            {
                // The first fifty enemy slots are cleared. kind goes back to 0, so any slot a
                // branch leaves alone ends with kind 0. x and y are not reset and keep whatever
                // the last stage using that slot wrote. No branch sets an enemy's state, so every
                // enemy leaves this method with state 0 and is marked only by the kind, dir and
                // position its branch gives it.
                enemy[i].state = 0;
                enemy[i].count = 0;
                enemy[i].kind = 0;
                enemy[i].stock = 0;
                enemy[i].dir = 0;
                enemy[i].job = 0;
                enemy[i].g = 0;
                enemy[i].v1 = 0;
                enemy[i].v2 = 0;
                enemy[i].fr = 0;
                enemy[i].fl = 0;
                enemy[i].attackf = 0;
                enemy[i].attackframe = 0;
                enemy[i].pdamagef = 0; ;
                enemy[i].damagef = 0;
                enemy[i].damageframe = 0;
                enemy[i].transf = 0;
                enemy[i].transframe = 0;
                enemy[i].itemf = 0;
                enemy[i].jumpf = 0;
                enemy[i].runf = 0;
            }

            // 赤いエフェクトの状態を初期化
            for (int i = 0; i < 130; i++)
            {
                // effect1 is cleared over 130 slots, the largest count in this method. Each loop
                // bound assumes its collection has at least that many elements; a shorter one
                // makes the reset throw an out-of-range exception before any stage is laid out.
                effect1[i].state = 0;
                effect1[i].g = 0;
                effect1[i].job = 0;
                effect1[i].damageframe = 0;
            }

            // 青いエフェクトの状態を初期化
            for (int i = 0; i < 50; i++)
            {
                // effect2 has only state and damageframe cleared; its other fields keep their
                // earlier values while state is 0.
                effect2[i].state = 0;
                effect2[i].damageframe = 0;
            }

            // やり状態を初期化
            for (int i = 0; i < 30; i++)
            {
                // Only state is cleared for the thirty spear slots, and no stage branch places a
                // spear.
                spear[i].state = 0;
            }

            // 剣の状態を初期化
            for (int i = 0; i < 40; i++)
            {
                // sword and magic each have state and dir cleared over forty slots. No stage
                // branch places either, so both start every stage with those slots at state 0.
                sword[i].state = 0;
                sword[i].dir = 0;
            }

            // まほうの状態を初期化
            for (int i = 0; i < 40; i++)
            {
                magic[i].state = 0;
                magic[i].dir = 0;
            }

            // スコアの状態を初期化
            for (int i = 0; i < 100; i++)
            {
                // The hundred exp slots have only state cleared, and no stage branch adds any.
                exp[i].state = 0;
            }

            // トラップの状態を初期化
            for (int i = 0; i < 100; i++)
            {
                // Traps lose state, attackframe, g, fr and fl, but not kind, dir, x, y, ox or oy.
                // For that reason each branch writes kind, dir and position for every trap it
                // turns on, plus ox and oy for kind 2 and kind 3 traps. The highest trap index any
                // branch uses is 24, in stage 3, well inside the hundred cleared slots.
                trap[i].state = 0;
                trap[i].attackframe = 0;
                trap[i].g = 0;
                trap[i].fr = 0;
                trap[i].fl = 0;
            }

            // ブロックの状態を初期化
            for (int i = 0; i < 100; i++)
            {
                // Blocks lose state, attackframe and g only; kind, dir, x, y, ox and oy carry over
                // from the previous stage. A branch that turns a block on therefore sets its kind
                // and position. Every kind 3 or kind 4 block also gets dir 1 and an oy equal to
                // its y. The highest block index used is 70, in stage 12.
                block[i].state = 0;
                block[i].attackframe = 0;
                block[i].g = 0;
            }

            // オブジェクトの状態を初期化
            for (int i = 0; i < 10; i++)
            {
                // Ten object slots are cleared. Stage 18 uses the most, obj[0] to obj[7]. Stages
                // 9, 11 and 21 set no objects, so every object in those stages stays at state 0.
                obj[i].state = 0;
                obj[i].g = 0;
                obj[i].fr = 0;
                obj[i].fl = 0;
                obj[i].itemf = 0;
                // enemyno is set to 100 for every object rather than to 0, and no stage branch
                // writes it.
                obj[i].enemyno = 100;
            }
            //各面の状態を初期化
            if (player.stage == 1)
            {
                // Stage 1. Most branches begin by placing obj[0] with kind 1 on the player's row;
                // only stages 9, 11, 14 and 21 leave it out.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 4;
                obj[0].y = 32 * 11;

                // The loop gives the first three enemies kind 1 and dir 2 before each one gets its
                // own position. Adding a fourth zombie means raising the loop bound as well as
                // writing its x and y.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 3;
                enemy[0].y = 32 * 5;
                enemy[1].x = 32 * 15;
                enemy[1].y = 32 * 6;
                enemy[2].x = 32 * 6;
                enemy[2].y = 32 * 8;
                // Both counters get the same number. In every branch that number equals the count
                // of enemy slots given a nonzero kind, three here, so changing a stage's zombie
                // list means changing both lines to match.
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Ten dir 2 traps form a line at column 17. y = 32 * (i + 3) runs from 96 for i =
                // 0 to 384 for i = 9, covering rows 3 to 12.
                for (int i = 0; i < 10; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 2;
                    trap[i].x = 32 * 17;
                    trap[i].y = 32 * (i + 3);
                }
                // The second line reuses rows 3 to 12 by subtracting the loop start: for i = 10, y
                // = 32 * (10 + 3 - 10) = 96, and for i = 19, y = 384. These traps sit at column 2
                // with dir 1, where the first line has dir 2.
                for (int i = 10; i < 20; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 1;
                    trap[i].x = 32 * 2;
                    trap[i].y = 32 * (i + 3 - 10);
                }

                // Three runs of six kind 1 blocks follow. Each loop subtracts its own start from i
                // so the offset counts from 0. This first run covers columns 3 to 8 on row 10.
                for (int i = 0; i < 6; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 3);
                    block[i].y = 32 * 10;
                }
                // i + 11 - 6 maps i = 6 to column 11 (x = 352) and i = 11 to column 16 (x = 512),
                // on row 8.
                for (int i = 6; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 11 - 6);
                    block[i].y = 32 * 8;
                }
                // Columns 3 to 8 again, now on row 7: i = 12 gives x = 32 * 3 = 96.
                for (int i = 12; i < 18; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 3 - 12);
                    block[i].y = 32 * 7;
                }
            }
            else if (player.stage == 2)
            {
                // Stage 2 is the only branch that moves the player from the reset position,
                // changing y from 352 to 320 (row 10). obj[0] below goes on the same row.
                player.y = 32 * 10;

                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 4;
                obj[0].y = 32 * 10;
                // obj[1] with kind 2 and dir 1 is placed in every even-numbered stage and in no
                // odd one, at a different spot each time.
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 4;
                obj[1].y = 32 * 4;

                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 7;
                enemy[0].y = 32 * 7;
                enemy[1].x = 32 * 15;
                enemy[1].y = 32 * 7;
                enemy[2].x = 32 * 12;
                enemy[2].y = 32 * 4;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Ten dir 4 traps fill row 12 from column 8 (i = 0, x = 256) to column 17 (i = 9,
                // x = 544).
                for (int i = 0; i < 10; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 8);
                    trap[i].y = 32 * 12;
                }

                // Blocks 0 to 3 are kind 2 at columns 2 to 5 on row 12. Slots 4 and 5 are skipped
                // and stay at state 0 from the reset, as do 18 and 19 further down; slot numbers
                // in a stage need not be contiguous.
                for (int i = 0; i < 4; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 12;
                }
                // i + 14 - 6 maps slots 6 to 9 onto columns 14 to 17 on row 9.
                for (int i = 6; i < 10; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 14 - 6);
                    block[i].y = 32 * 9;
                }
                // Eight kind 2 blocks, slots 10 to 17, make row 6 from column 2 to column 9; i =
                // 10 gives x = 64.
                for (int i = 10; i < 18; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2 - 10);
                    block[i].y = 32 * 6;
                }
                // Slots 20 to 22 give columns 6, 7 and 8 on row 9, the same row as slots 6 to 9.
                for (int i = 20; i < 23; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 6 - 20);
                    block[i].y = 32 * 9;
                }

                // Block 23 gets a kind and a position, but its state is 0, so it begins the stage
                // switched off while still holding those values.
                block[23].state = 0;
                block[23].kind = 1;
                block[23].x = 32 * 17;
                block[23].y = 32 * 9;

                // Blocks 24 to 27 are single kind 1 pieces: one at column 17, row 7, and three
                // side by side at columns 12 to 14 on row 6.
                block[24].state = 1;
                block[24].kind = 1;
                block[24].x = 32 * 17;
                block[24].y = 32 * 7;

                block[25].state = 1;
                block[25].kind = 1;
                block[25].x = 32 * 12;
                block[25].y = 32 * 6;

                block[26].state = 1;
                block[26].kind = 1;
                block[26].x = 32 * 13;
                block[26].y = 32 * 6;

                block[27].state = 1;
                block[27].kind = 1;
                block[27].x = 32 * 14;
                block[27].y = 32 * 6;
            }
            else if (player.stage == 3)
            {
                // Stage 3 places no obj[1]. obj[0] sits at column 2 on the player's row.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;

                // Sixteen dir 3 traps span row 3 from column 2 (i = 0) to column 17 (i = 15).
                for (int i = 0; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 2);
                    trap[i].y = 32 * 3;
                }
                // Nine dir 2 traps run down column 17. y = 32 * (i + 4 - 16) gives row 4 for i =
                // 16 and row 12 for i = 24, so this line starts one row below the row 3 line,
                // which already covers column 17.
                for (int i = 16; i < 25; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 2;
                    trap[i].x = 32 * 17;
                    trap[i].y = 32 * (i + 4 - 16);
                }

                // Two blocks at columns 9 and 10 on row 6, then six at columns 7 to 12 on row 10
                // (i = 2 gives 2 + 7 - 2 = 7).
                for (int i = 0; i < 2; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 9);
                    block[i].y = 32 * 6;
                }
                for (int i = 2; i < 8; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 7 - 2);
                    block[i].y = 32 * 10;
                }

                // Here the zombies are set after the traps and blocks. The order between these
                // groups does not matter, because each group writes a different array.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 10;
                enemy[0].y = 32 * 4;
                enemy[1].x = 32 * 11;
                enemy[1].y = 32 * 8;
                enemy[2].x = 32 * 13;
                enemy[2].y = 32 * 10;
                player.stageenemy = 3;
                player.stageenemyd = 3;
            }
            else if (player.stage == 4)
            {
                // Stage 4 places obj[0] at column 4 and obj[1] at column 3, row 7.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 4;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 3;
                obj[1].y = 32 * 7;

                // A stage with no zombies still sets both counters, to 0, so the previous stage's
                // values do not remain.
                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Thirteen kind 2 blocks make row 9 from column 2 to column 14. The two lines
                // after the loop then lift slots 6 and 7 (columns 8 and 9) to row 8. The loop must
                // run first, since it writes y for those slots too.
                for (int i = 0; i < 13; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 9;
                }
                block[6].y = 32 * 8;
                block[7].y = 32 * 8;

                // Slot 13 is skipped. Slots 14 and 15 are kind 2 at columns 16 and 17 on row 12,
                // and slot 16 is one more at column 7, row 10.
                block[14].state = 1;
                block[14].kind = 2;
                block[14].x = 32 * 16;
                block[14].y = 32 * 12;
                block[15].state = 1;
                block[15].kind = 2;
                block[15].x = 32 * 17;
                block[15].y = 32 * 12;

                block[16].state = 1;
                block[16].kind = 2;
                block[16].x = 32 * 7;
                block[16].y = 32 * 10;

                // Five kind 2 traps with dir 1. x = 32 * (i * 2 + 7) places them on every second
                // column, 7, 9, 11, 13 and 15, all on row 12.
                for (int i = 0; i < 5; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].x = 32 * (i * 2 + 7);
                    trap[i].y = 32 * 12;
                    // Every kind 2 trap in these layouts pairs its dir with ox and oy in the same
                    // way. dir 1 takes ox = 42 and dir 2 takes ox = 566, both with oy equal to y.
                    // dir 3 and dir 4 take ox equal to x, with oy = 74 for dir 3 and 406 for dir
                    // 4. A new kind 2 trap that keeps this pairing matches all the others.
                    trap[i].ox = 42;
                    trap[i].oy = 32 * 12;
                }
                // Trap 3 (column 13) moves up to row 11. Both y and oy change, so oy still matches
                // y.
                trap[3].y = 32 * 11;
                trap[3].oy = 32 * 11;

                // Slots 5 to 12 get state, kind, dir and ox in one loop. Each one's position is
                // then written by hand below, with oy set to its y.
                for (int i = 5; i < 13; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[5].x = 32 * 17;
                trap[5].y = 32 * 11;
                trap[5].oy = 32 * 11;

                trap[6].x = 32 * 14;
                trap[6].y = 32 * 7;
                trap[6].oy = 32 * 7;

                trap[7].x = 32 * 13;
                trap[7].y = 32 * 6;
                trap[7].oy = 32 * 6;

                trap[8].x = 32 * 11;
                trap[8].y = 32 * 7;
                trap[8].oy = 32 * 7;

                trap[9].x = 32 * 9;
                trap[9].y = 32 * 5;
                trap[9].oy = 32 * 5;

                trap[10].x = 32 * 7;
                trap[10].y = 32 * 6;
                trap[10].oy = 32 * 6;

                trap[11].x = 32 * 6;
                trap[11].y = 32 * 7;
                trap[11].oy = 32 * 7;

                trap[12].x = 32 * 5;
                trap[12].y = 32 * 6;
                trap[12].oy = 32 * 6;
            }
            else if (player.stage == 5)
            {
                // Stage 5 has obj[0] at column 4 and no obj[1].
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 4;
                obj[0].y = 32 * 11;

                // Three kind 1 zombies, all at column 15, on rows 4, 7 and 11.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 15;
                enemy[0].y = 32 * 4;
                enemy[1].x = 32 * 15;
                enemy[1].y = 32 * 7;
                enemy[2].x = 32 * 15;
                enemy[2].y = 32 * 11;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Blocks 0 and 1 are kind 1 at columns 2 and 3 on row 11; slots 2 and 3 are kind 2
                // at columns 5 and 6 on row 9.
                for (int i = 0; i < 2; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 11;
                }
                for (int i = 2; i < 4; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 5 - 2);
                    block[i].y = 32 * 9;
                }
                // Slot 4 is skipped. Slots 5 to 9 put kind 2 blocks at columns 13 to 17 on row 9
                // (i = 5 gives 5 + 13 - 5 = 13).
                for (int i = 5; i < 10; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 13 - 5);
                    block[i].y = 32 * 9;
                }
                // Twelve kind 2 blocks fill row 6 from column 6 to column 17. The line after the
                // loop turns slot 15, at column 11, into kind 1, so the loop has to run before it.
                for (int i = 10; i < 22; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 6 - 10);
                    block[i].y = 32 * 6;
                }
                block[15].kind = 1;

                // Block 22 is a lone kind 1 block at column 2, row 7.
                block[22].state = 1;
                block[22].kind = 1;
                block[22].x = 32 * 2;
                block[22].y = 32 * 7;
                // Three kind 2 traps, all dir 1 with ox 42; each position is set by hand with oy
                // equal to y.
                for (int i = 0; i < 3; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[0].x = 32 * 10;
                trap[0].y = 32 * 11;
                trap[0].oy = 32 * 11;

                trap[1].x = 32 * 6;
                trap[1].y = 32 * 7;
                trap[1].oy = 32 * 7;

                trap[2].x = 32 * 15;
                trap[2].y = 32 * 4;
                trap[2].oy = 32 * 4;
            }
            else if (player.stage == 6)
            {
                // Stage 6 places obj[1] at column 16, row 3, and has no zombies.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 3;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Thirteen kind 1 dir 4 traps cover row 12 from column 5 to column 17.
                for (int i = 0; i < 13; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 5);
                    trap[i].y = 32 * 12;
                }
                // Three kind 2 dir 1 traps with ox 42, placed one by one at columns 5, 10 and 13.
                for (int i = 13; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[13].x = 32 * 5;
                trap[13].y = 32 * 6;
                trap[13].oy = 32 * 6;

                trap[14].x = 32 * 10;
                trap[14].y = 32 * 7;
                trap[14].oy = 32 * 7;

                trap[15].x = 32 * 13;
                trap[15].y = 32 * 4;
                trap[15].oy = 32 * 4;

                // Two kind 2 blocks at columns 16 and 17 on row 5, two rows below obj[1].
                for (int i = 0; i < 2; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 16);
                    block[i].y = 32 * 5;
                }
                // Thirteen kind 3 blocks, slots 2 to 14, get state, kind and dir 1 in the loop.
                // Each then gets its own x and y with oy equal to y: three on row 11, one at
                // column 17 row 9, three on row 8, one at column 2 row 6 and five on row 5.
                for (int i = 2; i < 15; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 3;
                    block[i].dir = 1;
                }
                block[2].x = 32 * 5;
                block[2].y = 32 * 11;
                block[2].oy = 32 * 11;

                block[3].x = 32 * 10;
                block[3].y = 32 * 11;
                block[3].oy = 32 * 11;

                block[4].x = 32 * 15;
                block[4].y = 32 * 11;
                block[4].oy = 32 * 11;

                block[5].x = 32 * 17;
                block[5].y = 32 * 9;
                block[5].oy = 32 * 9;

                block[6].x = 32 * 15;
                block[6].y = 32 * 8;
                block[6].oy = 32 * 8;

                block[7].x = 32 * 10;
                block[7].y = 32 * 8;
                block[7].oy = 32 * 8;

                block[8].x = 32 * 5;
                block[8].y = 32 * 8;
                block[8].oy = 32 * 8;

                block[9].x = 32 * 2;
                block[9].y = 32 * 6;
                block[9].oy = 32 * 6;

                block[10].x = 32 * 5;
                block[10].y = 32 * 5;
                block[10].oy = 32 * 5;

                block[11].x = 32 * 7;
                block[11].y = 32 * 5;
                block[11].oy = 32 * 5;

                block[12].x = 32 * 9;
                block[12].y = 32 * 5;
                block[12].oy = 32 * 5;

                block[13].x = 32 * 12;
                block[13].y = 32 * 5;
                block[13].oy = 32 * 5;

                block[14].x = 32 * 15;
                block[14].y = 32 * 5;
                block[14].oy = 32 * 5;
            }
            else if (player.stage == 7)
            {
                // Stage 7 has obj[0] at column 2 and no obj[1].
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;

                // Four kind 1 zombies share row 5 at columns 7 to 10. y is set inside the loop, so
                // only x is written per slot afterwards.
                for (int i = 0; i < 4; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                    enemy[i].y = 32 * 5;
                }
                enemy[0].x = 32 * 7;
                enemy[1].x = 32 * 8;
                enemy[2].x = 32 * 9;
                enemy[3].x = 32 * 10;
                // Four zombies, so both counters are 4.
                player.stageenemy = 4;
                player.stageenemyd = 4;

                // Twelve kind 1 dir 4 traps fill row 12 from column 6 to column 17.
                for (int i = 0; i < 12; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 6);
                    trap[i].y = 32 * 12;
                }

                // Five kind 2 blocks stack down column 5 from row 6 to row 10.
                for (int i = 0; i < 5; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 5;
                    block[i].y = 32 * (i + 6);
                }

                block[5].state = 0;
                block[6].state = 0;
                block[7].state = 0;

                // Twelve blocks line row 10 from column 6 to column 17, each with dir 1 and oy
                // equal to y. After the loop, slots 8 and 9 (columns 6 and 7) become kind 3. Their
                // dir and oy are already right, because the loop set them for all twelve.
                for (int i = 8; i < 20; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 6 - 8);
                    block[i].y = 32 * 10;
                    block[i].oy = 32 * 10;
                }
                block[8].kind = 3;
                block[9].kind = 3;

                // Blocks 20 and 21 are kind 3 at column 4, on rows 10 and 8, one column before the
                // column of kind 2 blocks.
                block[20].state = 1;
                block[20].kind = 3;
                block[20].dir = 1;
                block[20].x = 32 * 4;
                block[20].y = 32 * 10;
                block[20].oy = 32 * 10;

                block[21].state = 1;
                block[21].kind = 3;
                block[21].dir = 1;
                block[21].x = 32 * 4;
                block[21].y = 32 * 8;
                block[21].oy = 32 * 8;

                // The same pattern again on row 7. Slots 22 to 33 cover columns 6 to 17, and the
                // last three, at columns 15 to 17, become kind 3 after the loop.
                for (int i = 22; i < 34; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 6 - 22);
                    block[i].y = 32 * 7;
                    block[i].oy = 32 * 7;
                }

                block[31].kind = 3;
                block[32].kind = 3;
                block[33].kind = 3;
            }
            else if (player.stage == 8)
            {
                // Stage 8 places obj[0] at column 2 and obj[1] at column 16, row 3, and has no
                // zombies.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 3;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Thirteen kind 1 dir 4 traps. The loop sets only state, kind and dir, and each
                // slot then gets its own spot: one per column from 5 to 17, on rows 6 to 12.
                for (int i = 0; i < 13; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                }
                trap[0].x = 32 * 5;
                trap[0].y = 32 * 12;
                trap[1].x = 32 * 6;
                trap[1].y = 32 * 11;
                trap[2].x = 32 * 7;
                trap[2].y = 32 * 10;
                trap[3].x = 32 * 8;
                trap[3].y = 32 * 10;
                trap[4].x = 32 * 9;
                trap[4].y = 32 * 6;
                trap[5].x = 32 * 10;
                trap[5].y = 32 * 12;
                trap[6].x = 32 * 11;
                trap[6].y = 32 * 8;
                trap[7].x = 32 * 12;
                trap[7].y = 32 * 10;
                trap[8].x = 32 * 13;
                trap[8].y = 32 * 11;
                trap[9].x = 32 * 14;
                trap[9].y = 32 * 12;
                trap[10].x = 32 * 15;
                trap[10].y = 32 * 11;
                trap[11].x = 32 * 16;
                trap[11].y = 32 * 11;
                trap[12].x = 32 * 17;
                trap[12].y = 32 * 10;
                // Three kind 2 dir 1 traps with ox 42, at columns 6, 10 and 14.
                for (int i = 13; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[13].x = 32 * 6;
                trap[13].y = 32 * 6;
                trap[13].oy = 32 * 6;

                trap[14].x = 32 * 10;
                trap[14].y = 32 * 5;
                trap[14].oy = 32 * 5;

                trap[15].x = 32 * 14;
                trap[15].y = 32 * 5;
                trap[15].oy = 32 * 5;

                // Kind 2 blocks at columns 16 and 17 on row 5, two rows below obj[1], the same as
                // in stage 6.
                for (int i = 0; i < 2; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 16);
                    block[i].y = 32 * 5;
                }
                // Twelve kind 2 blocks on row 12 from column 6 to column 17. The lines after the
                // loop switch off slots 6 and 10, leaving gaps at columns 10 and 14.
                for (int i = 2; i < 14; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 6 - 2);
                    block[i].y = 32 * 12;
                }
                block[6].state = 0;
                block[10].state = 0;

                // Eleven kind 2 blocks on row 11 from column 7 to column 17. Slots 17 and 20 to 23
                // are then switched off, opening column 10 and columns 13 to 16 (i = 20 gives 20 +
                // 7 - 14 = 13).
                for (int i = 14; i < 25; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 7 - 14);
                    block[i].y = 32 * 11;
                }
                block[17].state = 0;
                block[20].state = 0;
                block[21].state = 0;
                block[22].state = 0;
                block[23].state = 0;
                // Four kind 2 blocks down column 9, rows 7 to 10, then two down column 11, rows 9
                // and 10.
                for (int i = 25; i < 29; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 9;
                    block[i].y = 32 * (i + 7 - 25);
                }
                for (int i = 29; i < 31; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 9 - 29);
                }
                // Six kind 4 blocks with dir 1, each placed by hand with oy equal to y.
                for (int i = 31; i < 37; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                }
                block[31].x = 32 * 5;
                block[31].y = 32 * 11;
                block[31].oy = 32 * 11;

                block[32].x = 32 * 8;
                block[32].y = 32 * 9;
                block[32].oy = 32 * 9;

                block[33].x = 32 * 10;
                block[33].y = 32 * 11;
                block[33].oy = 32 * 11;

                block[34].x = 32 * 14;
                block[34].y = 32 * 11;
                block[34].oy = 32 * 11;

                block[35].x = 32 * 16;
                block[35].y = 32 * 10;
                block[35].oy = 32 * 10;

                block[36].x = 32 * 15;
                block[36].y = 32 * 6;
                block[36].oy = 32 * 6;
            }
            else if (player.stage == 9)
            {
                // Stage 9 sets no objects, so only zombies, traps and blocks are placed.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 4;
                enemy[0].y = 32 * 5;
                enemy[1].x = 32 * 15;
                enemy[1].y = 32 * 6;
                enemy[2].x = 32 * 10;
                enemy[2].y = 32 * 12;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Two kind 1 dir 3 traps at columns 9 and 10 on row 3, between the two block
                // columns below.
                for (int i = 0; i < 2; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 9);
                    trap[i].y = 32 * 3;
                }

                // Two kind 2 columns of eight, at columns 8 and 11, running from row 3 to row 10.
                for (int i = 0; i < 8; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 8;
                    block[i].y = 32 * (i + 3);
                }
                for (int i = 8; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 3 - 8);
                }
                // Switching off slots 1, 2, 3 and 7 opens rows 4 to 6 and row 10 of column 8.
                block[1].state = 0;
                block[2].state = 0;
                block[3].state = 0;
                block[7].state = 0;

                // In column 11, slot 12 moves from row 7 to row 11, slot 13 from row 8 to row 12,
                // and slot 14 (row 9) is switched off. These edits run after the loop, which would
                // otherwise overwrite them.
                block[12].y = 32 * 11;
                block[13].y = 32 * 12;
                block[14].state = 0;

                // Kind 1 ledges with dir 1 and oy equal to y: four at columns 2 to 5 on row 8,
                // then four at columns 14 to 17 on row 9.
                for (int i = 16; i < 20; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 2 - 16);
                    block[i].y = 32 * 8;
                    block[i].oy = 32 * 8;
                }
                for (int i = 20; i < 24; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 14 - 20);
                    block[i].y = 32 * 9;
                    block[i].oy = 32 * 9;
                }
                // Eight kind 4 blocks in pairs: columns 9 and 10 on rows 12, 9 and 6, then columns
                // 12 and 13 on row 12.
                for (int i = 24; i < 26; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 9 - 24);
                    block[i].y = 32 * 12;
                    block[i].oy = 32 * 12;
                }
                for (int i = 26; i < 28; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 9 - 26);
                    block[i].y = 32 * 9;
                    block[i].oy = 32 * 9;
                }
                for (int i = 28; i < 30; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 9 - 28);
                    block[i].y = 32 * 6;
                    block[i].oy = 32 * 6;
                }
                for (int i = 30; i < 32; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 12 - 30);
                    block[i].y = 32 * 12;
                    block[i].oy = 32 * 12;
                }
            }
            else if (player.stage == 10)
            {
                // Stage 10 places obj[0] at column 3 and obj[1] at column 16, row 4, and has no
                // zombies.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 4;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Six kind 3 blocks with dir 1 start on row 9 with oy equal to y. Most are then
                // moved, and block 4 becomes kind 4.
                for (int i = 0; i < 6; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 3;
                    block[i].dir = 1;
                    block[i].y = 32 * 9;
                    block[i].oy = 32 * 9;
                }
                // Slot 0 gets x = 96 here, but the lines further down move it to column 15, row 6.
                // Because those run last, its final place is column 15, row 6.
                block[0].x = 32 * 3;
                block[1].x = 32 * 6;
                block[2].x = 32 * 9;
                block[3].x = 32 * 12;
                // Block 4 becomes kind 4 at column 16, row 11, and block 5 moves to column 3, row
                // 7. Each move writes oy with y, keeping the two equal.
                block[4].kind = 4;
                block[4].x = 32 * 16;
                block[4].y = 32 * 11;
                block[4].oy = 32 * 11;
                block[5].x = 32 * 3;
                block[5].y = 32 * 7;
                block[5].oy = 32 * 7;

                // Six more kind 3 blocks start on row 5. Slot 9 then drops to row 6, slot 6 is
                // switched off further down, and slots 10 and 11 are changed to another kind.
                for (int i = 6; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 3;
                    block[i].dir = 1;
                    block[i].y = 32 * 5;
                    block[i].oy = 32 * 5;
                }
                block[6].x = 32 * 3;
                block[7].x = 32 * 6;
                block[8].x = 32 * 9;
                block[9].x = 32 * 12;
                block[9].y = 32 * 6;
                block[9].oy = 32 * 6;

                // Slots 10 and 11 become kind 2 at columns 16 and 17 on row 6, two rows below
                // obj[1].
                block[10].kind = 2;
                block[10].x = 32 * 16;
                block[10].y = 32 * 6;

                block[11].kind = 2;
                block[11].x = 32 * 17;
                block[11].y = 32 * 6;

                block[0].x = 32 * 15;
                block[0].y = 32 * 6;
                block[0].oy = 32 * 6;

                // The loop placed block 6 at column 3, row 5; switching it off here leaves slot 6
                // holding a position with state 0.
                block[6].state = 0;

                // Eight kind 2 traps, each with its own dir. The loop sets only state and kind, so
                // every one of them has dir, x, y, ox and oy written below.
                for (int i = 0; i < 8; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                }
                // Traps 0 to 7 sit on rows 11 and 12 between columns 6 and 15. dir 1 traps take ox
                // 42 and dir 2 traps take ox 566, each with oy equal to y.
                trap[0].dir = 1;
                trap[0].x = 32 * 6;
                trap[0].y = 32 * 11;
                trap[0].ox = 42;
                trap[0].oy = 32 * 11;

                trap[1].dir = 2;
                trap[1].x = 32 * 7;
                trap[1].y = 32 * 12;
                trap[1].ox = 566;
                trap[1].oy = 32 * 12;

                trap[2].dir = 1;
                trap[2].x = 32 * 9;
                trap[2].y = 32 * 11;
                trap[2].ox = 42;
                trap[2].oy = 32 * 11;

                trap[3].dir = 2;
                trap[3].x = 32 * 10;
                trap[3].y = 32 * 12;
                trap[3].ox = 566;
                trap[3].oy = 32 * 12;
                trap[4].dir = 2;
                trap[4].x = 32 * 12;
                trap[4].y = 32 * 11;
                trap[4].ox = 566;
                trap[4].oy = 32 * 11;

                trap[5].dir = 2;
                trap[5].x = 32 * 13;
                trap[5].y = 32 * 11;
                trap[5].ox = 566;
                trap[5].oy = 32 * 11;

                trap[6].dir = 1;
                trap[6].x = 32 * 14;
                trap[6].y = 32 * 12;
                trap[6].ox = 42;
                trap[6].oy = 32 * 12;

                trap[7].dir = 1;
                trap[7].x = 32 * 15;
                trap[7].y = 32 * 12;
                trap[7].ox = 42;
                trap[7].oy = 32 * 12;
                // Slots 8 to 13 mix dir 4, dir 3 and dir 1. A dir 4 trap has ox equal to x and oy
                // = 32 * 12 + 22 = 406; a dir 3 trap also has ox equal to x, with its own fixed
                // oy.
                for (int i = 8; i < 14; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                }
                trap[8].dir = 4;
                trap[8].x = 32 * 14;
                trap[8].y = 32 * 7;
                trap[8].ox = 32 * 14;
                trap[8].oy = 32 * 12 + 22;

                trap[9].dir = 3;
                trap[9].x = 32 * 12;
                trap[9].y = 32 * 7;
                trap[9].ox = 32 * 12;
                trap[9].oy = 32 * 2 + 10;

                trap[10].dir = 4;
                trap[10].x = 32 * 10;
                trap[10].y = 32 * 7;
                trap[10].ox = 32 * 10;
                trap[10].oy = 32 * 12 + 22;

                trap[11].dir = 1;
                trap[11].x = 32 * 9;
                trap[11].y = 32 * 8;
                trap[11].ox = 42;
                trap[11].oy = 32 * 8;

                trap[12].dir = 4;
                trap[12].x = 32 * 7;
                trap[12].y = 32 * 7;
                trap[12].ox = 32 * 7;
                trap[12].oy = 32 * 12 + 22;

                trap[13].dir = 1;
                trap[13].x = 32 * 6;
                trap[13].y = 32 * 8;
                trap[13].ox = 42;
                trap[13].oy = 32 * 8;
                // Six more kind 2 traps, slots 14 to 19, on rows 3 to 7. Trap 15 is the only dir 4
                // trap in this group, with ox = 96 and oy = 406.
                for (int i = 14; i < 20; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                }
                trap[14].dir = 2;
                trap[14].x = 32 * 4;
                trap[14].y = 32 * 7;
                trap[14].ox = 566;
                trap[14].oy = 32 * 7;

                trap[15].dir = 4;
                trap[15].x = 32 * 3;
                trap[15].y = 32 * 6;
                trap[15].ox = 32 * 3;
                trap[15].oy = 32 * 12 + 22;

                trap[16].dir = 2;
                trap[16].x = 32 * 5;
                trap[16].y = 32 * 4;
                trap[16].ox = 566;
                trap[16].oy = 32 * 4;

                trap[17].dir = 1;
                trap[17].x = 32 * 9;
                trap[17].y = 32 * 4;
                trap[17].ox = 42;
                trap[17].oy = 32 * 4;

                trap[18].dir = 1;
                trap[18].x = 32 * 14;
                trap[18].y = 32 * 4;
                trap[18].ox = 42;
                trap[18].oy = 32 * 4;

                trap[19].dir = 1;
                trap[19].x = 32 * 14;
                trap[19].y = 32 * 3;
                trap[19].ox = 42;
                trap[19].oy = 32 * 3;
            }
            else if (player.stage == 11)
            {
                // Stage 11 sets no objects. Eight kind 1 zombies stand side by side on row 4 at
                // columns 6 to 13, so both counters are 8, the most of any stage.
                for (int i = 0; i < 8; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                    enemy[i].x = 32 * (i + 6);
                    enemy[i].y = 32 * 4;
                }
                player.stageenemy = 8;
                player.stageenemyd = 8;

                // Sixteen kind 1 dir 3 traps cover row 3 from column 2 to column 17, one row above
                // the zombies.
                for (int i = 0; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 2);
                    trap[i].y = 32 * 3;
                }
                // Three kind 2 dir 4 traps on row 7 with oy 406. Each ox equals its x, at columns
                // 6, 10 and 14.
                for (int i = 16; i < 19; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 4;
                    trap[i].y = 32 * 7;
                    trap[i].oy = 32 * 12 + 22;
                }
                trap[16].x = 32 * 6;
                trap[16].ox = 32 * 6;

                trap[17].x = 32 * 10;
                trap[17].ox = 32 * 10;

                trap[18].x = 32 * 14;
                trap[18].ox = 32 * 14;

                // Kind 2, not 1: this row spans the whole field, and as a solid row it kept the
                // eight zombies above it out of the hero's reach. From a lift's top (row 9) the
                // hero jumps up through it.
                for (int i = 0; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 6;
                }
                // Three kind 4 blocks with dir 1 on row 12, at the same columns 6, 10 and 14 as
                // the three dir 4 traps.
                for (int i = 16; i < 19; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].y = 32 * 12;
                    block[i].oy = 32 * 12;
                }

                block[16].x = 32 * 6;
                block[17].x = 32 * 10;
                block[18].x = 32 * 14;
            }
            else if (player.stage == 12)
            {
                // Stage 12 places obj[0] at column 3 and obj[1] at column 8, row 4, and has no
                // zombies.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 8;
                obj[1].y = 32 * 4;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Stage 12 is built mostly from kind 5 blocks in groups of four, each loop filling
                // part of one column or one row. Slots 0 to 3, for example, fill column 8 from row
                // 3 to row 6.
                for (int i = 0; i < 4; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 8;
                    block[i].y = 32 * (i + 3);
                }
                for (int i = 4; i < 8; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 9;
                    block[i].y = 32 * (i + 3 - 4);
                }
                // Slots 8 to 15 fill columns 5 and 6 from row 9 to row 12 (i = 8 gives 8 + 9 - 8 =
                // 9).
                for (int i = 8; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 5;
                    block[i].y = 32 * (i + 9 - 8);
                }
                for (int i = 12; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 6;
                    block[i].y = 32 * (i + 9 - 12);
                }
                // Slots 16 to 23 fill rows 11 and 12 at columns 9 to 12, and slots 24 to 35 fill
                // rows 10, 11 and 12 at columns 14 to 17.
                for (int i = 16; i < 20; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 9 - 16);
                    block[i].y = 32 * 11;
                }
                for (int i = 20; i < 24; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 9 - 20);
                    block[i].y = 32 * 12;
                }
                for (int i = 24; i < 28; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 14 - 24);
                    block[i].y = 32 * 10;
                }
                for (int i = 28; i < 32; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 14 - 28);
                    block[i].y = 32 * 11;
                }
                for (int i = 32; i < 36; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 14 - 32);
                    block[i].y = 32 * 12;
                }
                // Slots 36 to 59 add six more four-block columns from row 3 to row 6, at columns
                // 10, 16, 17, 11, 2 and 3, in that slot order.
                for (int i = 36; i < 40; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 10;
                    block[i].y = 32 * (i + 3 - 36);
                }
                for (int i = 40; i < 44; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 16;
                    block[i].y = 32 * (i + 3 - 40);
                }
                for (int i = 44; i < 48; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 17;
                    block[i].y = 32 * (i + 3 - 44);
                }
                for (int i = 48; i < 52; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 3 - 48);
                }
                for (int i = 52; i < 56; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 2;
                    block[i].y = 32 * (i + 3 - 52);
                }
                for (int i = 56; i < 60; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 3;
                    block[i].y = 32 * (i + 3 - 56);
                }
                // Block 60 is kind 4 at column 15, row 10, and blocks 61 and 62 are kind 3 at
                // columns 16 and 15 on row 6. Each of the three gets dir 1 and oy equal to y.
                block[60].state = 1;
                block[60].kind = 4;
                block[60].dir = 1;
                block[60].y = 32 * 10;
                block[60].oy = 32 * 10;
                block[60].x = 32 * 15;

                block[61].state = 1;
                block[61].kind = 3;
                block[61].dir = 1;
                block[61].y = 32 * 6;
                block[61].oy = 32 * 6;
                // 16 * 32 is the same value as 32 * 16, 512; the order of the factors makes no
                // difference.
                block[61].x = 16 * 32;

                block[62].state = 1;
                block[62].kind = 3;
                block[62].dir = 1;
                block[62].y = 32 * 6;
                block[62].oy = 32 * 6;
                block[62].x = 15 * 32;

                // Blocks 63 to 66 are kind 2 at columns 8 to 11 on row 6. Unlike the kind 3 and
                // kind 4 blocks, they get no oy.
                block[63].state = 1;
                block[63].kind = 2;
                block[63].dir = 1;
                block[63].y = 32 * 6;
                block[63].x = 8 * 32;

                block[64].state = 1;
                block[64].kind = 2;
                block[64].dir = 1;
                block[64].y = 32 * 6;
                block[64].x = 9 * 32;

                block[65].state = 1;
                block[65].kind = 2;
                block[65].dir = 1;
                block[65].y = 32 * 6;
                block[65].x = 10 * 32;

                block[66].state = 1;
                block[66].kind = 2;
                block[66].dir = 1;
                block[66].y = 32 * 6;
                block[66].x = 11 * 32;
                // Slots 67 to 70 fill column 15 from row 3 to row 6; slot 70 is the highest block
                // index any stage uses.
                for (int i = 67; i < 71; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 15 * 32;
                    block[i].y = 32 * (i + 3 - 67);
                }

                // Four kind 1 dir 4 traps on row 12 at columns 9 to 12.
                for (int i = 0; i < 4; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 9);
                    trap[i].y = 32 * 12;
                }
                // Three kind 2 traps: two on row 11 at columns 6 and 15, with dir 1 and dir 2 and
                // the matching ox of 42 or 566, and one dir 1 trap on row 4 at column 11.
                for (int i = 4; i < 7; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                }
                trap[4].dir = 1;
                trap[4].x = 32 * 6;
                trap[4].y = 32 * 11;
                trap[4].ox = 42;
                trap[4].oy = 32 * 11;

                trap[5].dir = 2;
                trap[5].x = 32 * 15;
                trap[5].y = 32 * 11;
                trap[5].ox = 566;
                trap[5].oy = 32 * 11;

                trap[6].dir = 1;
                trap[6].x = 11 * 32;
                trap[6].y = 32 * 4;
                trap[6].ox = 42;
                trap[6].oy = 32 * 4;
            }
            else if (player.stage == 13)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;

                // Four kind 1 zombies: two on row 12 at columns 10 and 13, and two on row 3 at
                // columns 3 and 16.
                for (int i = 0; i < 4; i++)
                {
                    enemy[i].kind = 1;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 13;
                enemy[0].y = 32 * 12;
                enemy[1].x = 32 * 10;
                enemy[1].y = 32 * 12;
                enemy[2].x = 32 * 16;
                enemy[2].y = 32 * 3;
                enemy[3].x = 32 * 3;
                enemy[3].y = 32 * 3;
                player.stageenemy = 4;
                player.stageenemyd = 4;

                // Kind 5 blocks three high: each loop fills one column from row 3 to row 5. The
                // top groups cover columns 2 to 4, 8 to 11 and 15 to 17.
                for (int i = 0; i < 3; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 2;
                    block[i].y = 32 * (i + 3);
                }
                for (int i = 3; i < 6; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 3;
                    block[i].y = 32 * (i + 3 - 3);
                }
                for (int i = 6; i < 9; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 4;
                    block[i].y = 32 * (i + 3 - 6);
                }
                for (int i = 9; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 8;
                    block[i].y = 32 * (i + 3 - 9);
                }
                for (int i = 12; i < 15; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 9;
                    block[i].y = 32 * (i + 3 - 12);
                }
                for (int i = 15; i < 18; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 10;
                    block[i].y = 32 * (i + 3 - 15);
                }
                for (int i = 18; i < 21; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 3 - 18);
                }
                for (int i = 21; i < 24; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 15;
                    block[i].y = 32 * (i + 3 - 21);
                }
                for (int i = 24; i < 27; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 16;
                    block[i].y = 32 * (i + 3 - 24);
                }
                for (int i = 27; i < 30; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 17;
                    block[i].y = 32 * (i + 3 - 27);
                }
                // From slot 30 the loops switch to rows 10 to 12 (i + 10 - 30 gives 10 for i =
                // 30), covering columns 12 to 14 and then 9 to 11.
                for (int i = 30; i < 33; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 12;
                    block[i].y = 32 * (i + 10 - 30);
                }
                for (int i = 33; i < 36; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 13;
                    block[i].y = 32 * (i + 10 - 33);
                }
                for (int i = 36; i < 39; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 14;
                    block[i].y = 32 * (i + 10 - 36);
                }
                for (int i = 39; i < 42; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 9;
                    block[i].y = 32 * (i + 10 - 39);
                }
                for (int i = 42; i < 45; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 10;
                    block[i].y = 32 * (i + 10 - 42);
                }
                for (int i = 45; i < 48; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 10 - 45);
                }

                // Kind 1 traps: dir 3 on row 3 at columns 5 to 7 and 12 to 14, which are the
                // columns between the top block groups, and dir 4 on row 12 at columns 15 to 17.
                for (int i = 0; i < 3; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 5);
                    trap[i].y = 32 * 3;
                }
                for (int i = 3; i < 6; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 12 - 3);
                    trap[i].y = 32 * 3;
                }
                for (int i = 6; i < 9; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 15 - 6);
                    trap[i].y = 32 * 12;
                }
            }
            else if (player.stage == 14)
            {
                // Stage 14 places obj[1] but not obj[0], so obj[0] stays at state 0 from the
                // reset. There are no zombies.
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 3;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Twelve kind 4 blocks with dir 1 fill row 11 from column 6 to column 17, with oy
                // equal to y.
                for (int i = 0; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 4;
                    block[i].dir = 1;
                    block[i].x = 32 * (i + 6);
                    block[i].y = 32 * 11;
                    block[i].oy = 32 * 11;
                }
                // Slots 12 to 18 share row 8, with dir 1 and oy set in the loop. Slot 12 then
                // becomes kind 4 at column 2, and the others stay kind 1 at columns 3, 6, 8, 11,
                // 14 and 16.
                for (int i = 12; i < 19; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].dir = 1;
                    block[i].y = 32 * 8;
                    block[i].oy = 32 * 8;
                }
                block[12].kind = 4;
                block[12].x = 32 * 2;

                block[13].x = 32 * 3;
                block[14].x = 32 * 6;
                block[15].x = 32 * 8;
                block[16].x = 32 * 11;
                block[17].x = 32 * 14;
                block[18].x = 32 * 16;
                // Fourteen kind 2 blocks cover row 5 from column 4 to column 17. Slots 19, 20, 25
                // and 26 are then changed to kind 1, at columns 4, 5, 10 and 11.
                for (int i = 19; i < 33; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 4 - 19);
                    block[i].y = 32 * 5;
                }
                block[19].kind = 1;
                block[20].kind = 1;
                block[25].kind = 1;
                block[26].kind = 1;

                // Three kind 5 blocks at columns 15 to 17 on row 4, each positioned after the
                // loop.
                for (int i = 33; i < 36; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                }
                block[33].x = 32 * 15;
                block[33].y = 32 * 4;
                block[34].x = 32 * 16;
                block[34].y = 32 * 4;
                block[35].x = 32 * 17;
                block[35].y = 32 * 4;
                // Fourteen kind 5 blocks on row 8 from column 2 to column 15, then four more on
                // row 10 at columns 9, 11, 12 and 13.
                for (int i = 36; i < 50; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 2 - 36);
                    block[i].y = 32 * 8;
                }
                for (int i = 50; i < 54; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 5;
                    block[i].y = 32 * 10;
                }
                block[50].x = 32 * 9;
                block[51].x = 32 * 11;
                block[52].x = 32 * 12;
                block[53].x = 32 * 13;
                // Twelve kind 1 dir 4 traps on row 12 from column 6 to column 17, the same columns
                // as the kind 4 row on row 11.
                for (int i = 0; i < 12; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 6);
                    trap[i].y = 32 * 12;
                }
                // Kind 2 dir 1 traps with ox 42. The loop puts slots 12 to 16 on row 3, then slot
                // 15 moves to row 4 and slot 16 to row 8, with oy following y each time.
                for (int i = 12; i < 17; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                    trap[i].y = 32 * 3;
                    trap[i].oy = 32 * 3;
                }
                trap[12].x = 32 * 4;
                trap[13].x = 32 * 7;
                trap[14].x = 32 * 10;
                trap[15].x = 32 * 12;
                trap[15].y = 32 * 4;
                trap[15].oy = 32 * 4;

                trap[16].x = 32 * 16;
                trap[16].y = 32 * 8;
                trap[16].oy = 32 * 8;

                // Six more kind 2 dir 1 traps, slots 17 to 22, each with its own position between
                // rows 3 and 7.
                for (int i = 17; i < 23; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[17].x = 32 * 4;
                trap[17].y = 32 * 6;
                trap[17].oy = 32 * 6;

                trap[18].x = 32 * 5;
                trap[18].y = 32 * 7;
                trap[18].oy = 32 * 7;

                trap[19].x = 32 * 8;
                trap[19].y = 32 * 6;
                trap[19].oy = 32 * 6;

                trap[20].x = 32 * 11;
                trap[20].y = 32 * 7;
                trap[20].oy = 32 * 7;

                trap[21].x = 32 * 13;
                trap[21].y = 32 * 7;
                trap[21].oy = 32 * 7;

                trap[22].x = 32 * 12;
                trap[22].y = 32 * 3;
                trap[22].oy = 32 * 3;
            }
            else if (player.stage == 15)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;

                // The loop makes five zombies kind 2 with dir 2, and the lines after it turn slots
                // 0 and 3 back to kind 1. The final kinds run 1, 2, 2, 1, 2. Stage 15 is the first
                // stage in number order with kind 2 zombies.
                for (int i = 0; i < 5; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 2;
                }
                enemy[0].x = 32 * 3;
                enemy[0].y = 32 * 4;
                enemy[0].kind = 1;
                enemy[1].x = 32 * 9;
                enemy[1].y = 32 * 6;
                enemy[2].x = 32 * 15;
                enemy[2].y = 32 * 8;
                enemy[3].x = 32 * 15;
                enemy[3].y = 32 * 4;
                enemy[3].kind = 1;
                enemy[4].x = 32 * 3;
                enemy[4].y = 32 * 8;
                player.stageenemy = 5;
                player.stageenemyd = 5;

                // Sixteen kind 1 dir 3 traps cover row 3 from column 2 to column 17.
                for (int i = 0; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 2);
                    trap[i].y = 32 * 3;
                }

                // Five runs of kind 1 blocks, five or six long: row 6 at columns 2 to 6 and 13 to
                // 17, row 8 at columns 7 to 12, and row 10 at columns 13 to 17 and 2 to 6.
                for (int i = 0; i < 5; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 6;
                }
                for (int i = 5; i < 11; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 7 - 5);
                    block[i].y = 32 * 8;
                }
                for (int i = 11; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 13 - 11);
                    block[i].y = 32 * 10;
                }
                for (int i = 16; i < 21; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 13 - 16);
                    block[i].y = 32 * 6;
                }
                for (int i = 21; i < 26; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2 - 21);
                    block[i].y = 32 * 10;
                }
            }
            else if (player.stage == 16)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 4;

                // Stages 16, 17, 19, 21 and 23 give their zombies kind 2 with dir 1; every earlier
                // stage with zombies used dir 2.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 1;
                }
                enemy[0].x = 32 * 5;
                enemy[0].y = 32 * 12;
                enemy[1].x = 32 * 6;
                enemy[1].y = 32 * 6;
                enemy[2].x = 32 * 14;
                enemy[2].y = 32 * 12;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Kind 1 blocks: row 9 at columns 2 to 7 and row 10 at columns 9 to 17.
                for (int i = 0; i < 6; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 9;
                }
                for (int i = 6; i < 15; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 9 - 6);
                    block[i].y = 32 * 10;
                }
                // A kind 2 column at column 8 from row 5 to row 12, plus two kind 2 blocks at
                // columns 16 and 17 on row 6.
                for (int i = 15; i < 23; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 8;
                    block[i].y = 32 * (i + 5 - 15);
                }
                block[23].state = 1;
                block[23].kind = 2;
                block[23].x = 32 * 16;
                block[23].y = 32 * 6;

                block[24].state = 1;
                block[24].kind = 2;
                block[24].x = 32 * 17;
                block[24].y = 32 * 6;
            }
            else if (player.stage == 17)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;
                // obj[1] and obj[2] are kind 3 with dir 0, at the two ends of row 12, columns 2
                // and 17. Kind 3 objects appear only in stages 17, 18 and 22.
                obj[1].state = 1;
                obj[1].kind = 3;
                obj[1].dir = 0;
                obj[1].x = 32 * 2;
                obj[1].y = 32 * 12;
                obj[2].state = 1;
                obj[2].kind = 3;
                obj[2].dir = 0;
                obj[2].x = 32 * 17;
                obj[2].y = 32 * 12;

                // Three kind 2 zombies along row 12 at columns 10, 13 and 16.
                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 1;
                }
                enemy[0].x = 32 * 10;
                enemy[0].y = 32 * 12;
                enemy[1].x = 32 * 13;
                enemy[1].y = 32 * 12;
                enemy[2].x = 32 * 16;
                enemy[2].y = 32 * 12;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Two kind 2 dir 1 traps on row 4, at columns 5 and 14.
                for (int i = 0; i < 2; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[0].x = 32 * 5;
                trap[0].y = 32 * 4;
                trap[0].oy = 32 * 4;

                trap[1].x = 32 * 14;
                trap[1].y = 32 * 4;
                trap[1].oy = 32 * 4;

                // Sixteen kind 1 blocks make a full row 5 from column 2 to column 17.
                for (int i = 0; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 5;
                }
            }
            else if (player.stage == 18)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 9;
                obj[1].y = 32 * 5;
                // Six kind 3 objects, obj[2] to obj[7], each with dir 0. Five sit on row 12, and
                // obj[7] is at column 14, one row up from obj[6] in the same column.
                obj[2].state = 1;
                obj[2].kind = 3;
                obj[2].dir = 0;
                obj[2].x = 32 * 2;
                obj[2].y = 32 * 12;
                obj[3].state = 1;
                obj[3].kind = 3;
                obj[3].dir = 0;
                obj[3].x = 32 * 5;
                obj[3].y = 32 * 12;
                obj[4].state = 1;
                obj[4].kind = 3;
                obj[4].dir = 0;
                obj[4].x = 32 * 7;
                obj[4].y = 32 * 12;
                obj[5].state = 1;
                obj[5].kind = 3;
                obj[5].dir = 0;
                obj[5].x = 32 * 12;
                obj[5].y = 32 * 12;
                obj[6].state = 1;
                obj[6].kind = 3;
                obj[6].dir = 0;
                obj[6].x = 32 * 14;
                obj[6].y = 32 * 12;
                obj[7].state = 1;
                obj[7].kind = 3;
                obj[7].dir = 0;
                obj[7].x = 32 * 14;
                obj[7].y = 32 * 11;

                // No zombies in stage 18, so both counters are 0.
                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Stage 18 places no blocks. Two kind 1 dir 4 traps sit on row 12 at columns 9 and
                // 10, and two kind 2 dir 1 traps sit at column 9, row 10, and column 10, row 7.
                for (int i = 0; i < 2; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 9);
                    trap[i].y = 32 * 12;
                }
                for (int i = 2; i < 4; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[2].x = 32 * 9;
                trap[2].y = 32 * 10;
                trap[2].oy = 32 * 10;

                trap[3].x = 32 * 10;
                trap[3].y = 32 * 7;
                trap[3].oy = 32 * 7;
            }
            else if (player.stage == 19)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 3;
                obj[0].y = 32 * 11;

                for (int i = 0; i < 3; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 1;
                }
                enemy[0].x = 32 * 12;
                enemy[0].y = 32 * 3;
                enemy[1].x = 32 * 5;
                enemy[1].y = 32 * 5;
                enemy[2].x = 32 * 9;
                enemy[2].y = 32 * 5;
                player.stageenemy = 3;
                player.stageenemyd = 3;

                // Four kind 1 dir 1 traps run down column 2 from row 9 to row 12.
                for (int i = 0; i < 4; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 1;
                    trap[i].x = 32 * 2;
                    trap[i].y = 32 * (i + 9);
                }
                // Trap 4 is kind 3 with dir 2 at column 16, row 3. Kind 3 traps appear in stages
                // 19, 20, 22, 23 and 24, always starting at that spot with dir 2; only ox and oy
                // change, here 224 and 384.
                trap[4].state = 1;
                trap[4].kind = 3;
                trap[4].dir = 2;
                trap[4].x = 32 * 16;
                trap[4].y = 32 * 3;
                trap[4].ox = 32 * 7;
                trap[4].oy = 32 * 12;

                // Twelve kind 2 blocks on row 5 from column 6 to column 17, with slot 9 (column
                // 15) switched off after the loop.
                for (int i = 0; i < 12; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 6);
                    block[i].y = 32 * 5;
                }
                block[9].state = 0;

                // Eleven kind 2 blocks on row 8 from column 2 to column 12.
                for (int i = 12; i < 23; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2 - 12);
                    block[i].y = 32 * 8;
                }
            }
            else if (player.stage == 20)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 7;
                obj[1].y = 32 * 9;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // A kind 2 column at column 4 from row 5 to row 12, with its top slot, on row 5,
                // changed to kind 5.
                for (int i = 0; i < 8; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 4;
                    block[i].y = 32 * (i + 5);
                }
                block[0].kind = 5;

                // Row 5 at columns 11 to 17 and row 8 at columns 8 to 14, all kind 2.
                for (int i = 8; i < 15; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 11 - 8);
                    block[i].y = 32 * 5;
                }
                for (int i = 15; i < 22; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 8 - 15);
                    block[i].y = 32 * 8;
                }
                // Thirteen kind 2 blocks on row 11 from column 5 to column 17; the first five,
                // columns 5 to 9, become kind 5.
                for (int i = 22; i < 35; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 5 - 22);
                    block[i].y = 32 * 11;
                }
                block[22].kind = 5;
                block[23].kind = 5;
                block[24].kind = 5;
                block[25].kind = 5;
                block[26].kind = 5;

                // A kind 2 column at column 7 from row 3 to row 8.
                for (int i = 35; i < 41; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 7;
                    block[i].y = 32 * (i + 3 - 35);
                }
                // Slots 41 to 49 get kind 1 and x = 96 in the loop. Every one then has its y
                // written below, and most also have x or kind changed.
                for (int i = 41; i < 50; i++)
                {
                    block[i].state = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * 3;
                }
                block[41].y = 32 * 10;
                block[42].x = 32 * 2;
                block[42].y = 32 * 8;
                block[43].y = 32 * 6;

                block[44].kind = 2;
                block[44].x = 32 * 5;
                block[44].y = 32 * 7;

                block[45].x = 32 * 6;
                block[45].y = 32 * 7;

                block[46].kind = 2;
                block[46].x = 32 * 5;
                block[46].y = 32 * 8;

                block[47].x = 32 * 6;
                block[47].y = 32 * 8;

                // Block 48 is kind 5 at column 2 with y = 32 * 7 + 18 = 242, which is not a whole
                // row.
                block[48].kind = 5;
                block[48].x = 32 * 2;
                block[48].y = 32 * 7 + 18;

                block[49].kind = 2;
                block[49].x = 32 * 5;
                block[49].y = 32 * 6;

                for (int i = 0; i < 13; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 5);
                    trap[i].y = 32 * 12;
                }
                // Trap 13 is kind 3 with ox = 96 and oy = 32 * 9 + 18 = 306.
                trap[13].state = 1;
                trap[13].kind = 3;
                trap[13].dir = 2;
                trap[13].x = 32 * 16;
                trap[13].y = 32 * 3;
                trap[13].ox = 32 * 3;
                trap[13].oy = 32 * 9 + 18;
            }
            else if (player.stage == 21)
            {
                // Stage 21 sets no objects. It has five kind 2 zombies, each on its own row
                // between 6 and 10.
                for (int i = 0; i < 5; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 1;
                }
                enemy[0].x = 32 * 8;
                enemy[0].y = 32 * 7;
                enemy[1].x = 32 * 12;
                enemy[1].y = 32 * 9;
                enemy[2].x = 32 * 16;
                enemy[2].y = 32 * 8;
                enemy[3].x = 32 * 9;
                enemy[3].y = 32 * 6;
                enemy[4].x = 32 * 13;
                enemy[4].y = 32 * 10;
                player.stageenemy = 5;
                player.stageenemyd = 5;

                // Two full rows of kind 4 blocks from column 2 to column 17, on rows 12 and 10.
                // Stages 21 and 24 are the only ones that write ox for blocks; here ox equals x
                // and oy equals y.
                for (int i = 0; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 4;
                    block[i].x = 32 * (i + 2);
                    block[i].ox = 32 * (i + 2);
                    block[i].y = 32 * 12;
                    block[i].oy = 32 * 12;
                }
                for (int i = 16; i < 32; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 4;
                    block[i].x = 32 * (i + 2 - 16);
                    block[i].ox = 32 * (i + 2 - 16);
                    block[i].y = 32 * 10;
                    block[i].oy = 32 * 10;
                }

                // Three kind 2 dir 1 traps with ox 42, at columns 5, 10 and 15.
                for (int i = 0; i < 3; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[0].x = 32 * 5;
                trap[0].y = 32 * 6;
                trap[0].oy = 32 * 6;

                trap[1].x = 32 * 10;
                trap[1].y = 32 * 7;
                trap[1].oy = 32 * 7;

                trap[2].x = 32 * 15;
                trap[2].y = 32 * 6;
                trap[2].oy = 32 * 6;
            }
            else if (player.stage == 22)
            {
                // Stage 22 puts obj[1] at column 16, row 11, and a kind 3 object at column 10, row
                // 12, with no zombies.
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 16;
                obj[1].y = 32 * 11;
                obj[2].state = 1;
                obj[2].kind = 3;
                obj[2].dir = 0;
                obj[2].x = 32 * 10;
                obj[2].y = 32 * 12;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Four kind 2 columns of eight with alternating ends: columns 4 and 11 run from
                // row 5 to row 12, and columns 7 and 14 from row 3 to row 10.
                for (int i = 0; i < 8; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 4;
                    block[i].y = 32 * (i + 5);
                }
                for (int i = 8; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 7;
                    block[i].y = 32 * (i + 3 - 8);
                }
                for (int i = 16; i < 24; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 11;
                    block[i].y = 32 * (i + 5 - 16);
                }
                for (int i = 24; i < 32; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 14;
                    block[i].y = 32 * (i + 3 - 24);
                }
                // Seven kind 1 blocks with dir 1, each placed by hand; block 38 sits at column 17
                // with y = 32 * 4 + 13 = 141.
                for (int i = 32; i < 39; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                }
                block[32].x = 32 * 3;
                block[32].y = 32 * 10;

                block[33].x = 32 * 2;
                block[33].y = 32 * 8;

                block[34].x = 32 * 3;
                block[34].y = 32 * 6;

                block[35].x = 32 * 10;
                block[35].y = 32 * 10;

                block[36].x = 32 * 8;
                block[36].y = 32 * 10;

                block[37].x = 32 * 10;
                block[37].y = 32 * 6;

                block[38].x = 17 * 32;
                block[38].y = 32 * 4 + 13;

                // The loop sets state and kind for traps 0 to 3 only; each then gets dir, x, y, ox
                // and oy by hand. The dir 4 traps here keep ox equal to x and oy at 406.
                for (int i = 0; i < 4; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                }

                trap[0].dir = 3;
                trap[0].x = 32 * 3;
                trap[0].y = 32 * 9;
                trap[0].ox = 32 * 3;
                // 32 * 2 + 10 = 74, the same upper bound as used for dir-3 traps in stage 10.
                trap[0].oy = 32 * 2 + 10;

                trap[1].dir = 4;
                trap[1].x = 32 * 2;
                trap[1].y = 32 * 6;
                trap[1].ox = 32 * 2;
                trap[1].oy = 32 * 12 + 22;

                trap[2].dir = 4;
                trap[2].x = 32 * 5;
                trap[2].y = 32 * 4;
                trap[2].ox = 32 * 5;
                trap[2].oy = 32 * 12 + 22;

                trap[3].dir = 4;
                trap[3].x = 32 * 6;
                trap[3].y = 32 * 8;
                trap[3].ox = 32 * 6;
                trap[3].oy = 32 * 12 + 22;

                // Trap 4 is kind 1 dir 4 at column 8 with y = 32 * 9 + 18 = 306. Trap 5, a kind 2
                // dir 3 trap, sits in the same column at row 9.
                trap[4].state = 1;
                trap[4].kind = 1;
                trap[4].dir = 4;
                trap[4].x = 32 * 8;
                trap[4].y = 32 * 9 + 18;

                trap[5].state = 1;
                trap[5].kind = 2;
                trap[5].dir = 3;
                trap[5].x = 32 * 8;
                trap[5].y = 32 * 9;
                trap[5].ox = 32 * 8;
                trap[5].oy = 32 * 2 + 10;

                trap[6].state = 1;
                trap[6].kind = 2;
                trap[6].dir = 3;
                trap[6].x = 32 * 9;
                trap[6].y = 32 * 6;
                trap[6].ox = 32 * 9;
                trap[6].oy = 32 * 2 + 10;

                // Four kind 1 dir 2 traps go down column 13 from row 5 to row 8. The lines after
                // the loop then move slot 10 to column 12, row 12, and give it dir 4, so only
                // three stay in the column.
                for (int i = 7; i < 11; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 2;
                    trap[i].x = 32 * 13;
                    trap[i].y = 32 * (i + 5 - 7);
                }

                trap[10].dir = 4;
                trap[10].x = 32 * 12;
                trap[10].y = 32 * 12;

                // Trap 11 is kind 3 at the usual start, column 16, row 3, with ox 416 and oy 384.
                trap[11].state = 1;
                trap[11].kind = 3;
                trap[11].dir = 2;
                trap[11].x = 32 * 16;
                trap[11].y = 32 * 3;
                trap[11].ox = 32 * 13;
                trap[11].oy = 32 * 12;
            }
            else if (player.stage == 23)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;

                // Four kind 2 zombies: two on row 5 at columns 12 and 15, and two on row 12 at
                // columns 10 and 12.
                for (int i = 0; i < 4; i++)
                {
                    enemy[i].kind = 2;
                    enemy[i].dir = 1;
                }
                enemy[0].x = 32 * 12;
                enemy[0].y = 32 * 5;
                enemy[1].x = 32 * 15;
                enemy[1].y = 32 * 5;
                enemy[2].x = 32 * 12;
                enemy[2].y = 32 * 12;
                enemy[3].x = 32 * 10;
                enemy[3].y = 32 * 12;
                player.stageenemy = 4;
                player.stageenemyd = 4;

                // Sixteen kind 2 blocks on row 5 from column 2 to column 17. The next loop changes
                // slots 10 to 13, columns 12 to 15, to kind 1 and y = 32 * 4 + 14 = 142; those
                // writes only stick because they come after this loop.
                for (int i = 0; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 5;
                }
                for (int i = 10; i < 14; i++)
                {
                    block[i].kind = 1;
                    block[i].y = 32 * 4 + 14;
                }
                // Kind 1 rows: columns 13 to 17 on row 8 and columns 2 to 6 on row 10.
                for (int i = 16; i < 21; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 13 - 16);
                    block[i].y = 32 * 8;
                }
                for (int i = 21; i < 26; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2 - 21);
                    block[i].y = 32 * 10;
                }

                // Two kind 1 dir 1 traps at column 2, rows 3 and 4, then a kind 3 trap, trap 2,
                // with ox 192 and oy 384.
                for (int i = 0; i < 2; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 1;
                    trap[i].x = 32 * 2;
                    trap[i].y = 32 * (i + 3);
                }
                trap[2].state = 1;
                trap[2].kind = 3;
                trap[2].dir = 2;
                trap[2].x = 32 * 16;
                trap[2].y = 32 * 3;
                trap[2].ox = 32 * 6;
                trap[2].oy = 32 * 12;
            }
            else if (player.stage == 24)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;
                obj[1].state = 1;
                obj[1].kind = 2;
                obj[1].dir = 1;
                obj[1].x = 32 * 14;
                obj[1].y = 32 * 8;

                player.stageenemy = 0;
                player.stageenemyd = 0;

                // Seven kind 4 blocks on row 11 from column 6 to column 12, with ox and oy equal
                // to their x and y.
                for (int i = 0; i < 7; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 4;
                    block[i].x = 32 * (i + 6);
                    block[i].ox = 32 * (i + 6);
                    block[i].y = 32 * 11;
                    block[i].oy = 32 * 11;
                }
                // Ten kind 5 blocks on row 6 from column 2 to column 11.
                for (int i = 7; i < 17; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 5;
                    block[i].x = 32 * (i + 2 - 7);
                    block[i].y = 32 * 6;
                }
                // Thirteen kind 1 blocks at y = 142 from column 5 to column 17. Slots 26 and 27,
                // at columns 14 and 15, are then made kind 2 and moved to row 5 (y = 160).
                for (int i = 17; i < 30; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 5 - 17);
                    block[i].y = 32 * 4 + 14;
                }
                block[26].kind = 2;
                block[26].y = 32 * 5;
                block[27].kind = 2;
                block[27].y = 32 * 5;

                // Slot 30 is skipped and stays at state 0. Block 31 is kind 1 at column 3, row 9.
                // Block 32 and slots 33 to 36 use y = 32 * 6 + 14 = 206, at column 2 and at
                // columns 8 to 11.
                block[31].state = 1;
                block[31].dir = 1;
                block[31].kind = 1;
                block[31].x = 32 * 3;
                block[31].y = 32 * 9;

                block[32].state = 1;
                block[32].dir = 1;
                block[32].kind = 1;
                block[32].x = 32 * 2;
                block[32].y = 32 * 6 + 14;
                for (int i = 33; i < 37; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 8 - 33);
                    block[i].y = 32 * 6 + 14;
                }
                // Eight kind 2 blocks down column 13 from row 5 to row 12.
                for (int i = 37; i < 45; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 2;
                    block[i].x = 32 * 13;
                    block[i].y = 32 * (i + 5 - 37);
                }
                // Block 45 is kind 3 at column 15 with y = 32 * 9 + 14 = 302.
                block[45].state = 1;
                block[45].dir = 1;
                block[45].kind = 3;
                block[45].x = 32 * 15;
                block[45].ox = 32 * 15;
                // This block sets ox and oy equal to its x and y.
                block[45].y = 32 * 9 + 14;
                block[45].oy = 32 * 9 + 14;

                // Seven kind 1 dir 4 traps on row 12, columns 6 to 12, the same columns as the
                // kind 4 row on row 11. Slot 7 is skipped and keeps state 0.
                for (int i = 0; i < 7; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 6);
                    trap[i].y = 32 * 12;
                }
                // Trap 8 is kind 3 with ox 192 and oy 128.
                trap[8].state = 1;
                trap[8].kind = 3;
                trap[8].dir = 2;
                trap[8].x = 32 * 16;
                trap[8].y = 32 * 3;
                trap[8].ox = 32 * 6;
                trap[8].oy = 32 * 4;

                // Kind 2 traps 9 to 12 get dir 1 and ox 42 in the loop. Trap 12 is then switched
                // to dir 2 with ox 566, the same pairing every other dir 2 trap uses.
                for (int i = 9; i < 13; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 2;
                    trap[i].dir = 1;
                    trap[i].ox = 42;
                }
                trap[9].x = 32 * 7;
                trap[9].y = 32 * 8;
                trap[9].oy = 32 * 8;

                trap[10].x = 32 * 9;
                trap[10].y = 32 * 10;
                trap[10].oy = 32 * 10;

                trap[11].x = 32 * 12;
                trap[11].y = 32 * 6;
                trap[11].oy = 32 * 6;

                trap[12].dir = 2;
                trap[12].x = 32 * 16;
                trap[12].y = 32 * 7;
                trap[12].ox = 566;
                trap[12].oy = 32 * 7;

                // Four more kind 1 dir 4 traps on row 12 at columns 14 to 17, leaving column 13
                // between the two groups.
                for (int i = 13; i < 17; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 4;
                    trap[i].x = 32 * (i + 14 - 13);
                    trap[i].y = 32 * 12;
                }
            }
            else if (player.stage == 25)
            {
                obj[0].state = 1;
                obj[0].kind = 1;
                obj[0].x = 32 * 2;
                obj[0].y = 32 * 11;

                // Stage 25 has a single zombie, the only kind 3 one in any stage, at x = 32 * 14 +
                // 17 = 465 and y = 128; both counters are 1.
                enemy[0].kind = 3;
                enemy[0].dir = 2;
                enemy[0].x = 32 * 14 + 17;
                enemy[0].y = 32 * 4;
                player.stageenemy = 1;
                player.stageenemyd = 1;

                // Sixteen kind 1 blocks run from column 2 to column 17 at y = 32 * 5 + 14 = 174.
                for (int i = 0; i < 16; i++)
                {
                    block[i].state = 1;
                    block[i].dir = 1;
                    block[i].kind = 1;
                    block[i].x = 32 * (i + 2);
                    block[i].y = 32 * 5 + 14;
                }

                // Sixteen kind 1 dir 3 traps on row 3, across the same columns as the block row.
                for (int i = 0; i < 16; i++)
                {
                    trap[i].state = 1;
                    trap[i].kind = 1;
                    trap[i].dir = 3;
                    trap[i].x = 32 * (i + 2);
                    trap[i].y = 32 * 3;
                }
                // Six kind 1 dir 4 traps on row 12, written one by one at columns 5, 8, 9, 12, 13
                // and 14.
                trap[16].state = 1;
                trap[16].kind = 1;
                trap[16].dir = 4;
                trap[16].x = 32 * 5;
                trap[16].y = 32 * 12;

                trap[17].state = 1;
                trap[17].kind = 1;
                trap[17].dir = 4;
                trap[17].x = 32 * 8;
                trap[17].y = 32 * 12;

                trap[18].state = 1;
                trap[18].kind = 1;
                trap[18].dir = 4;
                trap[18].x = 32 * 9;
                trap[18].y = 32 * 12;

                trap[19].state = 1;
                trap[19].kind = 1;
                trap[19].dir = 4;
                trap[19].x = 32 * 12;
                trap[19].y = 32 * 12;

                trap[20].state = 1;
                trap[20].kind = 1;
                trap[20].dir = 4;
                trap[20].x = 32 * 13;
                trap[20].y = 32 * 12;

                trap[21].state = 1;
                trap[21].kind = 1;
                trap[21].dir = 4;
                trap[21].x = 32 * 14;
                trap[21].y = 32 * 12;

                // Trap 22 is kind 2 dir 4 at column 15, row 8, with ox equal to x and oy 406, like
                // the other dir 4 kind 2 traps.
                trap[22].state = 1;
                trap[22].kind = 2;
                trap[22].dir = 4;
                trap[22].x = 32 * 15;
                trap[22].ox = 32 * 15;
                trap[22].y = 32 * 8;
                trap[22].oy = 32 * 12 + 22;
            }
            // StatusInit runs after the branch for every stage value, including one that matches
            // no branch, so it always sees the reset values plus whatever layout was written.
            StatusInit();
        }
    }
}
