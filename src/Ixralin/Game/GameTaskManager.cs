/*
 * Specializes the generic task manager for game tasks. It keeps the GameDevice given at
 * construction and hands it to every GameTaskObject the base class requests through New.
 */
using Microsoft.Xna.Framework.Input;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Draw2Ds.Font;
using Microsoft.Xna.Framework;

namespace Ixralin.Game
{
    //------------------
    // ゲームのタスク
    //------------------
    public class GameTaskManager : TaskManager<GameTaskObject, GameDevice>
    {
        private GameDevice m_Device;
        // コンストラクタ
        public GameTaskManager(GameDevice inDevice)
        {
            m_Device = inDevice;
        }

        // 新しいクラスを作る
        protected override GameTaskObject New()
        {
            // Every object created here shares the same device instance.
            return new GameTaskObject(m_Device);
        }
    }
}
