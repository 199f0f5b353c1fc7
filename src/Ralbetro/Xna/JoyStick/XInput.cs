/*
 * Tracks one gamepad across frames. Update shifts the current state into the previous one, so held
 * checks read only the current frame and click checks compare the two. Until Update has run twice,
 * the previous state is a default state with nothing pressed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ralbetro.Xna.JoyStick
{
    /// <summary>
    /// パッド1つ。1フレームに1度状態を取り、前フレームと比べる
    /// </summary>
    public class XInput
    {
        private const float TRIGGER_DOWN = 0.5f;
        private GamePadState m_Now;
        private GamePadState m_Old;

        /// <summary>
        /// 今フレームの状態をセットする
        /// </summary>
        public void Update(GamePadState inState)
        {
            m_Old = m_Now;
            m_Now = inState;
        }

        public bool IsDown(XButton inButton)
        {
            return IsDown(m_Now, inButton);
        }

        /// <summary>
        /// 今フレームに押されたか
        /// </summary>
        public bool IsClick(XButton inButton)
        {
            return IsDown(m_Now, inButton) && IsDown(m_Old, inButton) == false;
        }

        /// <summary>
        /// トリガーは半分以上引いたら押されている
        /// </summary>
        private static bool IsDown(GamePadState inState, XButton inButton)
        {
            if (inButton == XButton.TRIGGER_RIGHT)
            {
                // The right trigger is analog, so it counts as down only above 0.5; exactly 0.5 is
                // still up.
                return inState.Triggers.Right > TRIGGER_DOWN;
            }
            // The other members share their values with Buttons, so the cast maps straight back.
            return inState.IsButtonDown((Buttons)inButton);
        }

        /// <summary>
        /// スティックの傾き(-1..1、上が+Y)
        /// </summary>
        public Vector2 GetPos(XDir inDir)
        {
            return inDir == XDir.Left ? m_Now.ThumbSticks.Left : m_Now.ThumbSticks.Right;
        }
    }
}
