using Callabex.Game.Map.Weather;
using Callabex.Game.Map.Tree;

namespace Callabex.Game.Map.Soldier.AI
{
    /// <summary>
    /// AIで使うデバイス
    /// </summary>
    public class AIDevice
    {
        /// <summary>
        /// 地面
        /// </summary>
        private GroundHitter m_Hitter;
        /// <summary>
        /// 兵士
        /// </summary>
        private SoldierManager m_Soldier;
        /// <summary>
        /// 木
        /// </summary>
        private TreeManager m_Tree;
        /// <summary>
        /// 天気
        /// </summary>
        private WetherManager m_Wether;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AIDevice(GroundHitter inHitter, SoldierManager inSoldier, TreeManager inTree , WetherManager inWether )
        {
            // The AI gets these four managers only through this object; each accessor returns the
            // instance given here.
            this.m_Hitter = inHitter;
            this.m_Soldier = inSoldier;
            this.m_Tree = inTree;
            this.m_Wether = inWether;
        }

        /// <summary>
        /// 地面
        /// </summary>
        /// <returns></returns>
        public GroundHitter Hitter()
        {
            return this.m_Hitter;
        }


        /// <summary>
        /// 木
        /// </summary>
        /// <returns></returns>
        public TreeManager Tree()
        {
            return this.m_Tree;
        }

        /// <summary>
        /// 天気
        /// </summary>
        /// <returns></returns>
        public WetherManager Wether()
        {
            return this.m_Wether;
        }

        /// <summary>
        /// 兵士
        /// </summary>
        /// <returns></returns>
        public SoldierManager Soldier()
        {
            return this.m_Soldier;
        }
    }
}
