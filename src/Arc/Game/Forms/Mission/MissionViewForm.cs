/*
 * Lists the soldiers from the soldier manager as a vertical stack of rows, with a close button.
 * There is one MissionOneControl per soldier, followed by a single MissionAllControl. Every row
 * receives this form's UpdateString as its change observer. So when a change form opened from any
 * row is disposed, all rows refresh their text. m_Controls keeps the rows in the order they were
 * added, so that refresh can reach each of them.
 */
using System.Collections.Generic;
using Callabex.Lib.Asset.Soldier;
using Callabex.Game.Map.Soldier;
using Ralbetro.Designe.EventObservers;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework;

namespace Arc.Game.Forms.Mission
{
    /// <summary>
    /// ミッションビューフォーム
    /// </summary>
    public class MissionViewForm : Form
    {
        // ウィンドウのサイズ
        private static readonly Vector2 WINDOW_SIZE = new Vector2(480, 480);

        /// <summary>
        /// 開始ポジション
        /// </summary>
        private static readonly Vector2 START_POS = new Vector2(0, 40);
        /// <summary>
        /// 足していくポジション
        /// </summary>
        private static readonly Vector2 ADD_POS = new Vector2(0, 80);

        // 閉じるボタンの場所
        private static readonly Vector2 OK_POS = new Vector2(300, 360);

        /// <summary>
        /// Holds every row, both single-soldier and all-soldiers, so UpdateString can refresh them
        /// together.
        /// </summary>
        private List<MissionControlBase> m_Controls;

        // 閉じるボタン
        private Button m_OKButton;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inGameManager">グラフィック描画ためのもの</param>
        public MissionViewForm(GraphicsManager inGameManager,SoldierManager inSoldierManager)
            :base(inGameManager)
        {

            m_Controls = new List<MissionControlBase>();

            // Rows start at y 40 and each one moves down by 80. With three soldiers the rows sit
            // at 40, 120 and 200, and the all row sits at 280.
            Vector2 nNext = START_POS;
            // The same sequence feeds both the per-soldier rows and the all row.
            IEnumerable<SoldierObject> nArmys = inSoldierManager.Gets(true);

            // コントロールを追加
            MissionOneControl nOne;
            foreach (SoldierObject s in nArmys)
            {
                // Each row gets UpdateString as its observer, so a change made from any row
                // refreshes the whole list.
                nOne = new MissionOneControl(
                    UpdateString,
                    inGameManager, s);

                nOne.SetPos(nNext);
                AddControl(nOne);

                
                nNext += ADD_POS;      

                m_Controls.Add(nOne);
            }

            // 全部選択
            MissionAllControl nAll = new MissionAllControl(UpdateString,
                    inGameManager, nArmys);
            // With no soldiers the loop adds nothing, and the all row takes the start position (0,
            // 40) itself.
            nAll.SetPos(nNext);
            AddControl(nAll);

            // Added last, so it is refreshed after the single-soldier rows.
            m_Controls.Add(nAll);

            // 閉じるボタンのイベント
            m_OKButton = new Button(inGameManager);
            m_OKButton.SetText("閉じる");
            m_OKButton.SetPos(OK_POS);
            m_OKButton.GetLeftClickEvents().Add(OnCloseClick);
            AddControl(m_OKButton);

            // The window is 480 by 480, and the close button sits at (300, 360).
            SetSize(WINDOW_SIZE);
        }
        /// <summary>
        /// すべてのコントロールに何か変更があったらよんでね
        /// </summary>
        public void UpdateString(Form inForm, FormDialogResult inResult)
        {     
            // The cast throws InvalidCastException if the disposed form is any other Form type.
            MissionChangeForm change = (MissionChangeForm)inForm;

            // Every row is refreshed, not only the one that opened the change form, because the
            // all row's change form is given every soldier.
            foreach (MissionControlBase c in m_Controls)
            {
                c.UpdateString();
            }
        }
        /// <summary>
        /// 閉じる
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnCloseClick(Control inControl, ControlEvent inEvent)
        {
            // Disposing the form is the only close action, and the rows go with it as its
            // controls.
            Dispose();
        }
    }
}
