/*
 * Presents a form with three radio buttons (STRONG, WEAK, IGNORE) and an OK button for choosing an
 * AI type for a group of soldiers. The static m_Index table maps each AIType to its button
 * position, and the constructor pre-selects the button for the type passed in. On OK, the selected
 * position is mapped back to an AIType, every soldier in the stored sequence is given that AI, and
 * the form disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model2Ds;
using Callabex.Game.Map.Soldier;
using DrawSpriteBase = Ralbetro.Xna.Graphics.Model2Ds.Sprite.DrawSpriteBase;
using DrawSprite = Ralbetro.Xna.Graphics.Model2Ds.Sprite.DrawSprite;
using Callabex.Lib.Asset.Soldier;
using AIManager = Callabex.Game.Map.Soldier.AI.AIDevice;
using Callabex.Game.Time;

namespace Arc.Game.Forms.Mission {
    /// <summary>
    /// 性格を設定するウィンドウ
    /// </summary>
    public class MissionChangeForm : Form {

        const string FONT_NAME = "Font/Middle";

        /// <summary>
        /// Positions of the controls inside the 480x240 window: STRONG and WEAK share the top row,
        /// IGNORE sits below them, and OK sits lower still.
        /// </summary>
        static Vector2 STRONG_POS = new Vector2(0f, 0f);
        static Vector2 WEAK_POS = new Vector2(240f, 0f);
        static Vector2 IGNORE_POS = new Vector2(0f, 80f);
        static Vector2 OK_POS = new Vector2(160f, 160f);

        AIType m_ThisCharacter;
        IEnumerable<SoldierObject> m_SelectArmys;

        RadioButtons m_RadioButtons;
        GraphicsManager m_GameManager;

        Button m_OKButton;

        static readonly Vector2 WINDOW_SIZE = new Vector2(480f, 240f);

        /// <summary>
        /// The values must match the order of the AddString calls in the constructor (0, 1, 2),
        /// because button positions and AI types are converted through this table in both
        /// directions.
        /// </summary>
        static Dictionary<AIType, int> m_Index = new Dictionary<AIType, int>();
        static MissionChangeForm() {
            m_Index[AIType.STRONG] = 0;
            m_Index[AIType.WEAK] = 1;
            m_Index[AIType.IGNORE] = 2;
        }

        public MissionChangeForm(GraphicsManager inGraphics, IEnumerable<SoldierObject> inArmys, AIType inCharacter)
            : base(inGraphics) {

            this.m_GameManager = inGraphics;

            this.m_ThisCharacter = inCharacter;
            this.m_SelectArmys = inArmys;

            this.m_RadioButtons = new RadioButtons(inGraphics);
            this.m_RadioButtons.AddString(MissionOneControl.GetCharacterString(AIType.STRONG), STRONG_POS);
            this.m_RadioButtons.AddString(MissionOneControl.GetCharacterString(AIType.WEAK), WEAK_POS);
            this.m_RadioButtons.AddString(MissionOneControl.GetCharacterString(AIType.IGNORE), IGNORE_POS);
            // ALL (the all-soldiers row) has no button of its own: the first one stays selected.
            if (m_Index.ContainsKey(inCharacter)) {
                this.m_RadioButtons.SetSelectIndex(GetIndex(inCharacter));
            }
            AddControl(m_RadioButtons);


            this.m_OKButton = new Button(inGraphics);
            this.m_OKButton.SetText("OK");
            this.m_OKButton.SetPos(OK_POS);
            this.m_OKButton.GetLeftClickEvents().Add(OnChangeClick);
            AddControl(m_OKButton);

            this.SetSize(WINDOW_SIZE);
        }


        /// <summary>
        /// Uses the Dictionary indexer, so a type that is not in the table, such as ALL, throws
        /// KeyNotFoundException; callers must check ContainsKey first, as the constructor does.
        /// </summary>
        public static int GetIndex(AIType inCharacter) {
            return m_Index[inCharacter];
        }

        /// <summary>
        /// Scans the keys linearly and returns the first one stored at this position, so 1 gives
        /// WEAK. Any position other than 0 to 2 falls through to the exception.
        /// </summary>
        public static AIType GetCharacter(int index) {
            foreach (AIType type in m_Index.Keys) {
                int i = m_Index[type];
                if (i == index) {
                    return type;
                }
            }
            throw new System.Exception("見つかりませんでしたよ！");
        }

        /// <summary>
        /// The soldier sequence is enumerated only now, so a lazy sequence yields whatever it holds
        /// at click time. Dispose runs after every soldier has been updated.
        /// </summary>
        void OnChangeClick(Control inControl, ControlEvent inEvent) {
            int selectIndex = this.m_RadioButtons.GetSelectIndex();
            AIType select = GetCharacter(selectIndex);
            foreach (SoldierObject soldier in m_SelectArmys) {
                soldier.SetAI(select);
            }
            Dispose();
        }
    }
}
