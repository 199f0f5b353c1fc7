/*
 * Spawns an enemy soldier with id MARTIAN_ID each time a one-second TimeIntervalChecker reports
 * true. The spawn point lies in a random direction from the earth centre held by the GroundHitter.
 * Its distance from that centre is the earth's bounding radius plus 20.
 */
using System;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Planet;
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// 突発的に火星人が出現
    /// </summary>
    public class ContengencyMartianTask : GameTaskObject
    {
        /// <summary>
        /// 火星系モデルIDを定数にしておく
        /// </summary>
        const int MARTIAN_ID = 3;
        /// <summary>
        /// 兵士一覧
        /// </summary>
        SoldierManager m_SoldierManager;
        /// <summary>
        /// 惑星の管理者
        /// </summary>
        PlanetManager m_Planet;
        /// <summary>
        /// 当たり判定判定機
        /// </summary>
        GroundHitter m_Hitter;
        /// <summary>
        /// 時間の間隔
        /// </summary>
        TimeIntervalChecker m_Checker;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSoldier">兵士一覧</param>
        /// <param name="inPlanet">惑星一覧</param>
        public ContengencyMartianTask(GameDevice inInit, GroundHitter inHitter, SoldierManager inSoldier, PlanetManager inPlanet)
            : base(inInit, (int)GamePriority.CONTENGENCY_MARTIAN)
        {
            m_SoldierManager = inSoldier;
            m_Planet = inPlanet;
            m_Hitter = inHitter;
            // One-second interval between spawns.
            m_Checker = new TimeIntervalChecker(new TimeSpan(0, 0, 1));
        }
        /// <summary>
        /// 座標を計算する
        /// </summary>
        /// <returns>地球から角度ばらつかせた座標</returns>
        private Vector3 CalcPos()
        {
            YawRollPitch creator = YawRollPitch.Random();
            // For example, an earth radius of 100 gives a spawn distance of 120.
            float height = m_Planet.GetEarth().GetRadius() + 20f;
            Matrix matrix = creator.CreateMatrix();
            // The random rotation turns the point straight above the origin, and the result is
            // then offset by the hitter's earth centre. With an identity rotation and a centre at
            // (0,0,0), the result is (0,120,0).
            return Vector3.Transform(new Vector3(0, height, 0), matrix) + m_Hitter.GetEarthCenter();
        }
        /// <summary>
        /// 行動計算
        /// </summary>
        /// <param name="inTime">かかった時間</param>
        /// <param name="inObject">ゲームデバイス</param>
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            if (m_Checker.Action(inTime))
            {
                // The soldier is added as an enemy (isFriend false).
                m_SoldierManager.AddObject(CalcPos(), MARTIAN_ID,false);
            }   
        }
    }
}
