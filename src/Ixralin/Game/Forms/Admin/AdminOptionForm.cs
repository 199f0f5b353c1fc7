/*
 * Builds a fixed-size admin options window that holds a "Clip" check box and an OK button. The
 * constructor creates each control, places it at a constant offset, hooks its event handler and
 * adds it to Controls, and then sets the window size. Clicking OK disposes the form.
 */
using Microsoft.Xna.Framework;

using Ralbetro.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Map;

using Ixralin.Game.Events.Windows;
using Ixralin.Game.Map;

namespace Ixralin.Game.Forms.Admin
{
    // オプションフォーム
    public class AdminOptionForm : Ralbetro.Xna.Framework.XnaForms.Form
    {
        #region メンバ
        private const string FONT = "Font/Middle";

        // ウインドウサイズ
        private static readonly Vector2 WINDOW_SIZE = new Vector2(640, 400);
        private static readonly Vector2 WINDOW_POS = new Vector2(120, 120);

        // 各メニュアイテムとの距離
        private readonly Vector2 OK_POS = new Vector2(240, 350);
        private readonly Vector2 SOUND_LABEL_POS = new Vector2(160, 40);
        private readonly Vector2 SOUND_TRACK_POS = new Vector2(320, 40);
        private readonly Vector2 SPEED_LABEL_POS = new Vector2(160, 120);
        private readonly Vector2 SPEED_TRACK_POS = new Vector2(320, 120);
        private readonly Vector2 TRACK_SIZE = new Vector2(240, 20);
        private readonly Vector2 CLIP_POS = new Vector2(300, 160);

        // 各メニューアイテム
        private Button m_OKLabel;

        private CheckBox m_WalkCheckBox;
        #endregion

        #region 制御
        // コンストラクタ
        public AdminOptionForm(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            // The check box's select-change events go to OnWalkChange, which is registered before
            // the box is added to the form.
            m_WalkCheckBox = new CheckBox(inGraphics);
            m_WalkCheckBox.SetPos(CLIP_POS);
            m_WalkCheckBox.SetText("Clip");
            m_WalkCheckBox.GetSelectChangeEvents().Add(OnWalkChange);
            this.Controls.Add(m_WalkCheckBox);

            m_OKLabel = new Button(inGraphics);
            m_OKLabel.SetPos(OK_POS);
            m_OKLabel.SetText("OK");
            m_OKLabel.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(m_OKLabel);

            // The window is 640 by 400, so OK_POS (240, 350) puts the button near its bottom edge.
            SetSize(WINDOW_SIZE);
        }

        // チェック変わった時
        private void OnWalkChange(ControlBase inControl, ControlEvent inEvent)
        {
        }

        // 決定ボタンをクリック
        protected void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            // OK reads nothing back from the check box; disposing the form is its only effect.
            Dispose();
        }
        #endregion
    }
}
