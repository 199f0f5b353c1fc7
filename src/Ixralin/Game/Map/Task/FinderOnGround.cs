/*
 * Sorts the objects of a manager by the ground piece they stand on. Find maps every ground in the
 * GroundManager to the list of objects whose short ground hit test lands on that ground. A ground
 * that refuses additions through IsTreeAdd gets an empty list instead. The result has one entry
 * per ground and runs one hit test per object for each accepting ground.
 */
using System;
using System.Collections.Generic;
using Ixralin.Game.Map.Ground;
using Microsoft.Xna.Framework;

namespace Ixralin.Game.Map.Task
{
    public class FinderOnGround<T> where T : MaterialBase
    {
        ManagerBase<T> m_PlantManager;
        GroundManager m_GroundManager;
        GroundHitter m_Hitter;

        const float SCALE = -0.05f;
        const float TREE_HEIGHT = 1.0f;

        public FinderOnGround(GroundHitter inHitter,
                              ManagerBase<T> inTree,
                              GroundManager inGround)
        {
            m_PlantManager = inTree;
            m_GroundManager = inGround;
            m_Hitter = inHitter;
        }

        bool IsTreeAdd(GroundBase inGround, T inTree, TimeSpan inTime)
        {
            //接地中は地面中心へ地中へ。地中の場合は上へ
            float amaount = (float)inTime.TotalMilliseconds * SCALE;
            Vector3 startPos = inTree.GetTrans();
            Vector3 endPos = m_Hitter.CalcAddPos(inTree.GetTrans(), amaount);

            var result = m_Hitter.GroundHit(true, true, startPos, endPos);
            if (result == null)
            {
                return false;
            }

            // This compares a squared distance with TREE_HEIGHT, so at 1.0 the limit is one unit
            // of distance; the hit must be on this ground.
            return Vector3.DistanceSquared(result.GetHitTrans(), startPos) < TREE_HEIGHT &&
                result.GetObject() == inGround;
        }

        List<T> CreateTrees(GroundBase ground, TimeSpan inTime)
        {
            var createTree = new List<T>();

            // IsTreeAdd keeps only the objects standing on this ground.
            foreach (var elem in m_PlantManager.Gets())
            {
                if(IsTreeAdd(ground, elem, inTime))
                {
                    createTree.Add(elem);
                }
            }
            return createTree;
        }

        public Dictionary<GroundBase, List<T>> Find(TimeSpan inTime)
        {
            var result = new Dictionary<GroundBase, List<T>>();

            // Dictionary.Add throws on a repeated key, so each ground may appear only once in
            // Gets().
            foreach(GroundBase elem in m_GroundManager.Gets())
            {
                if(elem.IsTreeAdd())
                { 
                    result.Add(elem, CreateTrees(elem, inTime));
                }
                else
                {
                    result.Add(elem, new List<T>());
                }

            }
            return result;
        }

    }
}
