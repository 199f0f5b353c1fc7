/*
 * Base for soldier AIs. Each instance is bound to one SoldierBase and owns its own MyRandom. The
 * soldier's owner calls the On* hooks when conditions arise and then calls Action once per update.
 * The hooks and Action do nothing here, so a subclass overrides only the events it reacts to,
 * while GetPopNum and GetCharacter must be supplied. AIStrongPurpose, for one, changes behaviour
 * by handing the soldier a new AI through SetAI.
 */
using Ixralin.Game.Map;
using Ixralin.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;

namespace Ixralin.Game.Army.AI.Base
{    
    /// <summary>
    /// アーミーの基本クラス。
    /// アーミーはAIでアーミークラスを
    /// 管理するための抽象化されたクラス
    /// ロジックとデータを分けるためのクラス
    /// </summary>
    public abstract class AIBase
    {
        /// <summary>
        /// The soldier this AI steers. It is set once in the constructor and reached by subclasses
        /// through GetSoldierObject.
        /// </summary>
        private SoldierBase m_SoldierObject;
        private MyRandom m_Random;

        public AIBase(SoldierBase inSoldierObject)
        {
            m_SoldierObject = inSoldierObject;
            // Each AI instance gets a fresh generator, so replacing a soldier's AI also replaces
            // its random sequence.
            m_Random = new MyRandom();
        }

        public SoldierBase GetSoldierObject()
        {
            return m_SoldierObject;
        }

        /// <summary>
        /// アクションを実行
        /// なにもしないアーミーもいる
        /// </summary>
        public virtual void Action(
            System.TimeSpan inGameTime, GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        /// <summary>
        /// このキャラクターを人口の増加量を変更するカウンターに使うかどうか
        /// </summary>
        /// <returns></returns>
        public abstract float GetPopNum();

        public virtual void OnSearchNodeChange(GroundHitter inHitter, 
            SoldierManager inSoldierManager)
        {
        }

        public virtual void OnPlayerNear(SoldierBase inArmy, 
            GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        public virtual void OnHungry(Vector3 inNearTree, 
            GroundHitter inHitter, SoldierManager inSoldierManager)
        {
        }

        public virtual void OnEnemyLemoveStartNode(GroundHitter inHitter, 
            SoldierManager inSoldierManager)
        {
        }

        public abstract SoldierCharacter GetCharacter();

        /// <summary>
        /// 目的地の地面上の位置を返す
        /// </summary>
        /// <param name="inTrans"></param>
        /// <param name="inHitter"></param>
        /// <returns></returns>
        protected MyPickingResult GetPurposeTrans(Vector3 inTrans,GroundHitter inHitter)
        {
            // Projects the target point onto the ground using the soldier's own fly flag, so
            // flying and walking units may resolve to different hits. GroundHit can return null
            // when nothing is hit.
            return inHitter.GroundHit(m_SoldierObject.IsFly(), true, inTrans);
        }

        /// <summary>
        /// 部隊の状態をとるためのメソッド
        /// </summary>
        /// <returns></returns>
        public string ToArmyStatus()
        {
            // Reports the concrete AI class name, for example "AIStrongPurpose", as the status
            // text.
            return GetType().Name;
        }

        public MyRandom GetRandom()
        {
            return m_Random;
        }
    }
}
