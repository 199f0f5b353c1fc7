/*
 * Groups the objects of a manager by the ground piece they stand on. Each object is tested only
 * for grounds whose IsTreeAdd() is true. The test steps the object along the hitter's CalcAddPos
 * and casts from the current to the stepped position. The object belongs to a ground if the hit is
 * on that ground with a squared distance below TREE_HEIGHT. Every other ground still gets an empty
 * list. Find with an object and a map gives the reverse lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callabex.Game.Map.Ground;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;

namespace Callabex.Game.Map.Task
{
    public class FinderOnGround<T>
        where T :MaterialBase 
    {
        ManagerBase<T> m_PlantManager;
        GroundManager m_GroundManager;

        GroundHitter m_Hitter;

        /// <summary>
        /// The step scales with frame time. For example, 16 ms gives 16 × -0.05 = -0.8.
        /// </summary>
        private const float SCALE = -0.05f;
        private const float TREE_HEIGHT = 1f;
        public FinderOnGround(GroundHitter inHitter, ManagerBase<T> inTree, GroundManager inGround)
        {
            m_PlantManager = inTree;
            m_GroundManager = inGround;
            m_Hitter = inHitter;
        }


        bool IsTreeAdd(GroundBase inGround, T inTree, TimeSpan inTime)
        {
            float scale = (float)inTime.TotalMilliseconds * SCALE;
            Vector3 nowTrans = inTree.GetTrans();
            // The cast runs from the current position to the position that CalcAddPos gives for
            // that scaled step.
            Vector3 nextTrans = m_Hitter.CalcAddPos(inTree.GetTrans(), scale);
            
                
            MyPickingResult result = m_Hitter.GroundHit(true, true, nowTrans, nextTrans);
            // When the cast hits no ground, the object is not assigned to this ground.
            if(result == null) return false;
                
            // Squared distance: below 1 means the hit point lies within one unit of the object,
            // on this ground.
            float radius = Vector3.DistanceSquared(result.GetHitTrans(), nowTrans);
            // Both tests must pass: the hit is close enough, and the hit object is the ground
            // being filled.
            return radius < TREE_HEIGHT && result.GetObject() == inGround;
        }


        /// <summary>
        /// 兵士を探す
        /// </summary>
        /// <returns></returns>
        List<T> CreateTrees(GroundBase ground, TimeSpan inTime)
        {
            List<T> createTree = new List<T>();
            // Every object is cast once per eligible ground, so the work grows with grounds times
            // objects.
            foreach (var tree in m_PlantManager.Gets())
            {
                if (IsTreeAdd(ground, tree, inTime)) createTree.Add(tree);
            }
            return createTree;
        }

        #region

        /// ターゲットの兵士がどの四角にいるかを打つ。
        public GroundBase Find(T inSoldier, Dictionary<GroundBase, List<T>> inSoldiers)
        {
            // This returns the first key, in dictionary enumeration order, whose list contains the
            // object, or null when none does.
            foreach (GroundBase ground in inSoldiers.Keys)
            {
                List<T> soldiers = inSoldiers[ground];
                if (soldiers.Contains(inSoldier)) return ground;
            }
            return null;
        }
        #endregion



        public Dictionary<GroundBase, List<T>> Find(TimeSpan inTime)
        {

            // Every ground from the manager gets a key, so the result can be indexed by any of
            // them. Dictionary.Add throws if the same ground appears twice in Gets().
            Dictionary<GroundBase, List<T>> result = new Dictionary<GroundBase, List<T>>();
            foreach (GroundBase ground in m_GroundManager.Gets())
            {
                if(ground.IsTreeAdd()) result.Add(ground, CreateTrees(ground, inTime)); else result.Add(ground, new List<T>());
            }
            return result;
        }
    }
}
