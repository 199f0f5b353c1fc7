/*
 * Keeps this frame's and the previous frame's mouse state, so a click is a button that is pressed
 * now but was released one frame earlier. The constructor registers with the core so the
 * parameterless Update runs every frame. The overload taking a state lets callers, such as tests,
 * feed states directly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ralbetro.Xna.Mouses
{
    /// <summary>
    /// マウス。1フレームに1度状態を取り、前フレームと比べる
    /// </summary>
    public class MouseManager : IXnaManager
    {
        private MouseState m_Now;
        private MouseState m_Old;

        public MouseManager(XnaCore inCore)
        {
            inCore.AddManager(this);
        }

        /// <summary>
        /// 起動時に押されていたボタンはクリックにしない
        /// </summary>
        public void LoadContents()
        {
            m_Now = Mouse.GetState();
            m_Old = m_Now;
        }

        public void Update()
        {
            Update(Mouse.GetState());
        }

        /// <summary>
        /// 今フレームの状態をセットする
        /// </summary>
        public void Update(MouseState inState)
        {
            // The old state must be saved before it is overwritten; otherwise both fields would
            // hold the same state and no click would ever be seen.
            m_Old = m_Now;
            m_Now = inState;
        }

        /// <summary>
        /// ウィンドウ内の座標
        /// </summary>
        public Vector2 GetPos()
        {
            return new Vector2(m_Now.X, m_Now.Y);
        }

        public bool IsLeftDown()
        {
            return m_Now.LeftButton == ButtonState.Pressed;
        }

        /// <summary>
        /// 今フレームに左が押されたか
        /// </summary>
        public bool IsLeftClick()
        {
            return m_Now.LeftButton == ButtonState.Pressed && m_Old.LeftButton == ButtonState.Released;
        }

        /// <summary>
        /// 今フレームに右が押されたか
        /// </summary>
        public bool IsRightClick()
        {
            return m_Now.RightButton == ButtonState.Pressed && m_Old.RightButton == ButtonState.Released;
        }
    }
}
