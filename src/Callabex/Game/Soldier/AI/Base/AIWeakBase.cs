/*
 * Flee behavior shared by weak AIs. The constructor at once computes a point on a sphere of the
 * soldier's battle radius around its start position. It snaps that point to the ground and sets it
 * as the soldier's destination. Each Action then only checks whether the enemy has been destroyed
 * and, if so, hands over to OnWalkEnd.
 */
using System;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Maths.Picking;
using Callabex.Lib.Maths;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map;

namespace Callabex.Game.Soldier.AI.Base
{
    //Weakを共通化クラス
    #region -- AIWeakBase --
    public abstract class AIWeakBase : AIBase
    {
        #region -- 変数 --
        private SoldierObject m_Target;
        #endregion

        #region -- 公開関数 --
        public AIWeakBase(SoldierObject inSoldier, SoldierObject inEnemy, GroundHitter inHitter)
        {
            WeakAction(inSoldier, inEnemy, inHitter);
        }
        //**必ずウォーク終了でインスタンスを変化してください!!
        protected abstract void OnWalkEnd(SoldierObject inSoldier);
        /// <summary>
        /// Casts a ray through the sphere along the enemy-to-center direction and offsets center by
        /// the hit distance along that direction. With scale 1 and radius 3, the ray starts 6 units
        /// from center on the enemy side and enters after 3 units, so the result is center plus 3
        /// units pointing away from the enemy.
        /// </summary>
        private Vector3 CalcVector(Vector3 center,Vector3 enemy,float inRayScale,float inRadius)
        {
            Vector3 l_Vec = Vector3.Normalize(center - enemy);
            Vector3 l_RayPos = center - (l_Vec * inRayScale*inRadius*2f);
            // With a scale of 1 or -1 the direction stays unit length, so the hit value is a
            // distance in world units.
            Ray l_Ray = new Ray(l_RayPos, l_Vec * inRayScale);
            BoundingSphere l_Sphere = new BoundingSphere(center, inRadius);

            float? l_Hit = l_Ray.Intersects(l_Sphere);
            // Null means no intersection, and the center itself is returned.
            if (l_Hit == null)
            {
                return center;
            }
            else
            {
                return center + (l_Hit.Value * l_Vec);
            }
        }
        /// <summary>
        /// Picks whichever of the two sphere points lies farther from the enemy, then snaps it to
        /// the ground; null when no ground lies under it.
        /// </summary>
        private Vector3? FindBestSaftyPoint(SoldierObject inSoldier, SoldierObject inEnemy,
            GroundHitter inHitter)
        {
            // Measured from the soldier's start position, not its current one.
            Vector3 l_Center = inSoldier.GetStartTrans();
            Vector3 l_VecEnemy = inEnemy.GetTrans();
            float l_Radius = inSoldier.GetBattleRadius();

            Vector3 l_PosA = CalcVector(l_Center, l_VecEnemy, 1f,l_Radius);
            Vector3 l_PosB = CalcVector(l_Center, l_VecEnemy, -1f, l_Radius);

            // On a tie the else branch uses l_PosA.
            if (Vector3.DistanceSquared(l_PosA, l_VecEnemy) <
                Vector3.DistanceSquared(l_PosB, l_VecEnemy))
            {
                return GetPurposeTrans(inSoldier, l_PosB, inHitter)?.GetHitTrans();
            }
            else
            {
                return GetPurposeTrans(inSoldier, l_PosA, inHitter)?.GetHitTrans();
            }
        }
        public void WeakAction(SoldierObject inSoldier, SoldierObject inArmy,
            GroundHitter inHitter)
        {
            // The target is stored even when no ground point is found, so Action still watches it;
            // in that case the soldier's destination is left unchanged.
            m_Target = inArmy;
            Vector3? l_SaftyPoint = FindBestSaftyPoint(inSoldier,inArmy,inHitter);
            if (l_SaftyPoint != null)
            {
                inSoldier.SetPurposeTrans(l_SaftyPoint);
            }
        }
        public override void Action(SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice)
        {
            if (m_Target.IsDestoroy() == true)
            {
                OnWalkEnd(inSoldier);
            }
        }
        public override float GetPopNum(SoldierObject inSoldier)
        {
            return inSoldier.GetBattleRadius();
        }
        #endregion
    }
    #endregion
}
