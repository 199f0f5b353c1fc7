/*
 * Tracks the keyboard across frames and registers with the core at construction. Each Update moves
 * the current state into the previous one, so IsClick finds keys that went down this frame.
 */
using Microsoft.Xna.Framework.Input;

namespace Ralbetro.Xna.Keyboards
{
    /// <summary>
    /// キーボード。1フレームに1度状態を取り、前フレームと比べる
    /// </summary>
    public class KeyboardManager : IXnaManager
    {
        private KeyboardState m_Now;
        private KeyboardState m_Old;

        public KeyboardManager(XnaCore inCore)
        {
            inCore.AddManager(this);
        }

        /// <summary>
        /// 起動時に押されていたキーはクリックにしない
        /// </summary>
        public void LoadContents()
        {
            m_Now = Keyboard.GetState();
            m_Old = m_Now;
        }

        public void Update()
        {
            Update(Keyboard.GetState());
        }

        /// <summary>
        /// 今フレームの状態をセットする
        /// </summary>
        public void Update(KeyboardState inState)
        {
            // Whether polled or passed in, a state must arrive once per frame. A second call with
            // the same state makes the previous state equal the current one and hides clicks.
            m_Old = m_Now;
            m_Now = inState;
        }

        /// <summary>
        /// 押されているか
        /// </summary>
        public bool IsDown(Keys inKey)
        {
            return m_Now.IsKeyDown(inKey);
        }

        /// <summary>
        /// 今フレームに押されたか
        /// </summary>
        public bool IsClick(Keys inKey)
        {
            return m_Now.IsKeyDown(inKey) && m_Old.IsKeyUp(inKey);
        }
    }
}
