/*
 * Builds the on-screen desktop form from an icon button that opens the menu, a second icon button
 * that opens the admin form (added only when the config mode's AdminMode is on), an item group
 * control and a speed control. A button click places its prepared pop-up form just below that
 * button, shifts it left if it would pass the right screen edge, and shows it through the
 * FormManager. Mouse-wheel events on this form are forwarded to the item group.
 */
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ixralin.Game.Forms.Menu;
using Ralbetro.ADOs;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ixralin.Game.Map.Item;
using Ixralin.Game.Map.Genki;

using Ralbetro.Window.Control.IOFiles;
using Ralbetro.Window.Control.Files;
using Ralbetro.Window.Control.WindowFrame;
using Ralbetro.IO.Device.Files;

using Ixralin.Game.Forms.Admin;
using Ixralin.DB;
using Ixralin.Game.Map.Particle;
using Ixralin.Game.Map.Time;

namespace Ixralin.Game.Forms
{
    /// <summary>
    /// ダイレクトデスクトップ
    /// </summary>
    public class DirectDesktopForm : Form
    {
        static readonly Vector2 ITEM_GROUP_POS = new Vector2(750, 60);

        static readonly Vector2 SPEED_POS = new Vector2(0, 100);

        /// <summary>
        /// ウィンドウ座標
        /// </summary>
        readonly Vector2 WINDOW_POS = new Vector2(0, 0);

        /// <summary>
        /// ウィンドウサイズ
        /// </summary>
        readonly Vector2 WINDOW_SIZE = new Vector2(150, 40);

        /// <summary>
        /// メニュー座標
        /// </summary>
        readonly Vector2 MENU_POS = new Vector2(0, 10);

        /// <summary>
        /// 管理者座標
        /// </summary>
        readonly Vector2 ADMIN_POS = new Vector2(120, 10);


        /// <summary>
        /// アイテムコントロール
        /// </summary>
        ItemGroupControl m_ItemGroup;



        /// <summary>
        /// メニューラベル
        /// </summary>
        IconButton m_MenuButton;

        /// <summary>
        /// フォームのマネージャー
        /// </summary>
        FormManager m_Form;

        /// <summary>
        /// 管理者ボタン
        /// </summary>
        IconButton m_AdminButton;

        /// <summary>
        /// 管理画面フォーム
        /// </summary>
        AdminForm m_AdminForm;

        /// <summary>
        /// メニュー
        /// </summary>
        MenuForm m_MenuForm;

        /// <summary>
        /// スピードコントロール
        /// </summary>
        SpeedControl m_Speed;

        /// <summary>
        /// ノーマルな座標。
        /// </summary>
        static readonly Vector2 NORMAL_POS = new Vector2(300, 300);
        /// <summary>
        /// The admin and menu forms are passed in already built; this form only positions and shows
        /// them.
        /// </summary>
        public DirectDesktopForm(GameDevice inDevice, GoldManager inGenki, ItemManager inItemManager,
            Map.Time.TimeManager inTimeManager, IxralinDB inDB, AdminForm inAdmin, MenuForm inMenu, FormManager inForm)
            : base(inDevice.Graphics())
        {
            m_Form = inForm;

            // メニューボタン

            m_MenuButton = new IconButton(inDevice.Graphics(), "Skin/IconButton/SystemManga");

            m_MenuButton.SetPos(MENU_POS);
            // Left clicks on the menu button go to MenuLabelOnClick.
            m_MenuButton.GetLeftClickEvents().Add(MenuLabelOnClick);

            Controls.Add(m_MenuButton);

            // 管理ボタン

            if (inDB.GetConfig().GetThisMode().AdminMode)
            {
                m_AdminButton = new IconButton(inDevice.Graphics(), "Skin/IconButton/God");
                m_AdminButton.SetPos(ADMIN_POS);

                m_AdminButton.GetLeftClickEvents().Add(AdminOnClick);
                Controls.Add(m_AdminButton);
                m_AdminForm = inAdmin;
            }

            m_MenuForm = inMenu;

            // アイテム
            m_ItemGroup = new ItemGroupControl(inDevice, inGenki, inItemManager);
            m_ItemGroup.SetPos(ITEM_GROUP_POS);
            Controls.Add(m_ItemGroup);


            m_Speed = new SpeedControl(inDevice, inTimeManager);
            m_Speed.SetPos(SPEED_POS);
            Controls.Add(m_Speed);


            // Wheel events received by this form are handed to the item group's handler.
            GetWheelChangeEvents().Add(m_ItemGroup.OnMouseWheel);
        }


        /// <summary>
        /// Calls UpdateSystems on the form before reading its size. The Y position is the button's
        /// Y plus its height plus 0.003. Only the right edge is clamped. Example: a button at (700,
        /// 10) sized (32, 32), a 200-wide form and an 800-wide screen give Y = 42.003, and because
        /// 700 + 200 &gt; 800, X becomes 600. A form wider than the screen ends up with a negative
        /// X.
        /// </summary>
        public Vector2 CalcPos(Form inForm, Vector2 inButtonPos, Vector2 inButtonSize, GraphicsManager inGraphics)
        {
            inForm.UpdateSystems();

            Vector2 pos = inButtonPos;
            Vector2 formSize = inForm.GetSize();

            // ボタンの真下まで下げる
            pos.Y = pos.Y + (inButtonSize.Y + 0.003f);

            if (pos.X + formSize.X > inGraphics.GetSize().X)
            {
                pos.X = inGraphics.GetSize().X - formSize.X;
            }


            return pos;

        }

        private void AdminOnClick(ControlBase inControl, ControlEvent inEvent)
        {
           
            // Positions the admin form from the admin button's own position and size and the
            // graphics manager carried by the click event.
            m_AdminForm.SetPos(CalcPos(m_AdminForm, m_AdminButton.GetPos(), m_AdminButton.GetRect().GetSize(), inEvent.Graphics()));
            m_Form.Show(m_AdminForm);
            
        }

        private void MenuLabelOnClick(ControlBase inControl, ControlEvent inEvent)
        {
            // Same placement as the admin form, but measured from the menu button.
            m_MenuForm.SetPos(CalcPos(m_MenuForm, m_MenuButton.GetPos(), m_MenuButton.GetRect().GetSize(), inEvent.Graphics()));
            m_Form.Show(m_MenuForm);

        }
    }
}
