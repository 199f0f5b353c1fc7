/*
 * Gives weak soldiers a flee behaviour. On construction and on every Action call, the nearest
 * player is looked up through AIActionTask. A point on the soldier's battle circle, chosen by its
 * distance to that player, then becomes the soldier's target position. When no player is found,
 * Action hands control to the subclass through OnWalkEnd. GetPopNum reports the battle radius.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.IO.Time;
using Ixralin.Game.Map;
using Ixralin.Game.Map.Animal;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Lib;
using Ralbetro.Maths;
using Ixralin.Lib.Maths;
using Ixralin.Game.Map.Soldier;
using Ixralin.Game.Army.Task;

namespace Ixralin.Game.Army.AI.Base
{
    public abstract class AIWeakBase : AIBase
    {
        /// <summary>
        /// Called by Action whenever no nearest player exists; what follows is up to the subclass.
        /// </summary>
        protected abstract void OnWalkEnd();

        #region セットアップ
        public AIWeakBase(SoldierBase inArmy, GroundHitter inHitter, SoldierManager inSoldierManager)
            : base(inArmy)
        {
            // This runs before any Action call, so a new soldier gets a target at once when a
            // player is near.
            var player = AIActionTask.GetNearPlayer(inSoldierManager, GetSoldierObject());
            if (player != null)
            {
                WeakAction(player, inHitter);
            }
        }

        /// <summary>
        /// Casts a ray along the enemy-to-center direction, starting two radii back from center and
        /// scaled by inRayScale, into the sphere around center. It returns center plus the hit
        /// distance along that direction, or center itself when the ray misses. Example: center
        /// (0,0,0), enemy (-10,0,0), radius 5 and scale 1 start the ray at (-10,0,0); it meets the
        /// sphere after 5 units, which gives (5,0,0).
        /// </summary>
        Vector3 CalcVector(Vector3 center,
                                   Vector3 enemy,
                                   float inRayScale,
                                   float inRadius)
        {
            Vector3 toVec = Vector3.Normalize(center - enemy);
            Vector3 start = center - toVec * inRayScale * inRadius * 2;

            Ray testRay = new Ray(start, toVec * inRayScale);

            BoundingSphere bSphere = new BoundingSphere(center, inRadius);
            float? distance = testRay.Intersects(bSphere);
            if (distance == null)
            {
                return center;
            }
            return center + distance.Value * toVec;
        }

        /// <summary>
        /// Of the two points on the battle circle around the start position, the one farther from
        /// the enemy is chosen and then projected onto the ground; null when no ground lies under it.
        /// </summary>
        Vector3? FindBestSaftyPoint(SoldierBase inEnemy, GroundHitter inHitter)
        {
            var thisObject = GetSoldierObject();
            Vector3 l_Center = thisObject.GetStartTrans();
            Vector3 l_VecEnemy = inEnemy.GetTrans();
            float l_Radius = thisObject.GetBattleRadius();

            Vector3 l_PosA = CalcVector(l_Center, l_VecEnemy, 1f, l_Radius);
            Vector3 l_PosB = CalcVector(l_Center, l_VecEnemy, -1f, l_Radius);


            // l_PosA is closer to the enemy, so the reversed point is the safer one.
            if (Vector3.DistanceSquared(l_PosA, l_VecEnemy)
                < Vector3.DistanceSquared(l_PosB, l_VecEnemy))
            {
                return GetPurposeTrans(l_PosB, inHitter)?.GetHitTrans();
            }
            return GetPurposeTrans(l_PosA, inHitter)?.GetHitTrans();
        }

        #endregion

        #region 動作関連
        public void WeakAction(SoldierBase inArmy, GroundHitter inHitter)
        {
            var purpose = FindBestSaftyPoint(inArmy, inHitter);
            // When the ground pick misses, the current target point is left unchanged.
            if (purpose != null)
            {
                GetSoldierObject().SetPurposeTrans(purpose);
            }
        }

        public override void Action(TimeSpan inGameTime,
                                    GroundHitter inHitter,
                                    SoldierManager inSoldierManager)
        {
            // The target is recomputed on every call, so it follows the player as the player
            // moves.
            var enemy = AIActionTask.GetNearPlayer(inSoldierManager, GetSoldierObject());
            if (enemy == null)
            {
                OnWalkEnd();
                return;
            }

            WeakAction(enemy, inHitter);

        }

#endregion

        public override float GetPopNum()
        {
            return GetSoldierObject().GetBattleRadius();
        }
    }
}
