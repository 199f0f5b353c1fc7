/*
 * Builds the time-up dialog in a 480-by-200 window. The dialog shows a two-line message saying the
 * time limit has passed and asking whether to continue. Below the message are a new-game button
 * and a return-to-title button. The constructor wires these buttons to OnClickContinue and
 * OnClickCancel.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Time
{
    /// <summary>
    /// ゲームオーバーのフォーム
    /// </summary>
    public partial class GameOverForm : Form
    {
        // 奪われる分の体力
        private const float HEAL = 0.4f;
        // 使うフォント
        private const string FONT = "Font/Middle";
        // ゲームオーバーの時に出るテキスト
        private const string GAME_OVER_TEXT =
            "残念ながら制限時間が過ぎました。\n" +
            "コンティニューしますか？";

        // ゲーム初めからやるボタン
        private Button m_ContinueButton;
        // やめるボタン。
        private Button m_CancelButton;

        /// <summary>
        /// テキスト
        /// </summary>
        private Text m_Text;

        // コンティニューを押す場所
        private readonly Vector2 CONTINUE_POS = new Vector2(40, 100);
        // パワーコンティニューを押す場所
        private readonly Vector2 POWER_CONTINUE_POS = new Vector2(40, 130);
        // キャンセルを押す場所
        private readonly Vector2 CANCEL_POS = new Vector2(40, 160);
        // フォーム全体の大きさ
        private readonly Vector2 WINDOW_SIZE = new Vector2(480, 200);

        /// <summary>
        /// テキストの大きさ
        /// </summary>
        private readonly Vector2 TEXT_SIZE = new Vector2(560, 300);
        // テキストの表示位置
        private readonly Vector2 TEXT_POS = new Vector2(40, 10);
        // プラスする時間
        private readonly TimeSpan ADD_TIME = new TimeSpan(0, 1, 0, 0);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inGraphics">グラフィック使用のためのマネージャー</param>
        public GameOverForm( GraphicsManager inGraphics )
            : base( inGraphics )
        {

            // The text block uses the middle font with a 560-by-300 area and is placed at (40,
            // 10).
            m_Text = new Text(inGraphics, FONT,TEXT_SIZE);
            // The message has two lines, split by the \n inside the constant.
            m_Text.AddString(GAME_OVER_TEXT);
            m_Text.SetPos(TEXT_POS);
            AddControl(m_Text);

            // コンティニューボタン
            m_ContinueButton = new Button(inGraphics);
            // The continue button sits at (40, 100), and the cancel button sits 60 lower at (40,
            // 160).
            m_ContinueButton.SetPos(CONTINUE_POS);
            // Though the field is named for continuing, this button is labelled as a new game.
            m_ContinueButton.SetText("ニューゲーム");
            m_ContinueButton.GetLeftClickEvents().Add(OnClickContinue);
            AddControl(m_ContinueButton);


            // キャンセルボタン
            m_CancelButton = new Button(inGraphics);
            m_CancelButton.SetPos(CANCEL_POS);
            // The cancel button is labelled as a return to the title screen.
            m_CancelButton.SetText("タイトルへ戻る");
            m_CancelButton.GetLeftClickEvents().Add(OnClickCancel);
            AddControl(m_CancelButton);

            // With a height of 200, the cancel button at y 160 sits near the window's bottom edge.
            SetSize(WINDOW_SIZE);
        }
    }
}
