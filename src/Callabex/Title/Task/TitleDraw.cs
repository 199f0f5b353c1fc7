/*
 * Draws the title screen. The constructor creates two manga sprites by name through the DB and two
 * sprite arrays, background and title string, with ArraySpriteCreator. Every Action queues the
 * backgrounds, the strings, the manga picture, the manga string, and then whatever the form
 * manager returns, in that order.
 */
using System;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using System.Collections.Generic;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Game;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.ModelCreator;
using Ralbetro.Xna.Graphics;

namespace Callabex.Title.Task
{
    public class TitleDraw : TitleTaskObject
    {
        private const String MANGA_STRING_KEY = "TitleMangaString";
        private const String MANGA_PICTURE_KEY = "TitleMangaPicture";

        private const String TITLE_STRING_KEY = "Sprite/Title/TitleString";
        private const String TITLE_BACK_KEY = "Sprite/Title/TitleBack";
        private static readonly Vector2 START_POS = new Vector2(0, 40);

        private FormManager m_FormManager;
        private List<DrawSprite> m_TitleBackSprites;
        private List<DrawSprite> m_TitleStringSprites;
        private DrawSprite m_MangaPictureSprite;
        private DrawSprite m_MangaStringSprite;
        public TitleDraw(TitleDevice inLoad, FormManager inFormManager)
            : base((int)TitleAdminPriority.TITLE_DRAW)
        {
            m_FormManager = inFormManager;
            m_TitleStringSprites = new List<DrawSprite>();
            m_TitleBackSprites = new List<DrawSprite>();
            // By-name lookup, so a missing key throws KeyNotFoundException during construction.
            m_MangaPictureSprite = inLoad.DB().CreateSprite(MANGA_PICTURE_KEY);
            m_MangaStringSprite = inLoad.DB().CreateSprite(MANGA_STRING_KEY);
            {
                ArraySpriteCreator creator = new ArraySpriteCreator(inLoad.Graphics(), TITLE_BACK_KEY);
                creator.SetTextureSize(CalcBackTextureSize(inLoad.Graphics()));
                // Both arrays take 256 by 256 texture tiles and start numbering at 1.
                creator.SetStartIndex(1);
                m_TitleBackSprites.AddRange(creator.Create());
            }

            {
                ArraySpriteCreator creator = new ArraySpriteCreator(inLoad.Graphics(), TITLE_STRING_KEY);
                creator.SetTextureSize(CalcStringTextureSize(inLoad.Graphics()));
                creator.SetStartIndex(1);
                creator.SetPos(START_POS);
                // Passes the screen width and the tile height, 256, as the big size.
                creator.SetBigSize(inLoad.Graphics().GetSize().X, CalcStringTextureSize(inLoad.Graphics()).Y);
                m_TitleStringSprites.AddRange(creator.Create());
            }

        }
        /// <summary>
        /// Both size helpers ignore the graphics argument and return 256 by 256.
        /// </summary>
        static Vector2 CalcBackTextureSize(GraphicsManager inXnaManager)
        {
            float x = 256;
            float y = 256;
            return new Vector2(x, y);
        }
        static Vector2 CalcStringTextureSize(GraphicsManager inXnaManager)
        {
            float x = 256;
            float y = 256;
            return new Vector2(x, y);
        }
        public override void Action(TimeSpan inTimeSpan, TitleDevice inLap)
        {
            foreach (DrawSprite drawSprite in m_TitleBackSprites)
            {
                inLap.Batch().Add(drawSprite);

            }
            foreach (DrawSprite drawSprite in m_TitleStringSprites)
            {
                inLap.Batch().Add(drawSprite);
            }
            inLap.Batch().Add(m_MangaPictureSprite);
            inLap.Batch().Add(m_MangaStringSprite);


            // The forms get the mouse and graphics, and each returned sprite is queued after all
            // title sprites.
            foreach (Draw2DBase sprite in m_FormManager.Draw( inLap.Mouse(), inLap.Graphics()))
            {
                inLap.Batch().Add(sprite);
            }

        }
    }
}
