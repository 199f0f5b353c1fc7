/*
 * The burning state of a tree. Every Action emits four fire particles at fixed points in the
 * tree's local space, one at its base and three at height 7, transformed by the tree's current
 * matrix. It then applies the gravity found at the tree's position and queues the particle model
 * for drawing. OnWater returns the tree to its normal state, and while burning the tree uses the
 * fired model.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Microsoft.Xna.Framework.Content;

namespace Ixralin.Game.Map.Tree.TreeStates
{
    public class TreeFireState : TreeStateBase
    {
        const string PERTICLE = "Perticle/TreeFire";
        const string FIRED_KEY = "Model/Object/TreeFired";

        DrawPerticleModel m_Perticle;
        GravityCreator m_Creator;
        TreeObject m_TreeObject;

        public TreeFireState(GameDevice inDevice, GravityCreator inCreator, TreeObject inTree)
        {
            m_TreeObject = inTree;
            m_Creator = inCreator;
            m_Perticle = new DrawPerticleModel(inDevice.Graphics(), PERTICLE);
        }

        public override TreeState GetState()
        {
            return TreeState.FIRED;
        }

        private void Add(Vector3 inPos)
        {
            Matrix mat = m_TreeObject.GetMatrix();
            // Transforming by the tree's matrix keeps the flames on the tree at whatever position
            // and orientation it has.
            Vector3 addPos = Vector3.Transform(inPos, mat);

            m_Perticle.AddParticle(addPos, Vector3.Zero);
        }

        public override void Action(TimeSpan inTime, GameDevice inDevice)
        {
            const float UP = 7f;

            Add(new Vector3(0, 0, 0));
            Add(new Vector3(0, UP, 0));
            Add(new Vector3(1, UP, -1));
            Add(new Vector3(-1, UP, -1));

            m_Perticle.SetGravity(m_Creator.GetGravity(m_TreeObject.GetTrans()));
            inDevice.Batch().Add(m_Perticle);

            base.Action(inTime, inDevice);
        }

        public override void OnWater()
        {
            m_TreeObject.SetNowState(TreeState.NORMAL);
        }

        public override string GetModelFile()
        {
            return FIRED_KEY;
        }
    }
}
