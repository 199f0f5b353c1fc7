/*
 * Base for the game core. Subclasses supply the content and graphics device managers, and every
 * manager registered through AddManager is updated, in registration order, each time Update runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Ralbetro.Xna
{
    /// <summary>
    /// XNAのコア: コンテンツ、グラフィックデバイスと、毎フレーム更新するマネージャーを持つ
    /// </summary>
    public abstract class XnaCore
    {
        private List<IXnaManager> m_Managers = new List<IXnaManager>();

        /// <summary>
        /// 毎フレーム更新するマネージャーを登録する
        /// </summary>
        public void AddManager(IXnaManager inManager)
        {
            // Duplicates are not checked, so a manager added twice is updated twice per call.
            m_Managers.Add(inManager);
        }

        /// <summary>
        /// 登録順に全マネージャーを更新する (入力の取得)
        /// </summary>
        public void Update()
        {
            foreach (IXnaManager manager in m_Managers)
            {
                manager.Update();
            }
        }

        public abstract ContentManager GetContentManager();

        public abstract GraphicsDeviceManager GetGraphicDeviceManager();
    }
}
