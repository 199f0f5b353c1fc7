/*
 * Base for soldiers on the map. The constructor loads HP, attack, defence, the fly flag and the
 * model path from the database by soldier ID. It then builds an animated shadow model playing
 * "Walk" and asks the subclass for a default AI. As an IKDirectionOnGround, the soldier gets its
 * world matrix from position, facing and ground normal. UpdateWorld copies that matrix to the
 * model, and Action queues the model on the frame batch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;
using Ralbetro.ForFile;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Input;
using Ixralin.Game.Map.Tree;
using Ralbetro.Xna.Maths.TransformStructures;
using Ixralin.DB;
using Ixralin.Game.Map.Yagaras;
using Ralbetro.Xna.Maths.Collision;
using Ixralin.Lib.Asset.Soldier;
using Ixralin.Lib.File;
using Ixralin.Game.Army.AI.Primitive;
using Ixralin.Lib.Shadow.Objects;

namespace Ixralin.Game.Map.Soldier
{
    public abstract class SoldierBase:IKDirectionOnGround
    {
        /// <summary>
        /// Battle timer values are drawn below this many milliseconds.
        /// </summary>
        public const int MAX_BATTLE_TIME = 5000;
        const string ANIMATION_NAME = "Walk";
        private DrawShadowAnimation m_AnimationModel;
        private int m_ThisHP;
        private int m_MaxHP;
        private int m_Attack;
        private int m_Diffence;
        private TimeSpan m_BattleTimeSpan;
        private SoldierBase m_Target;
        private bool m_IsFly;
        private string m_ModelPath;
        private int m_SoldierID;
        private Random m_Random;
        private Vector3 m_StartTrans;
        private Army.AI.Base.AIBase m_AI;
        public SoldierBase(GameDevice inInit, GroundHitter inCretor,int inSoldierID,
            Vector3 inTrans):
            base(inInit,31,inTrans,inCretor)
        {
            m_Random = new Random();
            // The starting battle timer is random, within 0 to MAX_BATTLE_TIME - 1 milliseconds.
            m_BattleTimeSpan = RandomNewTime();
            m_SoldierID = inSoldierID;
            SoldierObjectXML data = inInit.DB().FindSoldier(m_SoldierID);
            m_ThisHP = data.MaxHP;
            m_Attack = data.Offence;
            m_Diffence = data.Diffence;
            m_IsFly = data.IsFly;
            // The soldier starts at full health, since max HP is taken from the same database
            // value.
            m_MaxHP = m_ThisHP;
            m_ModelPath = data.ModelPath;
            m_AnimationModel = new DrawShadowAnimation(inInit.Graphics(), m_ModelPath, ANIMATION_NAME);

            m_StartTrans = inTrans;
            // CreateDefaultAI is an abstract call made from this constructor, so a subclass's
            // override runs before the subclass constructor body.
            m_AI = CreateDefaultAI();

            // This must come after the model is created, because UpdateWorld writes into
            // m_AnimationModel and SetTrans calls UpdateWorld. The base constructor sets the
            // position on the matrix directly, so no ground sample has been taken yet and the
            // normal comes from gravity.
            UpdateWorld();
            m_AnimationModel.SetWorldMatrix(CreateMatrix());
        }

        protected override void UpdateWorld()
        {

            m_AnimationModel.SetWorldMatrix(CreateMatrix());
        }

        public Matrix GetMatrix()
        {
            return m_AnimationModel.GetWorldMatrix();
        }

        public abstract void AIAction(TimeSpan inTime, List<TreeObject> inTrees, List<SoldierBase> inSoldiers, SoldierManager inSoldier, GroundHitter inHitter);


        public float GetFreeRadius()
        {
            return 10.0f;
        }

        public float GetBattleRadius()
        {
            return 10.0f;
        }

        public Vector3 GetStartTrans()
        {
            return m_StartTrans;
        }

        public bool IsFriend()
        {
            // Whether the soldier is a friend depends on the current AI's character, so SetAI can
            // change it.
            return GetThisAI().GetCharacter() == SoldierCharacter.PLAYER;
        }

        public SoldierCharacter GetCharacter()
        {
            return GetThisAI().GetCharacter();
        }

        protected abstract Army.AI.Base.AIBase CreateDefaultAI();

        public void SetAI(Ixralin.Game.Army.AI.Base.AIBase inAI)
        {
            m_AI = inAI;
        }

        public Ixralin.Game.Army.AI.Base.AIBase GetThisAI()
        {
            return m_AI;
        }

          
        public int GetMaxHP()
        {
            return m_MaxHP;
        }

        public bool IsAlive()
        {
            // Zero or negative HP counts as dead; SetThisHP does no clamping.
            return m_ThisHP > 0;
        }

        public void SetIsFly(bool isFly)
        {
            m_IsFly = isFly;
        }

        public bool IsFly()
        {
            return m_IsFly;
        }

        public void SetTarget(SoldierBase inTarget)
        {
            m_Target = inTarget;
        }
        
        public SoldierBase GetTarget()
        {
            return m_Target;
        }

        public void AddLimitedAnimation(string inKey)
        {
            m_AnimationModel.AddLimitedAnimation(inKey);
        }

        public TimeSpan GetBattleTime()
        {
            return m_BattleTimeSpan;
        }

        public void SetBattleTime(TimeSpan inTime)
        {
            m_BattleTimeSpan=inTime;
        }

        private TimeSpan RandomNewTime()
        {
            // Random.Next is non-negative, so the remainder lies in 0..4999 ms. For example, 12345
            // % 5000 gives 2345 ms.
            return new TimeSpan(0, 0, 0, 0, m_Random.Next() % MAX_BATTLE_TIME);
        }

        public override BoundingSphere GetTransformedSphere()
        {
            return m_AnimationModel.GetTransformedSphere();
        }

        public void SetThisHP(int inThisHP)
        {
            m_ThisHP = inThisHP;
        }

        public int GetThisHP()
        {
            return m_ThisHP;
        }

        public void SetAttach(int inAttack)
        {
            m_Attack = inAttack;
        }

        public int GetAttack()
        {
            return m_Attack;
        }

        public int GetDiffence()
        {
            return m_Diffence;
        }

        public void SetDiffence(int inDiffence)
        {
            m_Diffence = inDiffence;
        }

        public override void Action(TimeSpan inTime,GameDevice inLap)
        {
            // The only per-frame work here is queuing the model; AIAction is a separate entry
            // point.
            inLap.Batch().Add(m_AnimationModel);
        }


        public override void Dispose()
        {
            base.Dispose();
        }

        public override void OnFire()
        {
            
        }

        public override void OnTornade()
        {

        }

        public override void OnWater()
        {

        }


    }
}
