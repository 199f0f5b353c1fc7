/*
 * Periodic task that sends a soldier to a burning tree. On each one-second interval it finds the
 * first tree in the FIRED state, picks the nearest soldier, and sends it there with OnPurpose as
 * the arrival callback. It then plays that soldier's on-fired scene. The handled tree is
 * remembered, so no further soldier is sent until no tree is burning at all.
 */
using System;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Tree.TreeStates;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Soldier.AI.Base;
namespace Callabex.Game.Map.Task
{
    public class FireChekerTask : GameTaskObject
    {
        private TreeManager m_Trees;
        private SoldierManager m_Soldier;
        private Scene.ScenePlayer m_Player;
        private GroundHitter m_Hitter;
        private TreeObject m_OldFired;

        /// <summary>
        /// One-second interval handed to SetTimeInterval in the constructor.
        /// </summary>
        private static readonly TimeSpan TIME = new TimeSpan(0, 0, 1);
        public FireChekerTask(GameDevice inInit, GroundHitter inHitter, TreeManager inTree, SoldierManager inSoldier, Scene.ScenePlayer inPlayer)
            : base(inInit)
        {
            m_Soldier = inSoldier;
            m_Trees = inTree;
            m_Hitter = inHitter;
            m_Player = inPlayer;
            SetTimeInterval(TIME);

        }
        /// <summary>
        /// Returns the first FIRED tree in the manager's order, or null when none is burning.
        /// </summary>
        private TreeObject FindFireTree()
        {
            foreach (TreeObject trees in m_Trees.Gets())
            {
                if (trees.GetTreeState() == TreeState.FIRED)
                {
                    return trees;
                }
            }
            return null;
        }
        /// <summary>
        /// Arrival callback for AIPurpose: adds a rain weather object, attaches it to the soldier
        /// and puts the soldier back on its default AI.
        /// </summary>
        public static void OnPurpose(SoldierObject inSoldier, TimeSpan inGameTime,Callabex.Game.Map.Soldier.AI.AIDevice inDevice)
        {
            Weather.WetherBase wether = inDevice.Wether().AddObject(Weather.WetherEnum.RAIN);
            inSoldier.SetWether(wether);
            inSoldier.SetDefaultAI();
        }
        /// <summary>
        /// Compares squared distances, which keeps the same ordering as real distances: soldiers 3
        /// and 4 units away give 9 and 16, so the first wins. On a tie, the earlier soldier is
        /// kept.
        /// </summary>
        private SoldierObject FindBestNearSoldier(TreeObject inTree)
        {
            SoldierObject best = null;
            float bestDistance = float.MaxValue;
            float distance;
            foreach (SoldierObject soldier in m_Soldier.Gets(true))
            {
                distance = Vector3.DistanceSquared(inTree.GetTrans(), soldier.GetTrans());
                if (best == null || distance < bestDistance)
                {
                    best = soldier;
                    bestDistance = distance;
                }
            }
            return best;
        }
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            TreeObject tree = FindFireTree();
            if (tree == null)
            {
                // With no fire left, clearing the marker lets the next fire dispatch a soldier.
                m_OldFired = null;
                return;
            }
            // A soldier is dispatched only when no fire is being handled, so a second tree
            // catching fire while m_OldFired is set gets no new soldier.
            if (m_OldFired == null)
            {
                SoldierObject soldier = FindBestNearSoldier(tree);
                soldier.OnGotoPurpose(tree.GetTrans(), OnPurpose);
                int id = soldier.GetOnFiredSceneID();
                m_Player.Play(id);
                m_OldFired = tree;
            }
        }
    }
}
