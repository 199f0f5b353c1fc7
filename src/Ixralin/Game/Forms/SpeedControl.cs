/*
 * Builds the game-speed selector: a vertical list of two icon buttons, each carrying a time-scale
 * multiplier, 1 for normal and 10 for fast. Selecting a button fires the list's index-changed
 * event. Its handler reads the multiplier from the control it is given and passes it to the shared
 * TimeManager. The first button added becomes the selected one, and the control's hit area is
 * computed from its child controls.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Ui.DrawString;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Maths;
using Ixralin.Game.Map.Time;
using Ixralin.Game.Map.Genki;
using Ixralin.DB;

namespace Ixralin.Game.Forms
{
    /// <summary>
    /// 速度調整フォーム
    /// </summary>
    public class SpeedControl : GroupControl
    {
        /// <summary>
        /// 速度選択ボタン
        /// </summary>
        public class MyIconButton : Button
        {
            /// <summary>
            /// Speed multiplier handed to TimeManager when this button is selected.
            /// </summary>
            private float m_TimeScale;

            /// <summary>
            /// Pairs the normal and pressed sprites with the multiplier this button applies;
            /// nothing in the class changes that value after construction.
            /// </summary>
            public MyIconButton(GraphicsManager inGraphics, DrawSprite inDefault, DrawSprite inDow, float inTimeScale)
                : base(inGraphics, inDefault, inDow)
            {
                m_TimeScale = inTimeScale;
            }

            public void UseItem(GoldManager inGenki)
            {
            }

            /// <summary>
            /// タイムスケールを返す
            /// </summary>
            public float GetTimeScale()
            {
                return m_TimeScale;
            }
        }


        /// <summary>
        /// Size of the list area; the buttons are stacked vertically inside it with DEFAULT_SPACE
        /// between them.
        /// </summary>
        private static Vector2 SIZE = new Vector2(100, 400);
        private static Vector2 DEFAULT_SPACE = new Vector2(0, 5);
        private static readonly Vector2 ITEM_GROUP_POS = new Vector2(750, 60);


        private ListControl<MyIconButton> m_ItemList;					// リストコントロール
        private TimeManager m_TimeManager;                              // 時間クラス
        private IxralinDB m_DB;
        private GameDevice m_Device;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpeedControl(GameDevice inDevice, TimeManager inTime)
        {
            // m_Device must be set before the AddItem calls below, because AddItem reads the
            // graphics device from it.
            m_Device = inDevice;
            m_TimeManager = inTime;
            // 速度ボタンのリストを作成
            m_ItemList = new ListControl<MyIconButton>(inDevice.Graphics(), SIZE);
            m_ItemList.SetViewMode(DrawMode.VIEW_VERTICAL);
            m_ItemList.SetSpaceSize(DEFAULT_SPACE);
            // The handler is subscribed before any button is added, so it is already in place when
            // AddItem makes its first selection.
            m_ItemList.GetSelectIndexChanged().Add(OnIndexChange);
            // リスト
            Controls.Add(m_ItemList);

            // ボタン作成
            AddItem("Speed/NormalUnSelect", "Speed/NormalSelect", 1, inDevice.DB());
            // Second button: its multiplier of 10 runs time ten times faster than the first once
            // it reaches TimeManager.SetTimeScale.
            AddItem("Speed/DoubleUnSelect", "Speed/DoubleSelect", 10, inDevice.DB());

            m_DB = inDevice.DB();
        }

        private void AddItem(string inDefault, string inDown, float inScale, IxralinDB inDB)
        {
            DrawSprite sprite = inDB.CreateSprite(inDefault);
            DrawSprite down = inDB.CreateSprite(inDown);
            MyIconButton button = new MyIconButton(m_Device.Graphics(), sprite, down, inScale);
            m_ItemList.Add(button);

            // 最初の1個を設定
            if (m_ItemList.GetSelectIndex() == -1)
            {
                // Only the first button added finds no selection (index -1) and becomes selected;
                // later calls leave the choice alone.
                m_ItemList.SetSelectIndex(0);
            }
        }

        // index変更イベント
        public void OnIndexChange(ControlBase inControl, ControlEvent inEvent)
        {
            // 選択されたボタン
            MyIconButton button = (MyIconButton)inControl;
            // タイムスケールを設定する
            m_TimeManager.SetTimeScale(button.GetTimeScale());
        }

        /// <summary>
        /// 当たり判定範囲を返す
        /// </summary>
        public override FloatRectangle GetRect()
        {
            // The hit area comes from the child controls rather than from SIZE, so it follows the
            // list's actual extent.
            return Controls.CalcHitRect();
        }
    }
}
