/*
 * Base for form controls, arranged as a tree. Each control stores its position relative to its
 * parent, so screen position and visibility are found by walking up the parent chain. Hit testing
 * checks children last-added first, so later children sit on top. Drawing adds filled rects,
 * one-pixel frames and strings to a draw list, parent first and then children, with the focus
 * frame last. OnDefault, OnOver and OnDown set the mouse state that picks the fill colour.
 * Separate listener lists hold handlers for clicks, keys, updates and change events.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Maths;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// コントロールの基底: 親からの位置、大きさ、表示、文字列、子コントロール、イベント。
    /// 塗りつぶした矩形と枠と文字列で描く
    /// </summary>
    public class Control
    {
        /// <summary>
        /// Font used by the public constructor; subclasses can pass another.
        /// </summary>
        protected const string DEFAULT_FONT = "Font/Middle";
        private static readonly Color RECT_COLOR = new Color(40, 60, 110);
        private static readonly Color OVER_COLOR = new Color(70, 95, 160);
        private static readonly Color DOWN_COLOR = new Color(25, 35, 70);
        private static readonly Color EDGE_COLOR = new Color(180, 190, 220);
        private static readonly Color FOCUS_COLOR = Color.Yellow;
        /// <summary>
        /// Offset of the text from the top-left corner in the default GetTextPos.
        /// </summary>
        private static readonly Vector2 TEXT_MARGIN = new Vector2(4, 2);

        protected GraphicsManager m_Graphics;
        protected string m_Font;
        protected Color m_TextColor = Color.White;
        protected Color m_RectColor = RECT_COLOR;
        /// <summary>
        /// Set by the parent's AddControl; null marks a root whose own position is its screen
        /// position.
        /// </summary>
        private Control m_Parent;
        /// <summary>
        /// Kept in add order: drawn front to back, and hit-tested in reverse.
        /// </summary>
        private List<Control> m_Controls = new List<Control>();
        private Vector2 m_Pos;
        private Vector2 m_Size;
        private string m_Text = "";
        private bool m_Visiable = true;
        /// <summary>
        /// Read through IsFocusOK; it defaults to true until SetFocusOK changes it.
        /// </summary>
        private bool m_FocusOK = true;
        private bool m_HasEdge;
        private bool m_HasRect;
        /// <summary>
        /// m_IsOver and m_IsDown choose the fill colour; m_IsMouseIn is only stored and read back
        /// here.
        /// </summary>
        private bool m_IsOver;
        private bool m_IsDown;
        private bool m_IsMouseIn;

        private ActionListeners m_LeftClickEvents = new ActionListeners();
        private ActionListeners m_RightClickEvents = new ActionListeners();
        private ActionListeners m_KeyboardEvents = new ActionListeners();
        private ActionListeners m_JoystickEvents = new ActionListeners();
        private ActionListeners m_LeaveEvents = new ActionListeners();
        private ActionListeners m_UpdateEvents = new ActionListeners();
        private ActionListeners m_SelectChangeEvents = new ActionListeners();
        private ActionListeners m_InputChangeEvents = new ActionListeners();

        public Control(GraphicsManager inGraphics)
            : this(inGraphics, DEFAULT_FONT)
        {
        }

        protected Control(GraphicsManager inGraphics, string inFont)
        {
            m_Graphics = inGraphics;
            m_Font = inFont;
        }

        #region 子コントロール
        /// <summary>
        /// 子を足す。後に足した子が上になる
        /// </summary>
        public void AddControl(Control inControl)
        {
            // Sets the back link that GetAbsolutePos and IsShown walk upward.
            inControl.m_Parent = this;
            m_Controls.Add(inControl);
        }

        internal List<Control> GetControls()
        {
            // Returns the live list, so changing it changes the tree.
            return m_Controls;
        }

        /// <summary>
        /// 自分と子孫を前から順に集める
        /// </summary>
        internal void CollectAll(List<Control> outControls)
        {
            // Pre-order: a form holding button B, which holds label L, yields form, B, L.
            outControls.Add(this);
            foreach (Control child in m_Controls)
            {
                child.CollectAll(outControls);
            }
        }
        #endregion

        #region 位置、大きさ、表示
        /// <summary>
        /// 親の左上からの位置
        /// </summary>
        public virtual void SetPos(Vector2 inPos)
        {
            m_Pos = inPos;
        }

        public Vector2 GetPos()
        {
            return m_Pos;
        }

        public void SetSize(Vector2 inSize)
        {
            m_Size = inSize;
        }

        public virtual Vector2 GetSize()
        {
            return m_Size;
        }

        public FloatRectangle GetRect()
        {
            // Uses the position relative to the parent, unlike IsInside, which uses the screen
            // position.
            return new FloatRectangle(m_Pos, GetSize());
        }

        /// <summary>
        /// 画面上の位置
        /// </summary>
        internal Vector2 GetAbsolutePos()
        {
            // Sums positions up the chain: a child at (10,5) in a root at (100,50) is at (110,55)
            // on screen.
            return m_Parent == null ? m_Pos : m_Parent.GetAbsolutePos() + m_Pos;
        }

        public virtual void SetVisiable(bool inVisiable)
        {
            m_Visiable = inVisiable;
        }

        public bool GetVisiable()
        {
            return m_Visiable;
        }

        /// <summary>
        /// 自分と親が全て表示中か
        /// </summary>
        internal bool IsShown()
        {
            // A hidden ancestor hides the whole subtree even when this flag is true.
            return m_Visiable && (m_Parent == null || m_Parent.IsShown());
        }

        public void Show()
        {
            SetVisiable(true);
        }

        public void Hide()
        {
            SetVisiable(false);
        }
        #endregion

        #region 文字列、フォーカス、見た目
        public virtual void SetText(string inText)
        {
            // Null becomes "", so DrawSelf's empty check skips drawing text.
            m_Text = inText ?? "";
        }

        /// <summary>
        /// クリックでフォーカスを受け取るか
        /// </summary>
        public void SetFocusOK(bool inFocusOK)
        {
            m_FocusOK = inFocusOK;
        }

        internal bool IsFocusOK()
        {
            return m_FocusOK;
        }

        /// <summary>
        /// 枠を描くか
        /// </summary>
        public void SetHasEdge(bool inHasEdge)
        {
            m_HasEdge = inHasEdge;
        }

        /// <summary>
        /// 矩形を塗るか
        /// </summary>
        public void SetHasRect(bool inHasRect)
        {
            m_HasRect = inHasRect;
        }

        /// <summary>
        /// マウスが上にも押されてもいないとき(毎フレーム)
        /// </summary>
        public virtual void OnDefault()
        {
            // Clearing both flags returns the fill to m_RectColor.
            m_IsOver = false;
            m_IsDown = false;
        }

        /// <summary>
        /// マウスが上にあるとき(毎フレーム)
        /// </summary>
        public virtual void OnOver()
        {
            m_IsOver = true;
            m_IsDown = false;
        }

        /// <summary>
        /// 上で左ボタンが押されているとき(毎フレーム)
        /// </summary>
        public virtual void OnDown()
        {
            // Down also sets over, but DrawSelf checks down first, so DOWN_COLOR is used.
            m_IsOver = true;
            m_IsDown = true;
        }
        #endregion

        #region イベント
        public ActionListeners GetLeftClickEvents()
        {
            return m_LeftClickEvents;
        }

        public ActionListeners GetRightClickEvents()
        {
            return m_RightClickEvents;
        }

        /// <summary>
        /// 入力を受けるフォームにあれば、表示に関わらず毎フレーム呼ばれる
        /// </summary>
        public ActionListeners GetKeyboardEvents()
        {
            return m_KeyboardEvents;
        }

        /// <summary>
        /// 入力を受けるフォームにあれば、表示に関わらず毎フレーム呼ばれる
        /// </summary>
        public ActionListeners GetJoyscickEvents()
        {
            return m_JoystickEvents;
        }

        /// <summary>
        /// マウスが矩形から出たとき
        /// </summary>
        public ActionListeners GetLeaveEvents()
        {
            return m_LeaveEvents;
        }

        /// <summary>
        /// 表示に関わらず毎フレーム呼ばれる
        /// </summary>
        public ActionListeners GetUpdateEvents()
        {
            return m_UpdateEvents;
        }

        public ActionListeners GetSelectChangeEvents()
        {
            return m_SelectChangeEvents;
        }

        public ActionListeners GetInputChangeEvents()
        {
            return m_InputChangeEvents;
        }
        #endregion

        #region 当たり
        /// <summary>
        /// 画面上の点が矩形の中か
        /// </summary>
        internal bool IsInside(Vector2 inPoint)
        {
            Vector2 pos = GetAbsolutePos();
            Vector2 size = GetSize();
            // Half-open: the left and top edges count as hits, the right and bottom do not. A
            // 140-wide control at x 0 covers x from 0 up to, but not including, 140.
            return inPoint.X >= pos.X && inPoint.Y >= pos.Y && inPoint.X < pos.X + size.X && inPoint.Y < pos.Y + size.Y;
        }

        /// <summary>
        /// 点の下の一番上の表示中コントロール (子を先に、後の子ほど上)
        /// </summary>
        internal Control FindHit(Vector2 inPoint)
        {
            // Only this control's own flag is checked, but returning here also keeps its children
            // from being reached.
            if (m_Visiable == false)
            {
                return null;
            }
            if (IsHitChildren())
            {
                // Last child first, matching the draw order in which later children are drawn over
                // earlier ones.
                for (int i = m_Controls.Count - 1; i >= 0; i--)
                {
                    Control hit = m_Controls[i].FindHit(inPoint);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
            }
            // Because children are tested first, a child lying outside this control's bounds can
            // still be hit.
            return IsInside(inPoint) ? this : null;
        }

        /// <summary>
        /// 子もクリックを受けるか (falseなら子は飾りで、クリックは自分が受ける)
        /// </summary>
        protected virtual bool IsHitChildren()
        {
            // Button returns false, so its children never take hits.
            return true;
        }

        internal bool IsMouseIn()
        {
            return m_IsMouseIn;
        }

        internal void SetMouseIn(bool inIsIn)
        {
            m_IsMouseIn = inIsIn;
        }
        #endregion

        #region 描画
        /// <summary>
        /// 自分、子、フォーカス枠の順に描画物を足す
        /// </summary>
        internal void Draw(List<Draw2DBase> outDraws, Control inFocus)
        {
            // A hidden control adds nothing, and neither do its children.
            if (m_Visiable == false)
            {
                return;
            }
            Vector2 pos = GetAbsolutePos();
            DrawSelf(outDraws, pos);
            foreach (Control child in m_Controls)
            {
                child.Draw(outDraws, inFocus);
            }
            // The focus frame is added after the children, so it draws over them.
            if (inFocus == this)
            {
                AddFrame(outDraws, pos, GetSize(), FOCUS_COLOR);
            }
        }

        /// <summary>
        /// 矩形、枠、文字列
        /// </summary>
        protected virtual void DrawSelf(List<Draw2DBase> outDraws, Vector2 inPos)
        {
            if (m_HasRect)
            {
                // Down beats over, and over beats the base colour.
                AddRect(outDraws, inPos, GetSize(), m_IsDown ? DOWN_COLOR : m_IsOver ? OVER_COLOR : m_RectColor);
            }
            if (m_HasEdge)
            {
                AddFrame(outDraws, inPos, GetSize(), EDGE_COLOR);
            }
            if (m_Text != "")
            {
                DrawString text = CreateString(m_Text);
                // The text is measured before it is placed, so subclasses can centre it.
                text.SetPos(GetTextPos(inPos, text.GetSize()));
                outDraws.Add(text);
            }
        }

        /// <summary>
        /// 文字列の位置 (左上から少し内側)
        /// </summary>
        protected virtual Vector2 GetTextPos(Vector2 inPos, Vector2 inTextSize)
        {
            return inPos + TEXT_MARGIN;
        }

        /// <summary>
        /// このコントロールのフォントと文字色の文字列
        /// </summary>
        protected DrawString CreateString(string inText)
        {
            DrawString draw = new DrawString(m_Graphics, m_Font);
            draw.SetText(inText);
            draw.SetColor(m_TextColor);
            return draw;
        }

        protected static void AddRect(List<Draw2DBase> outDraws, Vector2 inPos, Vector2 inSize, Color inColor)
        {
            // Each call adds a new DrawSpriteTexture that is positioned, sized and tinted.
            DrawSpriteTexture rect = new DrawSpriteTexture();
            rect.SetPos(inPos);
            rect.SetSize(inSize);
            rect.SetColor(inColor);
            outDraws.Add(rect);
        }

        /// <summary>
        /// 1ピクセルの枠
        /// </summary>
        protected static void AddFrame(List<Draw2DBase> outDraws, Vector2 inPos, Vector2 inSize, Color inColor)
        {
            // Four one-pixel strips: top, bottom at y+h-1, left, and right at x+w-1. For a 140×26
            // box at (0,0), the bottom row is y 25 and the right column is x 139, and the corners
            // are covered twice.
            AddRect(outDraws, inPos, new Vector2(inSize.X, 1), inColor);
            AddRect(outDraws, new Vector2(inPos.X, inPos.Y + inSize.Y - 1), new Vector2(inSize.X, 1), inColor);
            AddRect(outDraws, inPos, new Vector2(1, inSize.Y), inColor);
            AddRect(outDraws, new Vector2(inPos.X + inSize.X - 1, inPos.Y), new Vector2(1, inSize.Y), inColor);
        }
        #endregion
    }
}
