/*
 * A timed popup entry shown when trees are earned. It draws a sky-blue "This Earn:" heading, a
 * tree sprite and a total with the signed change. MAX_TIME (10 s) goes to the base constructor.
 * SetViewport centres all three parts vertically. Action re-centres the number each frame before
 * the base logic runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.PopupEvent.Objects;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics;

namespace Callabex.Game.Map.Events.Objects
{
    /// <summary>
    /// 執念を獲得したときのイベント
    /// </summary>
    public class EventEarn : EventObjectBase
    {
        private const string NUMBER_FONT = "Font/Middle";
        private const string HEAD_FONT = "Font/Middle";
        private const string SPRITE_EXTURE = "Item/Tree";
        private DrawSprite m_Sprite;

        private DrawString m_NumberString;

        private DrawShadowString m_HeadString;
        
        /// <summary>
        /// Offsets in pixels. Only X is kept in practice, because SetCenterY replaces the vertical
        /// placement.
        /// </summary>
        private static readonly Vector2 NUMBER_POS = new Vector2(330, 1);
        private static readonly Vector2 HEAD_POS = new Vector2(10, 1);
        private static readonly Vector2 SPRITE_POS = new Vector2(300, 1);

        public EventEarn(GameDevice inDevice, int inAddTreeNum, int inSumTreeNum)
            : base(MAX_TIME)
        {
            m_NumberString = new DrawString(inDevice.Graphics(), NUMBER_FONT);
            m_NumberString.SetText(CreateString(inAddTreeNum, inSumTreeNum));
            m_NumberString.SetPos(NUMBER_POS);

            m_HeadString = new DrawShadowString(inDevice.Graphics(), HEAD_FONT);
            m_HeadString.SetColor(Color.SkyBlue);
            m_HeadString.SetText("This Earn:");
            m_HeadString.SetPos(HEAD_POS);

            m_Sprite = inDevice.DB().CreateSprite(SPRITE_EXTURE);
            m_Sprite.SetPos(SPRITE_POS);

        }

        /// <summary>
        /// Builds "total(change)". For example, inSum 120 and inAdd 5 give "120(+5)", inAdd 0 gives
        /// "120(+0)", and inAdd -3 gives "120(-3)". "###0" shows at least one digit and no group
        /// separators, so 12345 stays "12345".
        /// </summary>
        private static string CreateString(int inAdd, int inSum)
        {
            StringBuilder s = new StringBuilder();

            s.Append(inSum.ToString("###0"));
            s.Append("(");
            // The branch is needed because a one-section custom format still adds a minus sign, so
            // "+###0" on -3 would give "-+3".
            if(inAdd >= 0)
            {
                s.Append(inAdd.ToString("+###0"));
            }
            else
            {
                s.Append(inAdd.ToString("###0"));
            }
            s.Append(")");
            return s.ToString();
        }

        public override void SetViewport(Viewport inView)
        {
            m_NumberString.SetCenterY(inView);
            m_HeadString.SetCenterY(inView);
            m_Sprite.SetCenterY(inView);
        }

        public override void Action(TimeSpan inTime, DrawSpriteTexture inSprite, GraphicsManager inDevice)
        {
            // Re-centres against the viewport current at this frame, so the number stays centred
            // if the viewport changed after SetViewport.
            m_NumberString.SetCenterY(inDevice.GetViewport());
            base.Action(inTime, inSprite, inDevice);
        }

        public override List<Draw2DBase> GetDrawObjects()
        {
            // A new list is built on every call, in the order number, sprite, heading.
            return new List<Draw2DBase>()
            {
                m_NumberString,m_Sprite,m_HeadString
            };
        }
        /// <summary>
        /// This static field is set before any instance is built, so base(MAX_TIME) sees the
        /// 10-second value.
        /// </summary>
        private static TimeSpan MAX_TIME = new TimeSpan(0, 0, 10);
    }
}
