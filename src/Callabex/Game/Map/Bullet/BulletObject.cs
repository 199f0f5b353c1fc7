/*
 * A bullet drawn with a shadowed static model that travels in a straight line from where it was
 * created. Move advances it along m_Dir by elapsed time. UpdateWorld pushes the object's matrix
 * into the model. Action only queues the model into the device batch for drawing, and the
 * collision sphere is the model's transformed sphere.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds;
using Callabex.Lib.Shadow.Objects;

namespace Callabex.Game.Map.Bullet
{
    public class BulletObject : IKRadianOnGround
    {
        private const string MODEL = "StaticModel/Object/Bullet";
        private readonly DrawShadowStatic m_ShadowModel;
        private Vector3 m_Dir;
        /// <summary>
        /// Keeps the spawn position, because SetTrans changes the current position on every Move.
        /// </summary>
        private Vector3 m_StartTrans;

        private const float SCALE = 0.03f;

        public BulletObject(GameDevice inInit, GroundHitter inCreator, Vector3 inTrans, Vector3 inDir)
            : base(inInit, (int)GamePriority.BULLET_OBJECT, inTrans, inCreator)
        {
            m_Dir = inDir;
            m_StartTrans = inTrans;
            m_ShadowModel = new DrawShadowStatic(inInit.Graphics(), MODEL);
        }

        protected override void UpdateWorld()
        {
            m_ShadowModel.SetWorldMatrix(CreateMatrix());
        }

       
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            inLap.Batch().Add(m_ShadowModel);
        }

        public void Move(TimeSpan inTime)
        {
            var trans = GetTrans();
            // The step is elapsed milliseconds × SCALE × m_Dir. For example, 16 ms with a unit
            // direction gives 16 × 0.03 = 0.48 units, so speed scales with the length of m_Dir.
            trans += (float)inTime.TotalMilliseconds * SCALE * m_Dir;

            SetTrans(trans);
        }

        public Vector3 GetStartTrans()
        {
            return m_StartTrans;
        }

        public override BoundingSphere GetTransformedSphere()
        {
            return m_ShadowModel.GetTransformedSphere();
        }
    }
}
