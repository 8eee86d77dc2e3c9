/*
 * Holds the bests and settings kept between runs. A load copies them into player's high score,
 * stage, levels, experience and language.
 */
namespace NinjaVSZombie
{
    /// <summary>
    /// セーブデータ。XmlSerializer がこのまま保存ファイルに書き出す。
    /// </summary>
    public struct GameData
    {
        public int scoremax;
        public int stagemax;
        public int level1max;
        public int level2max;
        public int exp1max;
        public int exp2max;
        public int langmax;
    }
}
