using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;


namespace Callabex.Game.Map.Ground.Fire
{
    /// <summary>
    /// 噴火状態
    /// </summary>
    public class FireMountainSmokeState : FireMountainStateBase
    {
        /// <summary>
        /// 山
        /// </summary>
        private FireMountain m_Mountatin;
        /// <summary>
        /// クリエ―タ
        /// </summary>
        private GravityCreator m_Creator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCreator"></param>
        /// <param name="inMountain"></param>
        public FireMountainSmokeState(GravityCreator inCreator, FireMountain inMountain)
        {
            this.m_Mountatin = inMountain;
            this.m_Creator = inCreator;
        }

        /// <summary>
        /// 動作
        /// </summary>
        /// <param name="inTime"></param>
        public override void Action(TimeSpan inTime)
        {
            // Smoke goes opposite to gravity at the mountain, i.e. upward from the surface, with
            // the direction scaled by 10.
            Vector3 dir = m_Creator.GetGravityDir(m_Mountatin.GetTrans());
            // A particle is emitted on every Action call, so the emission rate follows how often
            // this state runs.
            m_Mountatin.AddSmokePerticle(dir * -10f);
        }
        /// <summary>
        /// 噴火した
        /// </summary>
        public override void OnFire()
        {
        }
    }
}
