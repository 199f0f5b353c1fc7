/*
 * Form that shows a LogicItemSelectControl at (100, 100) and listens for the Escape key and the
 * Back button on pad 0. Either input opens a StartMenuForm through the device's form manager. It
 * passes that form the same device, builder and item manager, plus this form's selection control,
 * so the menu works on the same control instance. The keyboard and joystick handlers do the same
 * thing, so a change to one must be made to the other.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.HaveControl;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ixralin.Game.Map.Item;
using Microsoft.Xna.Framework.Input;

namespace Ixralin.Game.Map.Forms.Logic
{
    public class LogicDesktopForm : Form
    {
        private static readonly Vector2 ITEM_POS = new Vector2(100, 100);
        private ItemManager m_ItemManager;
        private GameDevice m_Device;
        private ModuleBuilder m_Builder;
        private LogicItemSelectControl m_LogicItem;

        public LogicDesktopForm(GameDevice inDevice,ModuleBuilder inBuilder,ItemManager inItem)
            : base(inDevice.Graphics())
        {
            m_Builder = inBuilder;
            m_ItemManager = inItem;
            m_Device = inDevice;
            m_LogicItem = new LogicItemSelectControl(inDevice, inItem);

            // The position is relative to this form, because the control is added to the form's
            // Controls.
            m_LogicItem.SetPos(ITEM_POS);
            this.Controls.Add(m_LogicItem);
            
            this.GetJoyscickEvents().Add(OnJoystick);
            this.GetKeyboardEvents().Add(OnKeyboard);
        }

        private void OnKeyboard(ControlBase inControl, ControlEvent inEvent)
        {
            if (inEvent.Keyboard().IsClick(Microsoft.Xna.Framework.Input.Keys.Escape))
            {
                // IsClick is checked, not a held state, so one Escape press opens one
                // StartMenuForm.
                m_Device.Form().Show(new StartMenuForm(m_Device,m_Builder,m_ItemManager,m_LogicItem));
            }
        }

        private void OnJoystick(ControlBase inControl, ControlEvent inEvent)
        {
            // Pad index 0 is the only joystick checked; other pads cannot open the menu.
            if (inEvent.Joy().IsClick(0, Ralbetro.Xna.JoyStick.XButton.Back))
            {
                m_Device.Form().Show(new StartMenuForm(m_Device, m_Builder, m_ItemManager, m_LogicItem));
            }
        }

    }
}
