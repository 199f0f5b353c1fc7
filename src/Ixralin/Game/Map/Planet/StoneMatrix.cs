/*
 * Builds a tumbling world matrix for a stone. The constructor draws a random start angle per axis
 * between -π and π and a random spin rate per axis between -0.001 and 0.001 per millisecond. Each
 * Create advances the three angles by rate times elapsed milliseconds, then combines that rotation
 * with the placement from an IKRadianMatrix set through SetTrans and SetScale.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ixralin.Lib.Maths;
using Ralbetro.Maths;

namespace Ixralin.Game.Map.Planet
{
    public class StoneMatrix
    {
        private IKRadianMatrix m_Sphere;

        private Vector3 m_Rot;

        private MyRandom m_Random;

        private Vector3 m_RotVec;

        // 1 ms の回転度 ぐるぐる回したい。
        private const float ADD_STONE = 0.001f;
        public StoneMatrix()
        {
            m_Sphere = new IKRadianMatrix();
            m_Random = new MyRandom();

            // 3.14 とかしても、0になる。π/2 で 1になる
            m_Rot = new Vector3(this.InitRandom(), this.InitRandom(), this.InitRandom());
            m_RotVec = new Vector3(this.AddRandom(), this.AddRandom(), this.AddRandom());
        }
        float InitRandom()
        {
            return m_Random.DoubleArray(-(float)Math.PI, (float)Math.PI);
        }
        float AddRandom()
        {
            return m_Random.DoubleArray(-ADD_STONE, ADD_STONE);
        }

        public void SetTrans(Vector3 inTrans)
        {
            m_Sphere.SetTrans(inTrans);
        }
        public void SetScale(Vector3 inScale)
        {
            m_Sphere.SetScale(inScale);
        }

        // inTime ミリセカンド単位で渡される。
        public Matrix Create(TimeSpan inTime, Vector3 inCenter)
        {
            // ぐるぐる回す処理

            m_Rot.X += m_RotVec.X * (float)inTime.TotalMilliseconds;
            // Example: a rate of 0.001 over a 16 ms frame adds 0.016 radians to that axis.
            m_Rot.Y += m_RotVec.Y * (float)inTime.TotalMilliseconds;
            m_Rot.Z += m_RotVec.Z * (float)inTime.TotalMilliseconds;

            // Y is used as yaw, X as pitch and Z as roll.
            Matrix rot = Matrix.CreateFromYawPitchRoll(m_Rot.Y, m_Rot.X, m_Rot.Z);
            // With XNA's row-vector order the rotation applies first, so the stone spins about its
            // own origin before being scaled and placed.
            return rot * m_Sphere.Create(inCenter);
        }
    }
}
