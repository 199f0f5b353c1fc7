/*
 * Base for borderless child forms that hide themselves when the form's leave event fires. It also
 * defines a generic button type that carries a caller-supplied object alongside the control.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Maths;
using Microsoft.Xna.Framework.Input;

namespace Ixralin.Game.Forms
{
    public abstract class SystemChildForm:Ralbetro.Xna.Framework.XnaForms.Form
    {
        public SystemChildForm(GraphicsManager inGraphics,string inName) :
            base(inGraphics)
        {
            // Because OnLeave is registered here, every subclass hides on leave unless it
            // overrides OnLeave.
            GetLeaveEvents().Add(OnLeave);
            SetHasTitleBar(false);
            SetHasCloseButton(false);
        }

        protected virtual void OnLeave(ControlBase inControl, ControlEvent inEvent)
        {
            this.SetVisiable(false);

        }

        /// <summary>
        /// A click handler can get the object a button was built with through GetObject, without a
        /// separate lookup.
        /// </summary>
        protected class SystemButton<T> : Button
        {
            const string FONT_NAME = "Font/Middle";
            private T m_Object;
            public SystemButton(GraphicsManager inGraphics, int index, T inObject) :
                base(inGraphics)
            {
                m_Object = inObject;
                SetSize(new Vector2(0.2f, 0.03f));
            }

            public T GetObject()
            {
                return m_Object;
            }
        }

    }
}
