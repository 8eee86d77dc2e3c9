/*
 * Holds a flat set of public values with no methods or constructor, so every field starts at zero
 * and any code with an instance reads and writes it directly, with no range checks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace NinjaVSZombie {
	/// <summary>
	/// With no access modifier the class is internal, usable only inside its assembly; as a
	/// reference type, every holder of one instance sees the same fields.
	/// </summary>
	class Character {
		/// <summary>
		/// Float fields keep fractions, while casting a float into an int field truncates, e.g.
		/// (int)2.9f gives 2.
		/// </summary>
		public float x;
		public float y;
		public float ox;
		public float oy;
		public int cx;
		public int cy;
		public int state;
		public int stock;
		public int level1;
		public int level2;
		public int kind;
		public int count;
		public int hp;
		public int dir;
		public float m;
		public float g;
		public int job;
		public int lang;
		public float v1;
		public float v2;
		public float fr;
		public float fl;
		public int attackf;
		public int attackframe;
		public int pdamagef;
		public int damagef;
		public int damageframe;
		public int transf;
		public int transframe;
		public int clearf;
		public int clearframe;
		public int runf;
		public int jumpf;
		public int floorf;
		public int floorframe;
		public int startf;
		public int continuef;
		public int animeframe;
		public int animeframe2;
		public int animef;
		public int animef2;
		public int storyf;
		public int cursorf;
		public int pausef;
		public int nosavef;
		public int guidef;
		public int index;
		public int loadf;
		public int sef;
		public int enemyf;
		public int messagef;
		public int doorf;
		public int itemf;
		public int enemyno;
		public int deadcount;
		public int mode;
		public int stage;
		public int stageenemy;
		public int stageenemyd;
		public int score;
		public int highscore;
		public int highstage;
		public int exp1;
		public int exp2;
		public int dashkey;
		public int pausekey;
		public int changekey;
		public int keyframe;
		/// <summary>
		/// Byte fields hold 0 to 255; storing a larger sum needs a cast and, unchecked, wraps, e.g.
		/// (byte)(250 + 10) gives 4.
		/// </summary>
		public byte alpha;
		public byte alpha1;
		public byte alpha2;
		public byte alpha3;
		public byte alpha4;
		public byte alpha5;
		public byte alpha6;
		public byte alpha7;
		public byte alpha8;
		public byte alpha9;
		public byte alpha10;
		public byte alpha11;
		public byte alpha12;
		public byte alpha13;
		public byte alpha14;
	}
}
