using Callabex.Game.Map.Soldier;
using Callabex.Lib.Asset.Soldier;
using Ralbetro.Designe.EventObservers;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Arc.Game.Forms.Mission
{
    /// <summary>
    /// 駒 一個
    /// </summary>
    public class MissionOneControl : MissionControlBase
    {
        // 強気の場合の文字列
        private const string STRONG_CHARACTER = "敵を向かい打て!";
        // 臆病な場合の文字列
        private const string WEAK_CHARACTER = "敵から逃げろ";
        // 無視する文字列
        private const string IGNORE_CHARACTER = "命令あるまで動くな";
        private static Dictionary<AIType, string> m_Characters;

        /// <summary>
        /// Only Strong, Weak and Ignore have text here. Looking up any other AIType throws
        /// KeyNotFoundException.
        /// </summary>
        static MissionOneControl()
        {
            m_Characters = new Dictionary<AIType, string>();
            m_Characters[AIType.Strong] = STRONG_CHARACTER;
            m_Characters[AIType.Weak] = WEAK_CHARACTER;
            m_Characters[AIType.Ignore] = IGNORE_CHARACTER;
        }

        public static string GetCharacterString(AIType inCharacter)
        {
            return m_Characters[inCharacter];
        }

        // 変更ボタン
        private Button m_ChangeButton;

        // ウィンドウマネージャー
        private GraphicsManager m_GraphicsManager;

        // 兵士
        private SoldierObject m_Soldier;
        /// <summary>
        /// 駒
        /// </summary>
        private Label m_ArmyNameLabel;
        // なまえラベル
        private Label m_MissionNameLabel;
        
        // 変更を押した場所
        private EventObservers<Form,FormDialogResult>.Observer m_Change;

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
        public MissionOneControl(EventObservers<Form, FormDialogResult>.Observer inChange, GraphicsManager inGraphicsManager, SoldierObject inArmy)
            :base(inGraphicsManager)
        {
            // The change callback is kept and attached to every change form this row opens.
            m_GraphicsManager = inGraphicsManager;
            m_Soldier = inArmy;
            m_Change = inChange;

            // アーミー
            m_ArmyNameLabel = new Label(inGraphicsManager);
            m_ArmyNameLabel.SetText(m_Soldier.GetName());
            m_ArmyNameLabel.SetPos(ARMY_NAME_POS);
            AddControl(m_ArmyNameLabel);

            // ミッション
            m_MissionNameLabel = new Label(inGraphicsManager);
            // This label shows the order text of the soldier's current AI type, and UpdateString rewrites it
            // the same way.
            m_MissionNameLabel.SetText(GetCharacterString(m_Soldier.GetAIType()));
            m_MissionNameLabel.SetPos(MISSION_NAME_POS);
            AddControl(m_MissionNameLabel);

            // ボタン
            m_ChangeButton = new Button(inGraphicsManager);
            m_ChangeButton.SetText("変更");
            m_ChangeButton.SetPos(CHANGE_POS);
            m_ChangeButton.GetLeftClickEvents().Add(OnChangeClick);
            AddControl(m_ChangeButton);
        }
        public override void UpdateString()
        {
            m_MissionNameLabel.SetText(GetCharacterString(m_Soldier.GetAIType()));
        }
        /// <summary>
        /// 変更クリック時
        /// </summary>
        /// <param name="inControl"></param>
        /// <param name="inEvent"></param>
        private void OnChangeClick(Control inControl, ControlEvent inEvent)
        {
            // A new change form is created on every click; the callback passed in runs when that
            // form is disposed.
            // The change form takes an array of soldiers, and this row wraps its one soldier in an
            // array.
            SoldierObject[] soldiers = new SoldierObject[] { m_Soldier };
            Form nChange = new MissionChangeForm(m_GraphicsManager, soldiers, m_Soldier.GetAIType());
            nChange.AddDisposeEvent(m_Change);
            // The change form is shown by the form that raised the click.
            inEvent.Form().Show(nChange);
        } 
    }
}
