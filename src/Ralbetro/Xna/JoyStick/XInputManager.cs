/*
 * Holds one XInput per player index, 0 to 3. The constructor registers the manager with the core,
 * which then drives LoadContents and the per-frame Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ralbetro.Xna.JoyStick
{
    /// <summary>
    /// パッド4つ分の入力
    /// </summary>
    public class XInputManager : IXnaManager
    {
        private const int MAX = 4;
        private XInput[] m_Joys;

        public XInputManager(XnaCore inCore)
        {
            m_Joys = new XInput[MAX];
            for (int i = 0; i < MAX; i++)
            {
                m_Joys[i] = new XInput();
            }
            inCore.AddManager(this);
        }

        /// <summary>
        /// 起動時に押されていたボタンはクリックにしない
        /// </summary>
        public void LoadContents()
        {
            Update();
            // Reading twice makes the previous and current states equal, so a button held at
            // start-up is never reported as a click.
            Update();
        }

        public void Update()
        {
            for (int i = 0; i < MAX; i++)
            {
                m_Joys[i].Update(GamePad.GetState((PlayerIndex)i));
            }
        }

        public XInput GetJoy(int inIndex)
        {
            // The index must be 0 to 3, or the array access throws.
            return m_Joys[inIndex];
        }

        public bool IsClick(int inIndex, XButton inButton)
        {
            return m_Joys[inIndex].IsClick(inButton);
        }

        public Vector2 GetPos(int inIndex, XDir inDir)
        {
            return m_Joys[inIndex].GetPos(inDir);
        }
    }
}
