/*
 * Timed alert event that gives its base a 10 second lifetime. Each frame it points a 3D arrow,
 * standing at the player, toward the event position and queues that arrow into the device batch.
 * It also refreshes a centred text line: "Fired:" followed by the hitter's longitude and latitude
 * strings for the event point. The text reaches 2D drawing only through GetDrawObjects. The
 * arrow's world matrix comes from an IKDirectionMatrix that is built relative to the earth centre
 * held by the GroundHitter.
 */
using System;
using System.Collections.Generic;
using Ralbetro.Xna.Framework.PopupEvent.Objects;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Maths.Matrixs;
using Callabex.Game.GameMain;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.GLine;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Shadow.Objects;
using GameLib.Game.Maps.Works;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework.Graphics;
using Callabex.Lib.Maths;
using System.Text;
using Ralbetro.Xna.Input.Keyboard;

namespace Callabex.Game.Map.Events.Objects
{
    /// <summary>
    /// 緊急時のイベント
    /// </summary>
    public class EventEmergency : EventObjectBase
    {

        /// <summary>
        /// Passed to the base constructor as the event's duration.
        /// </summary>
        private static TimeSpan MAX_TIME = new TimeSpan(0, 0, 10);

        /// <summary>
        /// フォント名
        /// </summary>
        const string FONT = @"Font/Middle";

        /// <summary>
        /// The arrow is drawn at ten times the model size on every axis. The scale is set again
        /// each frame in Action.
        /// </summary>
        private static readonly Vector3 SCALE = new Vector3(10f, 10f, 10f);

        const string ARROW_MODEL = @"Model/Direction/VectorFire";

        private DrawString m_String;
        private DrawShadowStatic m_ArrowModel;
        private IKDirectionMatrix m_SphereMatrix;
        private GroundHitter m_Hitter;
        private SoldierManager m_SoldierManager;

        private Vector3 m_Trans;
        private GameDevice m_Device;

        public EventEmergency(GameDevice inDevice, Vector3 inTrans, SoldierManager inSoldierMaager, GroundHitter inHitter)
            : base(MAX_TIME)
        {
            m_Device = inDevice;
            m_Trans = inTrans;
            m_String = new DrawString(inDevice.Graphics(), FONT);
            m_SoldierManager = inSoldierMaager;
            m_Hitter = inHitter;
            m_ArrowModel = new DrawShadowStatic(inDevice.Graphics(), ARROW_MODEL);
            m_SphereMatrix = new IKDirectionMatrix();
        }

        /// <summary>
        /// プレイヤーから見た方向
        /// </summary>
        /// <returns>方向</returns>
        private Vector3? CalcDir()
        {
            // This is the vector from the player to the event point. For example, an event at
            // (10,0,0) and a player at (0,0,0) give (1,0,0) after normalizing.
            Vector3 dir = m_Trans - m_SoldierManager.GetPlayerPos();
            // When the player stands exactly on the event point the vector is zero, and
            // normalizing it would divide by a zero length. Null is returned instead.
            if(dir == Vector3.Zero) return null;
            return Vector3.Normalize(dir);
        }
        
        private string MyString()
        {
            Vector3 center = m_Trans;
            // The three parts are appended with no separator between them.
            StringBuilder builder = new StringBuilder();
            builder.Append("Fired:");
            builder.Append(m_Hitter.LongtitudeString(center));
            builder.Append(m_Hitter.LantitudeString(center));
            return builder.ToString();
        }



        /// <summary>
        /// アクションタイム
        /// </summary>
        public override void Action(TimeSpan inTime, DrawSpriteTexture inSprite, GraphicsManager inGraphics)
        {
            base.Action(inTime, inSprite, inGraphics);
            m_SphereMatrix.SetScale(SCALE);
            m_SphereMatrix.SetTrans(m_SoldierManager.GetPlayerPos());
            
            Vector3? dir = CalcDir();
            // On a null direction the matrix keeps its previous purpose direction, so the arrow
            // holds its last orientation.
            if(dir != null)
                m_SphereMatrix.SetPurposeDir((Vector3)dir);
            // The matrix is created relative to the earth centre that the GroundHitter currently
            // holds.
            m_ArrowModel.SetWorldMatrix(m_SphereMatrix.Create(m_Hitter.GetEarthCenter()));
            m_String.SetCenterX(inGraphics.GetViewport());
            m_String.SetText(MyString());
            m_Device.Batch().Add(m_ArrowModel);
        }

        public override List<Draw2DBase> GetDrawObjects()
        {
            // A new list is built on each call, and it holds only the text object.
            List<Draw2DBase> objs = new List<Draw2DBase>();
            objs.Add(m_String);
            return objs;
        }
    }
}
