/*
 * A tree that moves through states and draws the models of whichever state is current. The
 * constructor registers the tree with the WivernDevice and the GroundHitter. It builds TreeData
 * from the DB tree record for inModelID, adds the glow model, and creates one instance each of
 * five states that all point back to this tree. TreeStateChanger then starts in NORMAL. States
 * move the tree through SetNowState. OnFire and OnTornade are passed to the current state, which
 * decides whether to switch.
 */
using System;
using System.Collections.Generic;
using Callabex.Game.Map.EventManager;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Tree.TreeStates;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Weapon;
using Callabex.Lib.Maths;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Tree
{
    /// <summary>
    /// 木です
    /// </summary>
    public class TreeObject : MaterialBase, IReadOnlyTreeData, WivernDevice.IWivern
    {
        private const string GLOW_MODEL = "Tree/Tree_Glow";

        private TreeData m_TreeData;

        private TreeStateChanger m_Changer;
        private List<ITreeState> m_List;

        private GroundHitter m_Hitter;

        public TreeObject(GameDevice inDevice, GroundHitter inHitter, WivernDevice inWivern, Vector3 inTrans, int inModelID, int inTreeID)
            : base(inDevice, inTreeID, inTrans,
            inDevice.DB().FindTree(inModelID).ModelID, inModelID)
        {
            inWivern.Add(this);
            int num = 0;

            m_Hitter = inHitter;
            DrawShadowStatic m = CreateStatic(false);

            var td = inDevice.DB().FindTree(inModelID);
            m_TreeData = new TreeData(td, inDevice.DB(),num);
            m_TreeData.SetOthorModel(inDevice.Graphics(), GLOW_MODEL);
            
            ITreeState normal = new TreeNormalState(this);

            
            ITreeState fired = new TreeFiredState(this);
            ITreeState die = new TreeDieState(this);
            ITreeState died = new TreeDiedState(this);
            ITreeState tornade = new TreeTornadeState(this);

            // The list owns every state instance for this tree. It is shared with the changer and
            // used to broadcast brightness and Center.
            m_List = new List<ITreeState>();
            m_List.Add(fired);
            m_List.Add(normal);
            m_List.Add(died);
            m_List.Add(die);
            m_List.Add(tornade);

            m_Changer = new TreeStateChanger(m_List);
            m_Changer.SetState(TreeState.NORMAL);

            // Registers the tree for ground hit tests. The second argument is null.
            m_Hitter.AddObject(this, null);

            // Sets the world transform once the states exist, since they are built after the base
            // constructor.
            UpdateWorld();

        }

        /// <summary>
        /// Every state gets the brightness, not just the current one, so a state switched in later
        /// already matches.
        /// </summary>
        public override void SetBrightness(float inBrightness)
        {
            foreach (ITreeState item in m_List)
            {
                item.SetBrightness(inBrightness);
            }
        }

        public override void Action(TimeSpan inTime, GameDevice inDevice)
        {          
            m_Changer.Action(inTime, inDevice);
        }

        public TreeData GetTreeData()
        {
            return m_TreeData;
        }

        /// <summary>
        /// Only the current state's models are packed into the effect parameters.
        /// </summary>
        public override void Draw(GraphicsManager inDevice)
        {
            ITreeState now = m_Changer.GetNow();

            foreach (Model3DPack item in now.GetDrawModels())
            {
                item.Pack(inDevice.GetEffectParameter());
            }
        }

        public TreeState GetNowState()
        {
            return m_Changer.NowType;
        }

        public void SetNowState(TreeState inState)
        {
            m_Changer.SetState(inState);
        }

        public WorldEventManager WorldEvent()
        {
            return Device().Event();
        }

        /// <summary>
        /// Returns the same GameDevice as Device().
        /// </summary>
        public GameDevice Device2()
        {
            return Device();
        }

        public void Center()
        {
            foreach (ITreeState item in m_List)
            {
                item.Center();
            }
        }
        
        public override BoundingSphere GetTransformedSphere()
        {
            return m_Changer.GetTransformedSphere();
        }

        /// <summary>
        /// The current state decides the result. For example, the normal state switches to FIRED.
        /// </summary>
        public void OnFire()
        {
            m_Changer.GetNow().OnFire();
        }

        public void OnTornade()
        {
            m_Changer.GetNow().OnTornade();
        }
    }

}
