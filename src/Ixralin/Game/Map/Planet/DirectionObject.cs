/*
 * Places a static model at a fixed distance from the earth centre along a given direction. Each
 * Action recomputes the position, refreshes the world matrix and queues the model into the device
 * batch, which GameManager clears at the start of each frame's Action. Fire, tornado and water
 * have no effect on it. Its hit sphere is the model's transformed sphere.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model2Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.MapCreator;

using Ixralin.Game.Map.Tree;
using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Sky;

using Ixralin.Lib.Maths;
using Ixralin.Lib.Shadow.BloomModels;
using Ralbetro.Xna.Asset;
using Ralbetro.Graphics.Model3Ds;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Shadow.Objects;
using Ralbetro.GroundHits;

namespace Ixralin.Game.Map.Planet
{
    /// <summary>
    /// サークル
    /// </summary>
    public class DirectionObject : IKRadianOnGround
    {
        /// <summary>
        /// 追加する長さ
        /// </summary>
        const float ADD_LENGTH = 40.0f;

        /// <summary>
        /// 当たり判定者
        /// </summary>
        GroundHitter m_Hitter;

        /// <summary>
        /// 向き
        /// </summary>
        Vector3 m_Direction;

        /// <summary>
        /// 静的モデル
        /// </summary>
        DrawShadowStatic m_StaticModel;

        /// <summary>
        /// 表面にします
        /// </summary>
        IKRadianMatrix m_SphereMatrix;

        /// <summary>
        /// The base receives the position from CalcTrans, so the object already has a valid
        /// position before its first Action. The draw priority is GamePriority.DIRECTION_DRAW.
        /// </summary>
        public DirectionObject(
            GroundHitter inCreator,
            string inModel,
            Vector3 inDirection,
            PlanetObjectBase inEarth)
            : base(inEarth.Init(),  (int)GamePriority.DIRECTION_DRAW, CalcTrans(inCreator, inDirection),   inCreator)
        {
            
            m_Hitter = inCreator;
            m_Direction = inDirection;

            m_SphereMatrix = new IKRadianMatrix();
            m_StaticModel = new DrawShadowStatic(inEarth.Init().Graphics(), inModel);
        }

        /// <summary>
        /// トランスを計算する
        /// </summary>
        /// <param name="inHitter"></param>
        /// <param name="inDirection"></param>
        /// <returns></returns>
        private static Vector3 CalcTrans(GroundHitter inHitter,
            Vector3 inDirection)
        {
            // The direction is scaled by 40 and added to the earth centre. Example: direction (0,
            // 1, 0) with centre (0, 0, 0) gives (0, 40, 0). The direction is not normalized here,
            // so (0, 2, 0) lands at 80.
            return inDirection * ADD_LENGTH+ inHitter.GetEarthCenter();
        }

        /// <summary>
        /// 行列の更新
        /// </summary>
        protected override void UpdateWorld()
        {
            // CreateMatrix comes from the base class; Action calls SetTrans just before this, so
            // the matrix uses this frame's position.
            m_StaticModel.SetWorldMatrix(CreateMatrix());
        }

        /// <summary>
        /// 動かす
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="inLap"></param>
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            // Recomputed every frame, so the object follows the earth centre wherever the hitter
            // reports it.
            SetTrans(CalcTrans(m_Hitter, m_Direction));
            UpdateWorld();

            // 追加する
            inLap.Batch().Add(m_StaticModel);
        }

        /// <summary>
        /// 攻撃をうけた
        /// </summary>
        public override void OnFire()
        {
            // Fire, tornado and water have no effect on this object.
            ;
        }

        /// <summary>
        /// 竜巻を受けた
        /// </summary>
        public override void OnTornade()
        {
            ;
        }

        /// <summary>
        /// 水を受けた
        /// </summary>
        public override void OnWater()
        {
            ;
        }



        public override BoundingSphere GetTransformedSphere()
        {
            // Reflects the world matrix most recently set in UpdateWorld.
            return m_StaticModel.GetTransformedSphere();
        }
    }
}
