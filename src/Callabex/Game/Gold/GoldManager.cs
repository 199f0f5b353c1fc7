/*
 * Keeps the player's gold amount and draws it as a number with a "G" unit in the top right of the
 * screen. The amount starts at 100. AddGenki clamps the total to 0..MAX, while SetGenki stores its
 * value as given. Every change rebuilds the text through UpdateGold, and Action only queues the
 * two prepared strings into the batch each tick.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;

using System.Diagnostics.Contracts;


using Microsoft.Xna.Framework;

namespace Callabex.Game.Gold {
    public class GoldManager :GameTaskObject {
        const string NUMBER_FONT = "Font/Big";
        const string UNIT_FONT = "Font/MiddleItalic";
        static readonly Vector2 NUMBER_POS = new Vector2(700f, 10f);
        static readonly Vector2 UNIT_POS = new Vector2(765f, 28f);
        
        static Microsoft.Xna.Framework.Color FRONT_COLOR = Microsoft.Xna.Framework.Color.Gold;
        static Microsoft.Xna.Framework.Color BACK_COLOR = Microsoft.Xna.Framework.Color.Gray;

        /// <summary>
        /// Upper bound that only AddGenki enforces; SetGenki can store a larger value.
        /// </summary>
        const int MAX = 9999;

        int m_ThisGenki;
        DrawShadowString m_NumberString;
        DrawShadowString m_UnitString;
        
        public GoldManager(GameDevice inInit)
            : base(inInit, 33) {
            
            this.m_NumberString = new DrawShadowString(inInit.Graphics(), NUMBER_FONT);
            this.m_NumberString.SetPos(NUMBER_POS);
            this.m_NumberString.SetColor(FRONT_COLOR);
            this.m_NumberString.SetBackColor(BACK_COLOR);

            this.m_UnitString = new DrawShadowString(inInit.Graphics(), UNIT_FONT);
            this.m_UnitString.SetColor(FRONT_COLOR);
            this.m_UnitString.SetBackColor(BACK_COLOR);
            this.m_UnitString.SetPos(UNIT_POS);
            
            this.m_ThisGenki = 100;
            UpdateGold();
        }

        private void UpdateGold() {
            // The "###0" format always prints at least one digit, so 0 shows as "0". A negative
            // value stored through SetGenki prints with a minus sign.
            this.m_NumberString.SetText(m_ThisGenki.ToString("###0"));
            this.m_UnitString.SetText("G");
        }


        /// <summary>
        /// No text is rebuilt here; both strings are queued again every tick with whatever
        /// UpdateGold last set.
        /// </summary>
        public override void Action(System.TimeSpan inTime, GameDevice inLap) {
            inLap.Batch().Add(this.m_NumberString);
            inLap.Batch().Add(this.m_UnitString);

        }

        /// <summary>
        /// Clamps after adding: 9990 + 20 = 10010 becomes 9999, and 30 + (-50) = -20 becomes 0.
        /// </summary>
        public void AddGenki(int inAdd) {
            this.m_ThisGenki += inAdd;
            this.m_ThisGenki = System.Math.Min(m_ThisGenki, MAX);
            this.m_ThisGenki = System.Math.Max(m_ThisGenki, 0);
            UpdateGold();
        }

        /// <summary>
        /// Stores the value without clamping; the drawn text follows it.
        /// </summary>
        public void SetGenki(int inGenki) {
            this.m_ThisGenki = inGenki;
            UpdateGold();
        }

        /// <summary>
        /// Checks only that the result stays non-negative and ignores MAX: with 100 gold,
        /// CanAdd(-100) is true and CanAdd(-101) is false.
        /// </summary>
        public bool CanAdd(int inAdd) {
            return 0 <= (this.m_ThisGenki + inAdd);
        }

        public bool IsEmpty() {
            return this.m_ThisGenki == 0;
        }

        public int GetGenki() {
            return this.m_ThisGenki;
        }

    }
}
