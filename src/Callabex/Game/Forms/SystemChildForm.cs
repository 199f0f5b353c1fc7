/*
 * Base class for child forms with no title bar and no close button, which hide themselves when the
 * mouse leaves them. The nested SystemButton pairs a fixed-size button with a payload value that
 * handlers can read back through GetObject.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Callabex.Game.Forms.Menu;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using System;
namespace Callabex.Game.Forms
{
    /// <summary>
    /// 今まではText、Normalとタグがついていたが全部フォームになっちゃったよ
    /// それぞれの便宜性を試してみたけどうまくいかなかったよ
    /// けどフォームの方が面白そうだよ
    /// 面白そうだが維持費が余計にかかるのが困りものだよ
    /// 定義しなくちゃいけないのが地味にやばいよ
    /// </summary>
    public abstract class SystemChildForm : Form
    {
        /// <summary>
        /// A button that carries a value of type T, set in the constructor and read with GetObject.
        /// </summary>
        protected class SystemButton<T> : Button
        {
            private const String FONT_NAME = "Font/Middle";
            private T m_Object;
            public SystemButton(GraphicsManager inGraphics, int index, T inObject)
                : base(inGraphics)
            {
                m_Object = inObject;
                // Every SystemButton gets the same size.
                SetSize(new Vector2(0.2f, 0.03f));

            }
            public T GetObject()
            {
                return m_Object;
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemChildForm(GraphicsManager inGraphics, String inName)
            : base(inGraphics)
        {
            // Registers OnLeave so the mouse leaving the form triggers the hide below. Subclasses
            // can override OnLeave to change this.
            GetLeaveEvents().Add(OnLeave);
            SetHasTitle(false);
            SetHasCloseButton(false);
        }

        /// <summary>
        /// マウスが離れた時イベント
        /// </summary>
        protected virtual void OnLeave(Control inControl, ControlEvent inEvent)
        {
            // Hides the form instead of disposing it, so it can be made visible again later.
            this.SetVisiable(false);
        }
    }
}
