/*
 * Base for objects that sit on the ground and turn with its surface. The position lives in an
 * IKRadianMatrix. SetTrans stores the position, picks the ground triangle under it with the
 * GroundHitter, then calls the subclass's UpdateWorld. UpdateWorld can then rebuild its world
 * matrix with CreateMatrix, which orients the object by GetNormal.
 */
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths.Picking;

namespace Ixralin.Game.Map
{
    public abstract class IKRadianOnGround : MaterialBase
    {
        protected abstract void UpdateWorld();
        #region メンバ
        protected IKRadianMatrix m_CloudMatrix;
        private Triangle m_OnTriangle;
        private GroundHitter m_Creator;
        #endregion


        #region メソッド

        public IKRadianOnGround(GameDevice inInit, int inPriority, Vector3 inTrans, GroundHitter inCretor)
            : base(inInit, inPriority)
        {
            // The constructor does not pick a triangle, so GetNormal uses the gravity direction
            // until the first SetTrans finds ground.
            m_CloudMatrix = new IKRadianMatrix();
            m_CloudMatrix.SetTrans(inTrans);
            m_Creator = inCretor;
        }

        public override void SetTrans(Vector3 inTrans)
        {
            m_CloudMatrix.SetTrans(inTrans);

            // When the pick fails, m_OnTriangle keeps the last triangle hit. Only before any hit
            // does the normal fall back to gravity.
            MyPickingResult pick = m_Creator.GroundHit(true, true, inTrans);

            if (pick != null)
            {
                m_OnTriangle = pick.GetPlane();
            }

            UpdateWorld();
        }


        protected Matrix CreateMatrix()
        {
            return m_CloudMatrix.Create(GetNormal());
        }


        /// <summary>
        /// 地上にのっているときのnormal
        /// </summary>
        /// <returns></returns>
        public Vector3 GetNormal()
        {
            // With no triangle picked yet, up is taken as the opposite of gravity at the current
            // position.
            if (m_OnTriangle == null)
            {
                return -m_Creator.GetGravityDir(GetTrans());
            }
            else
            {
                // The triangle's normal is negated in the same way as the gravity direction in the
                // other branch.
                return -m_OnTriangle.Normal();
            }
        }

        public override Vector3 GetTrans()
        {
            return m_CloudMatrix.GetTrans();
        }
        #endregion
    }
}
