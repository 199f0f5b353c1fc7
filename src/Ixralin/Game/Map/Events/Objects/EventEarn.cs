/*
 * Builds a timed on-screen event that reports tree earnings. It has three parts on one row: a
 * sky-blue shadowed "This Earn:" heading, a tree sprite, and a number string showing the tree
 * total with the signed change in parentheses. The base class is given a ten-second lifetime.
 * Vertical placement is centred against a viewport: SetViewport centres all three parts, and each
 * Action re-centres only the number string before the base Action runs. GetDrawObjects gives the
 * caller the three drawables in a new list on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework.Graphics;

namespace Ixralin.Game.Map.Events.Objects
{
    public class EventEarn : EventObjectBase
    {
        private static readonly Vector2 NUMBER_POS = new Vector2(330, 1);
        private static readonly Vector2 HEAD_POS = new Vector2(10, 1);
        private static readonly Vector2 SPRITE_POS = new Vector2(300, 1);
        /// <summary>
        /// This is the lifetime handed to the base class, 10 seconds.
        /// </summary>
        private static TimeSpan MAX_TIME = new TimeSpan(0, 0, 10);

        private const string NUMBER_FONT = "Font/Middle";
        private const string HEAD_FONT = "Font/Middle";

        private const string SPRITE_EXTURE = "Item/Tree";

        private DrawSprite m_Sprite;
        private DrawString m_NumberString;
        private DrawShadowString m_HeadString;

        /// <summary>
        /// 木を追加する
        /// </summary>
        /// <param name="inDevice">デバイス</param>
        /// <param name="inAddTreeNum">増えた木の数</param>
        /// <param name="inSumTreeNum">木の合計</param>
        public EventEarn(GameDevice inDevice, int inAddTreeNum, int inSumTreeNum):
            base(MAX_TIME)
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
        /// Formats the total, then the change in parentheses. For example, sum 120 with add 5 gives
        /// "120(+5)", and sum 120 with add -3 gives "120(-3)". The "###0" pattern always prints at
        /// least one digit, so add 0 gives "(+0)".
        /// </summary>
        private static string CreateString(int inAdd, int inSum)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(inSum.ToString("###0"));
            builder.Append("(");
            // The branch applies the literal plus only to non-negative values. With a
            // single-section custom pattern, .NET prepends the minus sign for negatives, so
            // "+###0" applied to -3 would print "-+3".
            if (0 <= inAdd)
            {
                builder.Append(inAdd.ToString("+###0"));
            }
            else
            {
                builder.Append(inAdd.ToString("###0"));
            }
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// ビューポートがセットされた際にはよばれる
        /// </summary>
        public override void SetViewport(Viewport inView)
        {
            m_NumberString.SetCenterY(inView);
            m_HeadString.SetCenterY(inView);
            m_Sprite.SetCenterY(inView);
        }

        /// <summary>
        /// イベント行動
        /// </summary>
        public override void Action(TimeSpan inTime, DrawSpriteTexture inSprite, GameDevice inDevice)
        {
            // Only the number string is re-centred each Action, against the current graphics
            // viewport. The heading and sprite keep the placement from the last SetViewport call.
            m_NumberString.SetCenterY(inDevice.Graphics().GetViewport());
            base.Action(inTime, inSprite, inDevice);
        }

        public override List<Draw2DBase> GetDrawObjects()
        {
            // A new list is built on every call, so changing the returned list does not change
            // this event's drawables.
            return new List<Draw2DBase>() { m_NumberString, m_Sprite, m_HeadString };
        }
    }
}
