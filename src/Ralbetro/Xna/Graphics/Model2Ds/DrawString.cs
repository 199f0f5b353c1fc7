/*
 * Renders text through one FontStashSharp font system that every instance shares, built from a
 * single font file the first time an instance is constructed. Each instance picks a pixel size
 * from its font key and keeps that sized font. SetText measures the string into the component's
 * size, and Draw renders it at the inherited position and colour. ClearFonts only drops the shared
 * system, so the next constructor rebuilds it, while existing instances keep the font they already
 * hold.
 */
using System.Collections.Generic;
using System.IO;
using FontStashSharp;
using Microsoft.Xna.Framework;

namespace Ralbetro.Xna.Graphics.Model2Ds
{
    /// <summary>
    /// 文字列。フォントキー("Font/Small"など)をピクセルサイズにしてIPAゴシックで描く
    /// </summary>
    public class DrawString : Draw2DBase
    {
        private const string FONT_FILE = "/usr/share/fonts/opentype/ipafont-gothic/ipag.ttf";
        private const int DEFAULT_SIZE = 18;
        /// <summary>
        /// Maps a font key to a pixel size. A key not listed here falls back to DEFAULT_SIZE, so
        /// "Font/Big" gives 28 and an unknown key gives 18.
        /// </summary>
        private static readonly Dictionary<string, int> FONT_SIZES = new Dictionary<string, int>()
        {
            { "Font/Small", 14 },
            { "Font/Middle", 18 },
            { "Font/MiddleItalic", 18 },
            { "Font/Big", 28 },
            { "Font/Joy", 14 },
            { "Font/JoyNum", 12 },
        };
        private static FontSystem s_FontSystem;

        private SpriteFontBase m_Font;
        private string m_Text = "";

        public DrawString(GraphicsManager inGraphics, string inFontKey)
        {
            if (s_FontSystem == null)
            {
                s_FontSystem = new FontSystem();
                s_FontSystem.AddFont(File.ReadAllBytes(FONT_FILE));
            }
            int size;
            if (FONT_SIZES.TryGetValue(inFontKey, out size) == false)
            {
                size = DEFAULT_SIZE;
            }
            m_Font = s_FontSystem.GetFont(size);
        }

        /// <summary>
        /// 新しいデバイスでは文字を作り直す
        /// </summary>
        public static void ClearFonts()
        {
            s_FontSystem = null;
        }

        /// <summary>
        /// 文字列をセットし、大きさを文字列の大きさにする
        /// </summary>
        public void SetText(string inText)
        {
            m_Text = inText ?? "";
            m_Size = m_Font.MeasureString(m_Text);
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            DrawText(inGraphics, m_Pos, m_Color);
        }

        /// <summary>
        /// 位置と色を指定して描く
        /// </summary>
        protected void DrawText(GraphicsManager inGraphics, Vector2 inPos, Color inColor)
        {
            m_Font.DrawText(inGraphics.GetSpriteBatch(), m_Text, inPos, inColor);
        }
    }
}
