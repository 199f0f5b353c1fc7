/*
 * Drives a compass model placed near the player and turned toward the earth's north marker. On
 * each Action it computes the direction from the player to north and sets the position from the
 * ground hitter's CalcAddPos for the player position and 7. It then builds the world matrix
 * relative to the earth center. It reads north through PlanetManager.GetNorth, so the earth planet
 * must be added before the first Action.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;

using Callabex.Lib.Asset.Map;
using Callabex.Lib.Shadow.Objects;
using Callabex.Lib.Maths;

using Callabex.Game;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Soldier;

using Microsoft.Xna.Framework;

using SoldierObject = Callabex.Game.Map.Soldier.SoldierObject;

using System.Diagnostics.Contracts;

namespace Callabex.Game.Map.Planet {
    /// <summary>
    /// コンパス
    /// </summary>
    public class Compas : GameTaskObject {
        const string MODEL_NAME = "StaticModel/Object/Compas";
        static Vector3 SCALE = new Vector3(1f, 1f, 1f);

        DrawStaticModel	m_Model;

        IKDirectionMatrix m_Matrix;
        GroundHitter m_Hitter;
        PlanetManager m_Planet;
        SoldierManager m_Soldier;

        public Compas(GameDevice inInit, GroundHitter inHitter, SoldierManager inSoldier,PlanetManager inPlanet)
            : base(inInit,1) {
            this.m_Hitter = inHitter;
            this.m_Matrix = new IKDirectionMatrix();
            this.m_Matrix.SetScale(SCALE);
            this.m_Soldier = inSoldier;
            this.m_Planet = inPlanet;
            // The model is created as DrawShadowStatic but used through its DrawStaticModel type;
            // Action only sets its world matrix, and Model() exposes it to whatever draws it.
            this.m_Model = new DrawShadowStatic(inInit.Graphics(), MODEL_NAME);

        }

        public Vector3 GetTrans() {
            return this.m_Matrix.GetTrans();
        }

        /// <summary>
        /// Returns null when the player stands exactly on the north point, because normalizing the
        /// zero vector would produce NaN components.
        /// </summary>
        Vector3? CalcDir() {
            Vector3 northTrans = this.m_Planet.GetNorth().GetTrans();
            Vector3 playerTrans = m_Soldier.GetPlayerPos();
            if (playerTrans == northTrans) {
                return null;
            }
            else {
                return Vector3.Normalize(northTrans - playerTrans);
            }
        }

        Vector3 CalcTrans() {
            Vector3 playerTrans = m_Soldier.GetPlayerPos();
            return this.m_Hitter.CalcAddPos(playerTrans, 7f);
        }

        public DrawStaticModel Model() {
            return this.m_Model;
        }

        public override void Action(System.TimeSpan inTime, GameDevice inObject) {
            Vector3? dir = CalcDir();
            if (dir != null) {
                // When the direction is null, the previous facing set on the matrix stays as it
                // was.
                this.m_Matrix.SetPurposeDir(dir.Value);//方向
            }
            this.m_Matrix.SetTrans(CalcTrans());//座標
            Model().SetWorldMatrix(this.m_Matrix.Create(this.m_Hitter.GetEarthCenter()));

        }

    }

}
