/*
 * Represents a sun whose Action sets a fixed light direction on a lens flare and adds the flare to
 * the batch again each frame, while offering no reverse objects.
 */
using System;
using System.Collections.Generic;
using Callabex.Lib.Shadow;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds.Flare;
using Callabex.Lib.Shadow;

namespace Callabex.Game.Map.Planet
{
    //フレアを描画するだけ
    #region -- PlanetSun --
    public class PlanetSun : PlanetObjectBase
    {
        #region -- 変数 --
        private DrawFlareBase m_Flare;
        private GravityCreator m_Creator;
        #endregion

        #region -- 公開関数 --
        public PlanetSun(GameDevice inInit, GravityCreator inCreator,Callabex.Lib.Asset.Map.PlanetInMapXML inXML)
            : base(inInit,inCreator,inXML)
        {
            m_Flare = new DrawLightFlare(inInit.Graphics());
            m_Creator = inCreator;
        }
        public override void Action(TimeSpan inTime, GameDevice inLap)
        {
            //Use static light
            Vector3 l_Direction = new Vector3(+1f, -1f, +1f);
            // Normalizing (1,-1,1) gives about (0.577,-0.577,0.577); the direction is the same
            // every frame and does not use the planet's position.
            m_Flare.SetLightDirection(Vector3.Normalize(l_Direction));
            inLap.Batch().Add(m_Flare);
        }
        //リバースオブジェクトは無い
        public override List<IRevObject> GetRevObjects()
        {
            // A new empty list on each call, so callers iterate nothing and may modify it freely.
            List<IRevObject> l_List = new List<IRevObject>();
            return l_List;
        }
        #endregion
    }
    #endregion
}
