/*
 * Builds the mission-list row that covers all soldiers at once. The row holds a label with the
 * fixed all-soldiers text and a change button. A click on the button opens a MissionChangeForm for
 * the whole soldier collection with AIType.ALL. The observer given to the constructor is attached
 * to that form's dispose event, so the owner is told when the change form closes.
 */
using System.Collections.Generic;
using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.Designe.EventObservers;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;

namespace Arc.Game.Forms.Mission
{
    /// <summary>
    /// 駒 全員
    /// </summary>
    public class MissionAllControl : MissionControlBase
    {
        // 強気の場合の文字列
        private const string STRONG_CHARACTER = "敵を向かい打て!";
        // 臆病な場合の文字列
        private const string WEAK_CHARACTER = "敵から逃げろ";
        // 無視する文字列
        private const string IGNORE_CHARACTER = "命令あるまで動くな";
        // 全員と書く
        private const string ALL_TEXT = "全員";
        /// <summary>
        /// 駒
        /// </summary>
        private Label m_ArmyNameLabel;

        // 変更ボタン
        private Button m_ChangeButton;

        // ウィンドウマネージャー
        private GraphicsManager m_GraphicsManager;

        // 兵士
        private IEnumerable<SoldierObject> m_Armys;

        // 変更を押した場所
        private EventObservers<Form, FormDialogResult>.Observer m_Change;

        // 駒の名前のポジション
        private static readonly Vector2 ARMY_NAME_POS = new Vector2(40, 0);
        // 役割のポジション
        private static readonly Vector2 MISSION_NAME_POS = new Vector2(80, 0);
        // 変更ボタンのポジション
        private static readonly Vector2 CHANGE_POS = new Vector2(320, 0);
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inGraphicsManager"></param>
        public MissionAllControl(EventObservers<Form, FormDialogResult>.Observer inChange, 
            GraphicsManager inGraphicsManager, IEnumerable<SoldierObject> inArmys)
            : base(inGraphicsManager)
        {
            m_GraphicsManager = inGraphicsManager;
            // The collection is kept and handed to each change form opened later by OnChangeClick.
            m_Armys = inArmys;
            // Kept so that every change form opened from this row reports its disposal back to the
            // owner.
            m_Change = inChange;

            // アーミー
            m_ArmyNameLabel = new Label(inGraphicsManager);
            // The label is fixed text, unlike the one-soldier row, which shows a name and an
            // order.
            m_ArmyNameLabel.SetText(ALL_TEXT);
            m_ArmyNameLabel.SetPos(ARMY_NAME_POS);
            AddControl(m_ArmyNameLabel);

            // ボタン
            m_ChangeButton = new Button(inGraphicsManager);
            m_ChangeButton.SetText("変更");
            m_ChangeButton.SetPos(CHANGE_POS);
            m_ChangeButton.GetLeftClickEvents().Add(OnChangeClick);
            AddControl(m_ChangeButton);
        }
        /// <summary>
        /// Empty because this row shows no soldier-specific text, so there is nothing to refresh
        /// after a change.
        /// </summary>
        public override void UpdateString()
        {
        }
        /// <summary>
        /// 変更クリック時
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnChangeClick(Control inControl, ControlEvent inEvent)
        {
            // A new change form is created on each click, for every stored soldier, with
            // AIType.ALL rather than one soldier's current type.
            Form nChange = new MissionChangeForm(m_GraphicsManager, m_Armys,AIType.ALL);
            // In MissionViewForm this observer is UpdateString, so closing the change form
            // refreshes every row.
            nChange.AddDisposeEvent(m_Change);
            // The change form is shown through the form that raised the click, which is the form
            // holding this row.
            inEvent.Form().Show(nChange);
        } 
    }
}
