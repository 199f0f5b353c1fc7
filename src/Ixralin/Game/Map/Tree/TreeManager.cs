/*
 * Owns the list of live trees. AddTree creates a tree, registers it both in the list and as a
 * child task, and hooks its dispose event so the tree is removed from the list when it is
 * disposed. Count and Gets therefore reflect only trees that are still live. A TreeCounter child
 * task is attached at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralbetro.Designe;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Lib;

namespace Ixralin.Game.Map.Tree
{
    public class TreeManager : ManagerBase<TreeObject>
    {
        GroundHitter m_Creator;
        SukList<TreeObject> m_Plants;

        public TreeManager(GameDevice inInit, GroundHitter inCreator)
            :base(inInit, 1)
        {
            m_Creator = inCreator;

            m_Plants = new SukList<TreeObject>();
            AddChildTask(new TreeCounter(this, inInit));
        }

        public TreeObject AddTree(Vector3 inPos)
        {
            var plant = new TreeObject(Init(), inPos, m_Creator);

            m_Plants.Add(plant);
            AddChildTask(plant);

            plant.AddDisposeEvent(OnTreeDispose);
            return plant;
        }

        private void OnTreeDispose(MaterialBase inTree)
        {
            m_Plants.Remove((TreeObject)inTree);
        }
        
        public int Count()
        {
            return m_Plants.Count();
        }

        public override ReadOnlyCollection<TreeObject> Gets()
        {
            return m_Plants.Gets();
        }
    }
}
