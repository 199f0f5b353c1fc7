/*
 * Builds a fixed-size form showing a message text and two buttons at fixed pixel positions. A left
 * click on either button goes to its own handler, OnClickContinue or OnClickCancel.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ixralin.DB.Records;
using Ralbetro.Xna.Framework.XnaForms.HaveControl;
using Ixralin.DB;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Designe.Forms;
using Ixralin.Lib;

namespace Ixralin.Game.Map.Time
{
    /// <summary>
    /// ゲームオーバー
    /// </summary>
    public class GameOverForm : Form
    {
        const float HEAL = 0.4f;
        /// <summary>
        /// フォント
        /// </summary>
        const string FONT = "Font/Middle";

        /// <summary>
        /// ゲームオーバーのテキスト
        /// </summary>
        const string GAME_OVER_TEXT = "残念ながら制限時間が過ぎました。\nコンティニューしますか？";

        /// <summary>
        /// コンティニューボタン
        /// </summary>
        Button m_ContinueButton;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        Button m_CancelButton;

        /// <summary>
        /// コンティニューボタンの座標
        /// </summary>
        readonly Vector2 CONTINUE_POS = new Vector2(40.0f, 100.0f);

        readonly Vector2 POWER_CONTINUE_POS = new Vector2(40.0f, 130.0f);

        /// <summary>
        /// キャンセルボタンの座標
        /// </summary>
        readonly Vector2 CANCEL_POS = new Vector2(40.0f, 160.0f);

        /// <summary>
        /// ウインドウのサイズ
        /// </summary>
        readonly Vector2 WINDOW_SIZE = new Vector2(480, 200.0f);

        /// <summary>
        /// テキストのサイズ
        /// </summary>
        readonly Vector2 TEXT_SIZE = new Vector2(560.0f, 300.0f);

        /// <summary>
        /// テキスト表示位置
        /// </summary>
        readonly Vector2 TEXT_POS = new Vector2(40.0f, 10.0f);

        /// <summary>
        /// テキストのクラス
        /// </summary>
        Text m_Text;

        /// <summary>
        /// 追加するタイム
        /// </summary>
        readonly TimeSpan ADD_TIME = new TimeSpan(0, 1, 0, 0);

        /// <summary>
        /// ゲームオーバー
        /// </summary>
        /// <param name="inGraphics"></param>
        public GameOverForm(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            // The text control uses FONT and TEXT_SIZE and gets GAME_OVER_TEXT as its content.
            m_Text = new Text(inGraphics, FONT, TEXT_SIZE);
            m_Text.AddString(GAME_OVER_TEXT);
            m_Text.SetPos(TEXT_POS);
            Controls.Add(m_Text);


            m_ContinueButton = new Button(inGraphics);
            // Placed at CONTINUE_POS, 30 px above the cancel button's row.
            m_ContinueButton.SetPos(CONTINUE_POS);
            m_ContinueButton.SetText("ニューゲーム");
            // Left clicks on this button are routed to OnClickContinue.
            m_ContinueButton.GetLeftClickEvents().Add(OnClickContinue);
            Controls.Add(m_ContinueButton);

            m_CancelButton = new Button(inGraphics);
            m_CancelButton.SetPos(CANCEL_POS);
            m_CancelButton.SetText("タイトルへ戻る");
            // Left clicks on this button are routed to OnClickCancel.
            m_CancelButton.GetLeftClickEvents().Add(OnClickCancel);
            Controls.Add(m_CancelButton);

            // The size is set after the controls are added. The 200 px height leaves 40 px below
            // the cancel button, which sits at y = 160.
            SetSize(WINDOW_SIZE);
        }

        /// <summary>
        /// クリックしたとき
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnClickContinue(ControlBase inControl, ControlEvent inEvent)
        {
        }

        /// <summary>
        /// キャンセルをクリックする
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnClickCancel(ControlBase inControl, ControlEvent inEvent)
        {
        }
        }
}
