/*
 * Runs one frame of stage play. UpdateSprite reads input, finishes any pending storage load or
 * save, and, in an unpaused stage, advances blocks, player, spears, enemies, boxes, traps, the
 * clear check and effects in that order. The movers share MoveX and MoveY, which push a
 * character's hitbox against solid blocks and the field edges. MoveY relies on Ground to find the
 * highest surface among blocks, resting boxes and the floor. Damage goes through DamagePlayer and
 * DamageEnemy, which draw sparks and score popups from fixed slot pools. All timers are
 * differences from the shared frame counter, and a zero timestamp often means not started.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace NinjaVSZombie
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // 1 フレームあたりの重力、移動の速さ (走る速さ 3 とジャンプの初速 7 は UpdateInput が決める)。
        // 重力は 0.25 では跳べる高さが 101 px しかなく、16 面の扉の床 (6 段目) に 10 段目から届かない
        // (128 px)。18 面の箱の上にも届かないので 0.19 にした: 跳べる高さは 132 px。
        private const float Gravity = 0.19f;
        /// <summary>
        /// Speeds are pixels per frame. ZombieSpeed moves enemy kinds 1 and 2, and BossSpeed moves
        /// kind 3.
        /// </summary>
        private const float ZombieSpeed = 1f;
        private const float BossSpeed = 2f;
        /// <summary>
        /// A diagonal spear uses 0.75 of this on each axis, which is 6 px per frame per axis.
        /// </summary>
        private const float SpearSpeed = 8f;
        /// <summary>
        /// ShuttleSpeed drives kind 2 traps, RollerSpeed drives kind 3 traps, and LiftSpeed drives
        /// kind 4 blocks.
        /// </summary>
        private const float ShuttleSpeed = 2f;
        private const float RollerSpeed = 3f;
        private const float LiftSpeed = 1f;
        // 主人公が受けるダメージと、斬り・やり・箱がゾンビに与えるダメージ
        private const int PlayerDamage = 10;
        private const int SlashPower = 10;
        /// <summary>
        /// A thrown box also deals this much when it hits a zombie.
        /// </summary>
        private const int SpearPower = 30;

        /// <summary>
        /// Update から毎フレーム呼ばれる。入力と画面の流れ (UpdateInput)、セーブデータの読み書き、
        /// そしてステージ中 (mode 1) でポーズしていないときのフィールドの動き。
        /// </summary>
        private void UpdateSprite(GameTime gameTime)
        {
            // Runs every frame, even while paused or outside a stage.
            UpdateInput();

            // ストレージの選択が終わったら、頼まれていた読み込みか書き込みをする
            if (result != null && result.IsCompleted)
            {
                // Clearing result right after reading the device means a finished selection is
                // handled on one frame only.
                storageDevice = Guide.EndShowStorageDeviceSelector(result);
                result = null;
                if (dataStatus == "load")
                {
                    LoadGameData(storageDevice);
                    // ファイルを読んだとき (nosavef 0) は、プレイヤーの値をセーブデータから写す
                    if (player.nosavef == 0)
                    {
                        player.highscore = gameData.scoremax;
                        player.highstage = gameData.stagemax;
                        player.level1 = gameData.level1max;
                        player.level2 = gameData.level2max;
                        player.exp1 = gameData.exp1max;
                        player.exp2 = gameData.exp2max;
                        player.lang = gameData.langmax;
                    }
                    // Set even when no file was read (nosavef not 0), so it only marks that the
                    // load step has run.
                    player.loadf = 1;
                }
                else if (dataStatus == "save")
                {
                    SaveGameData(storageDevice);
                }
                // Resetting the request stops the load or save from repeating on the next frame.
                dataStatus = "";
            }
            else if (result == null && dataStatus == "save" && storageDevice != null)
            {
                // デバイスがもう選んであるときは UpdateInput が選択画面を開かないので、すぐに書く
                SaveGameData(storageDevice);
                dataStatus = "";
            }

            // A nonzero pausef freezes everything here, effects included.
            if (player.mode == 1 && player.pausef == 0)
            {
                // クリアかゲームオーバーのあとは、エフェクトのほかは何も動かない
                if (player.clearf == 0)
                {
                    UpdateBlock();
                    UpdatePlayer();
                    UpdateSpear();
                    UpdateEnemy();
                    UpdateObject();
                    UpdateTrap();
                    UpdateClear();
                }
                // Effects keep running after clear or game over, so sparks and score popups still
                // finish.
                UpdateEffect();
            }
        }

        // 四角どうしの重なり
        private static bool Hit(float x1, float y1, float w1, float h1, float x2, float y2, float w2, float h2)
        {
            // The comparisons are strict, so touching edges do not count. For example, x1 0, w1 32
            // and x2 32 give 32 < 32, which is false, so there is no hit.
            return x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
        }

        // 主人公と敵 (64x64) の当たり判定: 中央の幅 32、高さ 56、足元は y + 64。ブロックとの当たりは
        // 下半分の 32x32 だけ (MoveX, MoveY の 16, 32, 32, 32): 21 面は 2 段のリフトの間 (32 px) に、
        // 15 面は 2 段の足場の間にゾンビを歩かせる
        private static bool HitBody(Character c, float x, float y, float w, float h)
        {
            // The body box spans x + 16 to x + 48 and y + 8 to y + 64 of the 64x64 sprite.
            return Hit(c.x + 16, c.y + 8, 32, 56, x, y, w, h);
        }

        // 崩れて落ちている途中の kind 3 ブロック
        private bool Falling(Character b)
        {
            // attackframe is set when the player first stands on the block. With attackframe 100,
            // the block falls from frame 131 onward, when the gap is 31.
            return b.kind == 3 && b.attackframe != 0 && frame - b.attackframe > 30;
        }

        // 横からも下からも通れないブロック (kind 1, 3, 5)。リフト (kind 4) は kind 2 と同じく上からだけ
        // 乗れる: 21 面は主人公とゾンビを 2 段のリフトの中に置いていて、通れないリフトでは閉じ込められる
        private bool Solid(Character b)
        {
            // state 1 means present. A falling kind 3 block stops blocking so nothing rests on or
            // bumps into it.
            return b.state == 1 && b.kind != 2 && b.kind != 4 && !Falling(b);
        }

        /// <summary>
        /// 幅 w の足元 (left から) が from から to までの間で乗れる一番高い上端。なければ -1。
        /// who は 0 主人公、1 敵、2 箱: 箱の上には主人公と箱が乗り、kind 2 の床は主人公が
        /// 下+ジャンプ (floorf 2) で抜けている間だけ素通りする。箱は、足元が食い込んだ箱の上にも乗る
        /// (下ろした高さより高く積んだ箱の中で止まらないように)。
        /// </summary>
        private float Ground(float left, float w, float from, float to, int who, Character self)
        {
            // Smaller y is higher, so the loop keeps the smallest top found between from and to,
            // and -1 means none yet.
            float top = -1;
            for (int i = 0; i < 100; i++)
            {
                // 上りのリフト (dir 1) は、このフレームに上がる前の上端より上にあった足も受け止める
                if (block[i].state == 1 && !Falling(block[i]) && (block[i].y >= from || block[i].kind == 4 && block[i].dir == 1 && block[i].y + LiftSpeed >= from) && block[i].y <= to && (top < 0 || block[i].y < top) && left < block[i].x + 32 && block[i].x < left + w)
                {
                    // A kind 2 floor is ignored only for the player, only while floorf is 2, and
                    // only for 20 frames after floorframe. This lets the player drop through it.
                    if (!(block[i].kind == 2 && who == 0 && player.floorf == 2 && frame - player.floorframe < 20))
                        top = block[i].y;
                }
            }
            // Enemies never stand on boxes, and a box is never checked against itself. Only
            // resting boxes count: itemf 0 or 1 and not in the air.
            for (int i = 0; i < 10; i++)
            {
                if (who != 1 && obj[i] != self && obj[i].state == 1 && obj[i].kind == 3 && obj[i].itemf <= 1 && obj[i].jumpf == 0 && (obj[i].y >= from || who == 2 && obj[i].y + 32 > from) && obj[i].y <= to && (top < 0 || obj[i].y < top) && left < obj[i].x + 32 && obj[i].x < left + w)
                    top = obj[i].y;
            }
            // 床は、そこまで来たもの (下にはみ出したものも) を受け止める
            if (top < 0 && to >= MaxY + 64) top = MaxY + 64;
            // A result of -1 tells MoveY there is nothing to stand on.
            return top;
        }

        /// <summary>
        /// 縦の動き。当たり判定は (x + bx, y + by) から幅 bw、高さ bh。足場がなくなると落ち始め
        /// (jumpf 1, g 0)、g を上向きの速さとして y -= g、g -= 重力。上るときは固いブロックの下面と
        /// 天井で止まり (g 0)、落ちるときは上から足場を越えたところで着地する (jumpf 0, g 0)。
        /// </summary>
        private void MoveY(Character c, float bx, float by, float bw, float bh, int who)
        {
            // bottom is the hitbox's foot line, which is compared with surface tops.
            float bottom = c.y + by + bh;
            if (c.jumpf == 0)
            {
                // On the ground, a surface within ±0.5 of the foot keeps the character standing,
                // snapped exactly onto it. Carry moves riders in step with a lift, so they stay
                // inside this window.
                float stand = Ground(c.x + bx, bw, bottom - 0.5f, bottom + 0.5f, who, c);
                if (stand >= 0)
                {
                    c.y = stand - by - bh;
                    return;
                }
                // With nothing underfoot, the fall starts from rest. That frame moves by g 0, and
                // the landing check covers only the current foot line.
                c.jumpf = 1;
                c.g = 0;
            }
            // The hitbox top before moving, used to tell whether a block's underside was crossed
            // this frame.
            float top = c.y + by;
            // g is upward speed. A jump with g 7 rises 7 px on this frame, and g becomes 6.81.
            c.y -= c.g;
            c.g -= Gravity;
            // c.g + Gravity is the speed used on this frame, so this branch runs when the
            // character moved up.
            if (c.g + Gravity > 0)
            {
                for (int i = 0; i < 100; i++)
                {
                    // A solid block stops the rise only if the hitbox top was at or below the
                    // block's underside before moving and is above it now. The character is then
                    // placed just beneath the block.
                    if (Solid(block[i]) && top >= block[i].y + 32 && c.y + by < block[i].y + 32 && c.x + bx < block[i].x + 32 && block[i].x < c.x + bx + bw)
                    {
                        c.y = block[i].y + 32 - by;
                        c.g = 0;
                    }
                }
                // MinY is the ceiling of the field.
                if (c.y < MinY)
                {
                    c.y = MinY;
                    c.g = 0;
                }
            }
            else
            {
                // The search spans the old foot to the new foot, so a fast fall cannot skip a thin
                // surface. For example, a foot moving from 300 to 310 over a top at 305 lands with
                // the foot at 305.
                float ground = Ground(c.x + bx, bw, bottom, c.y + by + bh, who, c);
                if (ground >= 0)
                {
                    c.y = ground - by - bh;
                    c.jumpf = 0;
                    c.g = 0;
                }
            }
        }

        /// <summary>
        /// 横の動き。固いブロックに入るときはその手前で、フィールドの端ではそこで止まる。
        /// 止まったら true。
        /// </summary>
        private bool MoveX(Character c, float dx, float bx, float by, float bw, float bh)
        {
            bool stop = false;
            for (int i = 0; i < 100; i++)
            {
                // A block counts only if the move newly enters it. A hitbox already overlapping a
                // block can move freely and is not pushed out.
                if (Solid(block[i]) && Hit(c.x + bx + dx, c.y + by, bw, bh, block[i].x, block[i].y, 32, 32) && !Hit(c.x + bx, c.y + by, bw, bh, block[i].x, block[i].y, 32, 32))
                {
                    // dx is cut so the hitbox just touches the block. For example, a right edge at
                    // 100, a block at 104 and dx 8 give dx 4.
                    if (dx > 0) dx = block[i].x - (c.x + bx + bw);
                    else dx = block[i].x + 32 - (c.x + bx);
                    stop = true;
                }
            }
            c.x += dx;
            // The limits are on x + bx, so the hitbox's left edge stays between MinX + 16 and MaxX
            // + 16.
            if (c.x < MinX + 16 - bx)
            {
                c.x = MinX + 16 - bx;
                stop = true;
            }
            else if (c.x > MaxX + 16 - bx)
            {
                c.x = MaxX + 16 - bx;
                stop = true;
            }
            // Zombies turn around and thrown boxes stop when this returns true.
            return stop;
        }

        // 火花 (effect1): job 1 ゾンビ、2 主人公、3 ブロック
        private void Spark(int job, float x, float y)
        {
            // Up to four free effect1 slots are used, or fewer if the 130-slot pool is nearly
            // full.
            int n = 0;
            for (int i = 0; i < 130 && n < 4; i++)
            {
                if (effect1[i].state == 0)
                {
                    effect1[i].state = 1;
                    effect1[i].job = job;
                    effect1[i].x = x - 16;
                    effect1[i].y = y - 16;
                    // Horizontal drift is -2.0 to 2.0 px per frame, and initial upward speed is
                    // 1.0 to 3.9.
                    effect1[i].v2 = rand.Next(-20, 21) / 10f;
                    effect1[i].g = rand.Next(10, 40) / 10f;
                    // damageframe records the spawn time. UpdateEffect frees the slot 20 frames
                    // later.
                    effect1[i].damageframe = frame;
                    n++;
                }
            }
        }

        // 主人公がダメージを受ける。受けたあとと点滅中は受けない
        private void DamagePlayer()
        {
            // No damage while not alive (state 1), while in the 20-frame hit state (damagef), or
            // while blinking (transf).
            if (player.state != 1 || player.damagef != 0 || player.transf != 0) return;
            player.hp -= PlayerDamage;
            player.damagef = 1;
            player.damageframe = frame;
            Spark(2, player.x + 32, player.y + 32);
            if (player.hp <= 0)
            {
                // clearf 2 means game over. UpdateSprite then stops all field updates except
                // effects.
                player.state = 2;
                player.clearf = 2;
                player.clearframe = frame;
                player.continuef = 0;
            }
        }

        // 敵がダメージを受ける。体力がなくなったら倒れて (state 2)、得点が入る
        private void DamageEnemy(Character e, int power)
        {
            // There is no invulnerability check here. Each caller limits repeat hits itself: the
            // slash uses pdamagef, the spear uses damagef, and a box stops after one hit.
            e.hp -= power;
            e.damagef = 1;
            e.damageframe = frame;
            Spark(1, e.x + 32, e.y + 32);
            if (e.hp <= 0)
            {
                e.state = 2;
                // count is reused as the timer for the death animation stepped in UpdateEnemy.
                e.count = frame;
                e.damagef = 0;
                e.attackf = 0;
                e.runf = 0;
                // stageenemyd is the count of enemies still to defeat. The door and the clear
                // check read it.
                player.stageenemyd--;
                // Kind 1 gives 10 points, kind 2 gives 20, and any other kind gives 200, shown at
                // the enemy's head.
                if (e.kind == 1) AddScore(10, e.x + 16, e.y);
                else if (e.kind == 2) AddScore(20, e.x + 16, e.y);
                else AddScore(200, e.x + 16, e.y);
            }
        }

        // 得点を足して、得点の表示 (effect2, dir が点数) を出す
        private void AddScore(int points, float x, float y)
        {
            player.score += points;
            // The high score follows the score live, so a save copies the current best.
            if (player.score > player.highscore) player.highscore = player.score;
            // If all 50 effect2 slots are busy, the points still count but no popup appears.
            for (int i = 0; i < 50; i++)
            {
                if (effect2[i].state == 0)
                {
                    effect2[i].state = 1;
                    effect2[i].kind = 1;
                    effect2[i].dir = points;
                    effect2[i].x = x;
                    effect2[i].y = y;
                    effect2[i].damageframe = frame;
                    break;
                }
            }
        }

        // ブロックを壊す (kind 5)
        private void Break(Character b)
        {
            b.state = 0;
            Spark(3, b.x + 16, b.y + 16);
        }

        /// <summary>
        /// リフト (kind 4) は oy と 3 段上の間を上り (dir 1) 下りし (dir 2)、上に乗っているものを運ぶ。
        /// 崩れるブロック (kind 3) は主人公が乗ってしばらくすると落ち、もっとあとで oy に戻る。
        /// </summary>
        private void UpdateBlock()
        {
            for (int i = 0; i < 100; i++)
            {
                Character b = block[i];
                // Riders are carried before the lift moves, because Carry compares their feet with
                // the lift's top before this frame's move.
                if (b.state == 1 && b.kind == 4)
                {
                    float dy = LiftSpeed;
                    if (b.dir == 1) dy = -LiftSpeed;
                    // Riders use offsets matching their MoveY hitboxes. Characters use bx 16 with
                    // the foot at y + 64, and boxes use bx 0 with the foot at y + 32.
                    Carry(player, b, dy, 16, 64);
                    for (int j = 0; j < player.stageenemy; j++)
                    {
                        if (enemy[j].state == 1) Carry(enemy[j], b, dy, 16, 64);
                    }
                    for (int j = 0; j < 10; j++)
                    {
                        if (obj[j].state == 1 && obj[j].kind == 3 && obj[j].itemf <= 1) Carry(obj[j], b, dy, 0, 32);
                    }
                    b.y += dy;
                    // The lift rises until y is oy - 96, three 32 px blocks up, then descends back
                    // to oy.
                    if (b.dir == 1 && b.y <= b.oy - 96) b.dir = 2;
                    else if (b.dir == 2 && b.y >= b.oy) b.dir = 1;
                }
                else if (b.state == 1 && b.kind == 3 && b.attackframe != 0)
                {
                    // The spark fires once, on the first frame Falling is true, 31 frames after
                    // the block was first stood on.
                    if (frame - b.attackframe == 31) Spark(3, b.x + 16, b.y + 16);
                    // After 180 frames the block returns to oy with g and attackframe reset, so
                    // standing on it starts a new crumble.
                    if (frame - b.attackframe > 180)
                    {
                        b.y = b.oy;
                        b.g = 0;
                        b.attackframe = 0;
                    }
                    else if (Falling(b))
                    {
                        // A falling block speeds up by Gravity each frame and collides with
                        // nothing.
                        b.y += b.g;
                        b.g += Gravity;
                    }
                }
            }
        }

        // リフトの上に立っているもの (足元 = 上端) をリフトと一緒に動かす
        private void Carry(Character c, Character lift, float dy, float bx, float bottom)
        {
            // Only a grounded character whose foot is within 0.5 px of the lift top and overlaps
            // its 32 px width is carried.
            if (c.jumpf == 0 && Math.Abs(c.y + bottom - lift.y) < 0.5f && c.x + bx < lift.x + 32 && lift.x < c.x + bx + 32)
                c.y += dy;
        }

        /// <summary>
        /// 主人公: ダメージ、点滅、攻撃の時間、走り、ジャンプと落下、看板と扉、箱、やり、斬り。
        /// </summary>
        private void UpdatePlayer()
        {
            // A dead player (state 2) freezes in place.
            if (player.state != 1) return;

            // ダメージ (damagef 1) のあとは少しの間点滅して (transf 1)、その間は受けない
            if (player.damagef == 1 && frame - player.damageframe > 20)
            {
                player.damagef = 0;
                player.transf = 1;
                player.transframe = frame;
            }
            if (player.transf == 1 && frame - player.transframe > 60) player.transf = 0;

            // 斬り (attackf 1) はキーを離して (changekey 0) しばらくで終わる。やり (3, 4, 5) も同じ
            if (player.attackf == 1 && player.changekey == 0 && frame - player.attackframe > 15) player.attackf = 0;
            // A throw pose ends 20 frames after attackframe whether or not the key is held.
            if (player.attackf >= 3 && frame - player.attackframe > 20) player.attackf = 0;

            // ダメージの間は少し後ろへ下がる。地上で攻撃している間は走らない
            if (player.damagef == 1)
            {
                // dir 1 faces +x, so knockback moves 1 px per frame opposite to the facing
                // direction.
                if (player.dir == 1) MoveX(player, -1, 16, 32, 32, 32);
                else MoveX(player, 1, 16, 32, 32, 32);
            }
            else if (player.runf == 1 && (player.attackf == 0 || player.jumpf == 1))
            {
                // Moving in the air stays allowed during an attack.
                MoveX(player, player.v2, 16, 32, 32, 32);
            }
            // Vertical collision uses only the lower 32x32 of the sprite.
            MoveY(player, 16, 32, 32, 32, 0);

            // 立っている足場: kind 2 の床なら floorf 1。崩れるブロックは乗った時から数え始める
            if (player.jumpf == 0)
            {
                // floorf 2 survives a drop-through: Ground skips the kind 2 floor, jumpf becomes
                // 1, and this reset waits until landing.
                player.floorf = 0;
                for (int i = 0; i < 100; i++)
                {
                    // Exact equality works because MoveY snaps standing feet exactly onto y + 64 =
                    // block top.
                    if (block[i].state == 1 && block[i].y == player.y + 64 && player.x + 16 < block[i].x + 32 && block[i].x < player.x + 48)
                    {
                        if (block[i].kind == 2) player.floorf = 1;
                        // The crumble timer starts once, on the first frame stood on, and stepping
                        // off does not stop it.
                        if (block[i].kind == 3 && block[i].attackframe == 0) block[i].attackframe = frame;
                    }
                }
            }

            // 看板 (obj kind 1) の前で messagef 1、扉 (kind 2) の前で敵が残っていなければ doorf 1
            bool sign = false, door = false;
            for (int i = 0; i < 10; i++)
            {
                // Signs and doors are tested as 64x64 against the body box.
                if (obj[i].state == 1 && HitBody(player, obj[i].x, obj[i].y, 64, 64))
                {
                    if (obj[i].kind == 1) sign = true;
                    if (obj[i].kind == 2) door = true;
                }
            }
            // Only 0 is raised to 1, so a higher messagef set elsewhere survives while the player
            // stays at the sign.
            if (!sign) player.messagef = 0;
            else if (player.messagef == 0) player.messagef = 1;
            // doorf 2, an opened door, is never recomputed here. Otherwise doorf is rebuilt each
            // frame.
            if (player.doorf != 2)
            {
                if (door && player.stageenemyd <= 0) player.doorf = 1;
                else player.doorf = 0;
            }

            // 何も持っていないとき、地上で置いてある箱の前なら itemf 1
            if (player.itemf <= 1)
            {
                // Every box highlight (itemf 1) is cleared, then only the first resting box
                // touching the body while grounded is marked, since player.itemf becomes 1.
                player.itemf = 0;
                for (int i = 0; i < 10; i++)
                {
                    if (obj[i].kind == 3 && obj[i].itemf == 1) obj[i].itemf = 0;
                    if (player.itemf == 0 && player.jumpf == 0 && obj[i].state == 1 && obj[i].kind == 3 && obj[i].itemf == 0 && obj[i].jumpf == 0 && HitBody(player, obj[i].x, obj[i].y, 32, 32))
                    {
                        obj[i].itemf = 1;
                        player.itemf = 1;
                    }
                }
            }

            // ためて離した (attackf 3 前, 4 上, 5 斜め上) ときに、やりを 1 本投げる
            if (player.attackf >= 3 && frame == player.attackframe)
            {
                // attackframe equals frame only on the frame the throw begins, so each throw
                // spawns one spear. None spawns if all 30 slots are busy.
                for (int i = 0; i < 30; i++)
                {
                    if (spear[i].state == 0)
                    {
                        Character s = spear[i];
                        s.state = 1;
                        s.kind = 1;
                        float side = 1;
                        if (player.dir != 1) side = -1;
                        if (player.attackf == 3)
                        {
                            s.dir = 3;
                            s.x = player.x + 24 * side;
                            s.y = player.y;
                            s.v1 = SpearSpeed * side;
                            s.v2 = 0;
                        }
                        else if (player.attackf == 4)
                        {
                            s.dir = 6;
                            s.x = player.x;
                            s.y = player.y - 32;
                            s.v1 = 0;
                            s.v2 = -SpearSpeed;
                        }
                        else
                        {
                            s.dir = 5;
                            s.x = player.x + 16 * side;
                            s.y = player.y - 16;
                            s.v1 = SpearSpeed * 0.75f * side;
                            s.v2 = -SpearSpeed * 0.75f;
                        }
                        break;
                    }
                }
            }

            // 斬り: 目の前の敵に 1 回の斬りで 1 度だけ当たる (pdamagef)。kind 5 のブロックは壊れる
            if (player.attackf == 1 && player.itemf <= 1)
            {
                // The slash box is 40x56. It spans x + 40 to x + 80 when facing +x, or x - 16 to x
                // + 24 otherwise.
                float x = player.x + 40;
                if (player.dir != 1) x = player.x - 16;
                for (int i = 0; i < player.stageenemy; i++)
                {
                    // pdamagef limits each enemy to one hit per slash. It is cleared on every
                    // frame without an active slash.
                    if (enemy[i].state == 1 && enemy[i].pdamagef == 0 && HitBody(enemy[i], x, player.y + 8, 40, 56))
                    {
                        enemy[i].pdamagef = 1;
                        DamageEnemy(enemy[i], SlashPower);
                    }
                }
                for (int i = 0; i < 100; i++)
                {
                    // Every breakable block inside the slash box breaks.
                    if (block[i].state == 1 && block[i].kind == 5 && Hit(x, player.y + 8, 40, 56, block[i].x, block[i].y, 32, 32)) Break(block[i]);
                }
            }
            else
            {
                // Clearing pdamagef here is what lets the next slash hit again.
                for (int i = 0; i < player.stageenemy; i++) enemy[i].pdamagef = 0;
            }
        }

        /// <summary>
        /// やり (kind 1) はフィールドを出るか固いブロックに当たるまで飛び、途中の敵と kind 5 の
        /// ブロックに当たる。骨 (kind 2) は主人公に当たり、壁で消える。
        /// </summary>
        private void UpdateSpear()
        {
            for (int i = 0; i < 30; i++)
            {
                Character s = spear[i];
                if (s.state != 1) continue;
                s.x += s.v1;
                s.y += s.v2;
                // Kind 1 is the player's spear. Any other kind is the boss's bone.
                if (s.kind == 1)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        // The spear passes through a breakable block, breaking it, but stops at
                        // any other solid block.
                        if (Solid(block[j]) && Hit(s.x + 16, s.y + 16, 32, 32, block[j].x, block[j].y, 32, 32))
                        {
                            if (block[j].kind == 5) Break(block[j]);
                            else s.state = 0;
                        }
                    }
                    for (int j = 0; j < player.stageenemy; j++)
                    {
                        // The spear pierces and keeps flying. An overlapped enemy is hit again
                        // only after its 20-frame damagef ends.
                        if (s.state == 1 && enemy[j].state == 1 && enemy[j].damagef == 0 && HitBody(enemy[j], s.x + 16, s.y + 16, 32, 32)) DamageEnemy(enemy[j], SpearPower);
                    }
                    // The spear's centre, at +32, is tested against the field bounds.
                    if (s.x + 32 < MinX + 16 || s.x + 32 > MaxX + 48 || s.y + 32 < MinY + 8 || s.y + 32 > MaxY + 64) s.state = 0;
                }
                else
                {
                    // The bone stays alive after touching the player, and DamagePlayer's own
                    // checks limit repeat hits.
                    if (HitBody(player, s.x, s.y, 32, 32)) DamagePlayer();
                    if (s.x + 16 < MinX + 16 || s.x + 16 > MaxX + 48 || s.y + 16 < MinY + 8 || s.y + 16 > MaxY + 64) s.state = 0;
                }
            }
        }

        /// <summary>
        /// 敵。kind 1 と 2 は dir の向きに歩き、壁と固いブロックで向きを変え、段差から落ちる。
        /// kind 2 はぶつかった箱を持ち上げる。kind 3 (ボス) は主人公の方へ走り、ときどき止まって
        /// 骨を投げる。主人公に触れると攻撃の形 (attackf 1) になり、主人公はダメージを受ける。
        /// 倒れた敵は state 2, 3, 4 を経て消える (0)。
        /// </summary>
        private void UpdateEnemy()
        {
            // Only the first stageenemy slots are active for this stage.
            for (int i = 0; i < player.stageenemy; i++)
            {
                Character e = enemy[i];
                if (e.state == 1)
                {
                    // An enemy is stunned for 20 frames after a hit. The attack pose lasts 40
                    // frames.
                    if (e.damagef == 1 && frame - e.damageframe > 20) e.damagef = 0;
                    if (e.attackf == 1 && frame - e.attackframe > 40) e.attackf = 0;
                    if (e.attackf == 0 && e.damagef == 0)
                    {
                        if (e.kind == 3)
                        {
                            // attackframe is also set by a contact attack, so touching the player
                            // restarts the throw timer. A throw at frame 500 allows the next one
                            // from frame 621.
                            if (frame - e.attackframe > 120)
                            {
                                e.runf = 0;
                                e.attackf = 1;
                                e.attackframe = frame;
                                Throw(e);
                            }
                            else if (Math.Abs(player.x - e.x) >= BossSpeed)
                            {
                                e.runf = 1;
                                if (player.x < e.x) e.dir = 2;
                                else e.dir = 1;
                                if (e.dir == 1) MoveX(e, BossSpeed, 16, 32, 32, 32);
                                else MoveX(e, -BossSpeed, 16, 32, 32, 32);
                            }
                            else e.runf = 0;
                        }
                        else
                        {
                            float dx = ZombieSpeed;
                            if (e.dir == 2) dx = -ZombieSpeed;
                            // 3 - dir swaps 1 and 2, reversing at walls, solid blocks and field
                            // edges.
                            if (MoveX(e, dx, 16, 32, 32, 32)) e.dir = 3 - e.dir;
                        }
                    }
                    // who 1 means the enemy ignores boxes underfoot.
                    MoveY(e, 16, 32, 32, 32, 1);

                    // kind 2 は何も持っていないとき、ぶつかった置いてある箱を持ち上げる
                    if (e.kind == 2 && e.itemf == 0)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            // Only the first resting box touched is taken. enemyno links the box
                            // to this enemy's slot so UpdateObject can follow it.
                            if (e.itemf == 0 && obj[j].state == 1 && obj[j].kind == 3 && obj[j].itemf <= 1 && obj[j].jumpf == 0 && HitBody(e, obj[j].x, obj[j].y, 32, 32))
                            {
                                obj[j].itemf = 5;
                                obj[j].enemyno = i;
                                e.itemf = 1;
                            }
                        }
                    }

                    // Contact uses the player's body box against the enemy's body box.
                    if (player.state == 1 && player.damagef == 0 && player.transf == 0 && HitBody(e, player.x + 16, player.y + 8, 32, 56))
                    {
                        DamagePlayer();
                        e.attackf = 1;
                        e.attackframe = frame;
                        e.runf = 0;
                    }
                }
                else if (e.state >= 2 && frame - e.count > 12)
                {
                    e.count = frame;
                    e.state++;
                    if (e.state > 4)
                    {
                        e.state = 0;
                        // 持っていた箱はその場に落とす
                        for (int j = 0; j < 10; j++)
                        {
                            // A carried box is dropped at the enemy's position and starts falling
                            // from rest. enemyno 100 unlinks it.
                            if (obj[j].itemf == 5 && obj[j].enemyno == i)
                            {
                                obj[j].itemf = 0;
                                obj[j].enemyno = 100;
                                obj[j].x = e.x + 16;
                                obj[j].y = e.y + 32;
                                obj[j].jumpf = 1;
                                obj[j].g = 0;
                            }
                        }
                        e.itemf = 0;
                    }
                }
            }
        }

        // ボスが主人公へ骨 (spear kind 2) を投げる
        private void Throw(Character e)
        {
            for (int i = 0; i < 30; i++)
            {
                if (spear[i].state == 0)
                {
                    spear[i].state = 1;
                    spear[i].kind = 2;
                    spear[i].x = e.x + 16;
                    spear[i].y = e.y + 8;
                    // The bone aims at the player's current position from the boss's top-left
                    // corner, at 4 px per frame. For example, dx 30 and dy 40 give d 50 and
                    // velocity (2.4, 3.2).
                    float dx = player.x - e.x;
                    float dy = player.y - e.y;
                    float d = (float)Math.Sqrt(dx * dx + dy * dy);
                    // Clamping d keeps the division finite. When the two share a position, the
                    // bone gets zero velocity.
                    if (d < 1) d = 1;
                    spear[i].v1 = dx / d * 4;
                    spear[i].v2 = dy / d * 4;
                    break;
                }
            }
        }

        /// <summary>
        /// 箱 (obj kind 3)。置いてある箱は床、ブロック、ほかの箱の上に落ちる。itemf 2 は主人公の頭の上、
        /// 3 は前へ投げられて落ちながら飛び (ゾンビに当たる)、4 は頭の上から目の前へ下ろされて落ちる。3 と 4 は
        /// 着地したら主人公と箱の itemf が 0 に戻る。5 はゾンビ (enemyno) が持っている。
        /// </summary>
        private void UpdateObject()
        {
            for (int i = 0; i < 10; i++)
            {
                Character o = obj[i];
                if (o.state != 1 || o.kind != 3) continue;
                if (o.itemf == 2)
                {
                    // player.itemf 3 throws the box forward at 5 px per frame, and it falls from
                    // rest.
                    if (player.itemf == 3)
                    {
                        o.itemf = 3;
                        o.v1 = 5;
                        if (player.dir != 1) o.v1 = -5;
                        o.jumpf = 1;
                        o.g = 0;
                    }
                    else if (player.itemf == 4)
                    {
                        o.itemf = 4;
                        // Placing the box at x + 48 or x - 16 sets it just beside the player's 32
                        // px body.
                        o.x = player.x + 48;
                        if (player.dir != 1) o.x = player.x - 16;
                        o.jumpf = 1;
                        o.g = 0;
                    }
                    else
                    {
                        // While held, the box sits above the head.
                        o.x = player.x + 16;
                        o.y = player.y - 24;
                    }
                }
                // A box held by a zombie follows it and gets no gravity.
                if (o.itemf == 5)
                {
                    o.x = enemy[o.enemyno].x + 16;
                    o.y = enemy[o.enemyno].y;
                }
                else if (o.itemf != 2)
                {
                    if (o.itemf == 3 && o.v1 != 0)
                    {
                        // A wall or edge stops the box's flight, and it then only falls.
                        if (MoveX(o, o.v1, 0, 0, 32, 32)) o.v1 = 0;
                        for (int j = 0; j < player.stageenemy; j++)
                        {
                            if (o.v1 != 0 && enemy[j].state == 1 && HitBody(enemy[j], o.x, o.y, 32, 32))
                            {
                                // The first enemy hit takes 30 damage, and horizontal flight
                                // stops, so one throw hits once.
                                DamageEnemy(enemy[j], SpearPower);
                                o.v1 = 0;
                            }
                        }
                    }
                    // who 2 lets a box land on other boxes, including one it has sunk into.
                    MoveY(o, 0, 0, 32, 32, 2);
                    if (o.jumpf == 0 && (o.itemf == 3 || o.itemf == 4))
                    {
                        // Landing from a throw or a put-down frees both the box and the player to
                        // pick up again.
                        o.itemf = 0;
                        player.itemf = 0;
                    }
                }
            }
        }

        /// <summary>
        /// トラップは主人公だけを傷つける。kind 1 はとげ。kind 2 は本体が最初の位置 (fr, fl に覚える) と
        /// 根元 (ox, oy) の間を往復する (state 1 行き、2 帰り)。kind 3 はスイッチ (ox, oy) を踏まれると
        /// state 2 になり、最初の位置とスイッチの間を転がり続ける (dir 2 行き、1 帰り)。
        /// </summary>
        private void UpdateTrap()
        {
            for (int i = 0; i < 100; i++)
            {
                Character t = trap[i];
                if (t.state == 0) continue;
                // fr and fl hold the starting position. Both zero means it is not recorded yet.
                if (t.fr == 0 && t.fl == 0)
                {
                    t.fr = t.x;
                    t.fl = t.y;
                }
                float size = 32;
                if (t.kind == 2)
                {
                    // A kind 2 trap alternates: state 1 heads to (ox, oy), and state 2 heads back
                    // to the start.
                    if (t.state == 1 && Toward(t, t.ox, t.oy, ShuttleSpeed)) t.state = 2;
                    else if (t.state == 2 && Toward(t, t.fr, t.fl, ShuttleSpeed)) t.state = 1;
                }
                else if (t.kind == 3)
                {
                    // The roller's damage box is 64x64.
                    size = 64;
                    if (t.state == 1)
                    {
                        // The roller waits until the player's body touches the 32x32 switch at
                        // (ox, oy).
                        if (HitBody(player, t.ox, t.oy, 32, 32)) t.state = 2;
                    }
                    else if (t.dir == 2)
                    {
                        // The outward target is (ox - 16, oy - 32).
                        if (Toward(t, t.ox - 16, t.oy - 32, RollerSpeed)) t.dir = 1;
                    }
                    else if (Toward(t, t.fr, t.fl, RollerSpeed)) t.dir = 2;
                }
                // Every active trap hurts on contact, including a roller still waiting at its
                // start.
                if (HitBody(player, t.x, t.y, size, size)) DamagePlayer();
            }
        }

        // (x, y) へまっすぐ speed だけ進む。着いたら true
        private static bool Toward(Character t, float x, float y, float speed)
        {
            // Movement is along the straight line at speed per frame. For example, going from (0,
            // 0) to (3, 4) at speed 2 gives d 5, so the trap moves to (1.2, 1.6).
            float dx = x - t.x;
            float dy = y - t.y;
            float d = (float)Math.Sqrt(dx * dx + dy * dy);
            // Snapping when within reach prevents overshoot and avoids dividing by d 0.
            if (d <= speed)
            {
                t.x = x;
                t.y = y;
                return true;
            }
            t.x += dx / d * speed;
            t.y += dy / d * speed;
            return false;
        }

        /// <summary>
        /// クリア: 扉のある面は扉を開けたとき (doorf 2)、ない面は敵を全部倒して最後の体が消えたとき。
        /// </summary>
        private void UpdateClear()
        {
            // left counts enemies still dying (state 2 to 4) as present.
            bool door = false, left = false;
            for (int i = 0; i < 10; i++)
            {
                if (obj[i].state == 1 && obj[i].kind == 2) door = true;
            }
            for (int i = 0; i < player.stageenemy; i++)
            {
                if (enemy[i].state != 0) left = true;
            }
            // On a door stage only opening the door clears it. Otherwise every enemy must be
            // defeated and every body gone.
            if ((door && player.doorf == 2) || (!door && player.stageenemyd <= 0 && !left))
            {
                // clearf 1 stops the field updates in UpdateSprite from the next frame.
                player.clearf = 1;
                player.clearframe = frame;
            }
        }

        // 火花は g で飛んで damageframe から時間が経つと消え、得点の表示は少し上って消える
        private void UpdateEffect()
        {
            for (int i = 0; i < 130; i++)
            {
                if (effect1[i].state == 1)
                {
                    // Sparks arc like the characters: x drifts by v2, y rises by g, and g drops by
                    // Gravity.
                    effect1[i].x += effect1[i].v2;
                    effect1[i].y -= effect1[i].g;
                    effect1[i].g -= Gravity;
                    if (frame - effect1[i].damageframe > 20) effect1[i].state = 0;
                }
            }
            for (int i = 0; i < 50; i++)
            {
                if (effect2[i].state == 1)
                {
                    // A score popup rises 0.5 px per frame for about 40 frames, about 20 px in
                    // total.
                    effect2[i].y -= 0.5f;
                    if (frame - effect2[i].damageframe > 40) effect2[i].state = 0;
                }
            }
        }
    }
}
