/*
 * Runs a timed map event, lasting MAX_TIME (10 seconds) through the base class, that points a 3D
 * arrow from the player toward a fixed map position and shows a "Fired:" line with that position's
 * coordinates. Each Action places the arrow at the player, aims it with CalcDir, builds its world
 * matrix around the earth center from GroundHitter and queues it on the device batch. It then
 * refreshes and centers the text. The text is not drawn here; it is handed out through
 * GetDrawObjects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Ixralin.Lib.Shadow.Objects;
using Ixralin.Game.Map.Soldier;

using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Graphics.Batch;
using Ixralin.Lib.Maths;

namespace Ixralin.Game.Map.Events.Objects
{
    // 住民に避難指示
    public class EventEmergency : EventObjectBase
    {
        #region メンバ
        private static readonly Vector3 SCALE = new Vector3(10, 10, 10);
        private static TimeSpan MAX_TIME = new TimeSpan(0, 0, 10);

        private const string FONT = "Font/Middle";
        private DrawString m_String;

        private const string ARROW_MODEL = "Model/Direction/VectorFire";
        private DrawShadowStatic m_ArrowModel;
        private IKDirectionMatrix m_SphereMatrix;
        private GroundHitter m_Hitter;
        private SoldierManager m_SoldierManager;
        private Vector3 m_Trans;
        #endregion

        #region 制御
        public EventEmergency(GameDevice inDevice, Vector3 inTrans, SoldierManager inSoldierMaager, GroundHitter inHitter)
            : base(MAX_TIME)
        {
            m_Trans = inTrans;
            m_String = new DrawString(inDevice.Graphics(), FONT);
            m_SoldierManager = inSoldierMaager;
            m_Hitter = inHitter;
            m_ArrowModel = new DrawShadowStatic(inDevice.Graphics(), ARROW_MODEL);
            m_SphereMatrix = new IKDirectionMatrix();
        }

        private Vector3? CalcDir()
        {
            // The vector runs from the player to the event position, so the arrow leads toward
            // m_Trans.
            Vector3 dir = m_Trans - m_SoldierManager.GetPlayer().GetTrans();
            // When the player stands exactly on the event position the difference is zero and
            // cannot be normalized, so no direction is returned.
            if (dir == Vector3.Zero)
            {
                return null;
            }
            return Vector3.Normalize(dir);
        }

        private string MyString()
        {
            Vector3 center = m_Trans;
            
            var builder = new StringBuilder();
            // The text is the "Fired:" prefix followed by the longitude string and then the
            // latitude string for the event position.
            builder.Append("Fired:");
            builder.Append(m_Hitter.LongtitudeString(center));
            builder.Append(m_Hitter.LantitudeString(center));
            return builder.ToString();
        }

        public override void Action(TimeSpan inTime, DrawSpriteTexture inSprite, GameDevice inGraphics)
        {
            base.Action(inTime, inSprite, inGraphics);

            // 矢印
            m_SphereMatrix.SetScale(SCALE);
            m_SphereMatrix.SetTrans(m_SoldierManager.GetPlayer().GetTrans());
            Vector3? dir = CalcDir();
            // With no direction, SetPurposeDir is skipped, so this frame sets no new aim.
            if (dir.HasValue)
            {
                m_SphereMatrix.SetPurposeDir(dir.Value);
            }
            m_ArrowModel.SetWorldMatrix(m_SphereMatrix.Create(m_Hitter.GetEarthCenter()));

            // 文字
            m_String.SetText(MyString());
            m_String.SetCenterX(inGraphics.Graphics().GetViewport());

            inGraphics.Batch().Add(m_ArrowModel);
        }

        public override List<Draw2DBase> GetDrawObjects()
        {
            var answer = new List<Draw2DBase>();
            answer.Add(m_String);
            return answer;
        }
        #endregion
    }
}
