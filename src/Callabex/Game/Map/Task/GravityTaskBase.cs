/*
 * A per-frame task at ARMY_GRAVITY priority that moves every object of one manager under gravity.
 * A grounded object is pulled along the local gravity, scaled by elapsed milliseconds, and snapped
 * to the ground where its path hits. A flying object moves along normalized gravity and is reset
 * once it is 20 or more units from its ground hit point. Objects whose move ends on a
 * PlanetObjectBase are collected and disposed only after the loop over Gets finishes.
 */
using System;
using System.Collections.Generic;
using Callabex.Game;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game.Map.Item;

using Microsoft.Xna.Framework;
using Callabex.Lib.Asset.Map;

using Callabex.Game.Map.Base;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Xna.Graphics;
using Callabex.Lib.Maths;

using Callabex.Game.Map.Planet;
namespace Callabex.Game.Map.Task
{
    /// <summary>
    /// 重力の処理
    /// </summary>
    public class GravityTaskBase<TObject> : GameTaskObject where TObject : GroundItemBase
    {
        private const float FLY_SCALE = 1;
        private const float GRAVITY_SCALE = 1;
        private ManagerBase<TObject> m_SoldierManager;
        private GroundHitter m_Hitter;
        public GravityTaskBase(ManagerBase<TObject> inSoldier, GroundHitter inHitter)
            : base(inSoldier.Device(),(int)GamePriority.ARMY_GRAVITY)
        {
            m_SoldierManager = inSoldier;
            m_Hitter = inHitter;
        }

        /// <summary>
        /// 重力座標を獲得
        /// </summary>
        private Vector3 GravityAction(TObject soldier, TimeSpan inTime)
        {
            // Subtracts gravity times elapsed milliseconds. For example, gravity g and a 16 ms
            // frame give a candidate position of pos minus 16g.
            Vector3 intoworld = soldier.GetTrans() - m_Hitter.GetGravity(soldier.GetTrans()) * (float)inTime.TotalMilliseconds;
            // Tests the segment from the current position to the candidate. On a hit, the hit
            // point nudged by CalcAddEpsilon is used instead.
            MyPickingResult result = m_Hitter.GroundHit(soldier.GetIsFly(), true, soldier.GetTrans(), intoworld);
            if (result == null)
            {
                return intoworld;
            }
            else
            {
                return m_Hitter.CalcAddEpsilon(result.GetHitTrans());
            }
        }
        /// <summary>
        /// Flyの座標を獲得
        /// </summary>
        private Vector3 FlyAction(TObject inSoldier, TimeSpan inTime)
        {
            Vector3 soldierGravity = m_Hitter.GetGravity(inSoldier.GetTrans());
            // The step has unit length per millisecond, since gravity is normalized and FLY_SCALE
            // is 1.
            Vector3 tryTrans = inSoldier.GetTrans() + FLY_SCALE * Vector3.Normalize(soldierGravity) * (float)inTime.TotalMilliseconds;
            // This hit test takes only the current position. No hit throws a
            // NullReferenceException.
            MyPickingResult result = m_Hitter.GroundHit(inSoldier.GetIsFly(), true, inSoldier.GetTrans());
            if (result == null)
            {
                throw new NullReferenceException();
            }
            float distace = Vector3.Distance(result.GetHitTrans(),tryTrans);

            // A try position closer than 20 units to the ground hit is kept. Otherwise the
            // object's CalcResetFly result is used.
            if (distace < 20)
            {
                return tryTrans;
            }
            else
            {
                return inSoldier.CalcResetFly();
            }
        }
        /// <summary>
        /// 一つのソルジャーに対しての処理
        /// </summary>
        public Boolean ActionOne(TObject inSoldier, TimeSpan inTime, GameDevice inLap)
        {
            if (inSoldier.GetIsFly())
            {
                Vector3 fly = FlyAction(inSoldier, inTime);
                inSoldier.SetTrans(fly);
            }
            else
            {
                Vector3 nowTrans = inSoldier.GetTrans();
                Vector3 gravity = GravityAction(inSoldier, inTime);
                // A second hit test, from the current position to the gravity result, with both
                // flags set to true.
                MyPickingResult result = m_Hitter.GroundHit(true /*地面についている*/, true /*プレイヤーも判定に含む*/, nowTrans, gravity);

                if (result == null)
                {//何もなければ、Gravityを適応。
                    inSoldier.SetTrans(gravity);
                }
                else
                {
                    if (result.GetObject() is PlanetObjectBase)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 重力を考慮した移動処理。
        /// </summary>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {

            List<TObject> delete = new List<TObject>();
            
            foreach (TObject soldier in m_SoldierManager.Gets()/*foreach1=変更すんじゃねぞ*/)
            {
                bool actionOne = ActionOne(soldier, inTime, inLap);
                if (actionOne)
                {
                    delete.Add(soldier);
                }
            }

            // Disposal waits until iteration is done, so the collection from Gets is not changed
            // while it is being enumerated.
            foreach (TObject soldier in delete)
            {
                soldier.Dispose();
            }
        }
    }
}
