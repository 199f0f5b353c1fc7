/*
 * Keeps a compass model next to the player and turns it toward the planet's north marker. Each
 * Action first computes the unit direction from the player to north, keeping the previous heading
 * when the player stands exactly on north, then places the model at a point the ground hitter
 * derives from the player's position and 7, and builds the world matrix around the earth centre.
 * The player and north marker are read anew from the SoldierManager and PlanetManager on every
 * call.
 */
using System;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.CBase;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ixralin.Game.Map.Passenger;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Shadow.Objects;

namespace Ixralin.Game.Map.Planet
{
    public class Compas : GameTaskObject
    {
        private const string MODEL_NAME = "Model/Object/Compas";

        private DrawStaticModel m_Model;

        private Ixralin.Lib.Maths.IKDirectionMatrix m_Matrix;

        private static Vector3 SCALE = new Vector3(1f, 1f, 1f);

        private GroundHitter m_Hitter;

        private PlanetManager m_Planet;

        private SoldierManager m_Soldier;

        public Compas(GameDevice inInit, GroundHitter inHitter, SoldierManager inSoldier, PlanetManager inPlanet)
            : base(inInit, 1)
        {
            m_Hitter = inHitter;
            m_Matrix = new Ixralin.Lib.Maths.IKDirectionMatrix();
            m_Matrix.SetScale(SCALE);

            m_Soldier = inSoldier;
            m_Planet = inPlanet;

            m_Model = new DrawShadowStatic(inInit.Graphics(), MODEL_NAME);
        }
        public Vector3 GetTrans()
        {
            return m_Matrix.GetTrans();
        }
        private Vector3? CalcDir()
        {
            Vector3 northTrans = m_Planet.GetNorth().GetTrans();
            Vector3 playerTrans = m_Soldier.GetPlayer().GetTrans();

            // Exact equality check: with the player on north the difference is the zero vector,
            // and normalizing it would give NaN components.
            if (playerTrans == northTrans)
            {
                // 北のところにいたので、回転しないようにしている
                return null;
            }
            return Vector3.Normalize(northTrans - playerTrans);
        }

        private Vector3 CalcTrans()
        {
            Vector3 playerTrans = m_Soldier.GetPlayer().GetTrans();
            return m_Hitter.CalcAddPos(playerTrans, 7f);
        }

        public DrawStaticModel Model()
        {
            return m_Model;
        }


        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            Vector3? dir = this.CalcDir();

            // When no direction is available the matrix keeps the heading from the previous frame.
            if (dir.HasValue)
            {
                m_Matrix.SetPurposeDir(dir.Value);
            }

            // The position is set before Create so the world matrix uses this frame's placement,
            // built around the earth centre held by the hitter.
            m_Matrix.SetTrans(this.CalcTrans());
            
            m_Model.SetWorldMatrix(m_Matrix.Create(m_Hitter.GetEarthCenter()));
        }
    }
}
