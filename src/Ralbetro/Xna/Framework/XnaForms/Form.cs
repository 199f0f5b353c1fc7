/*
 * A top-level panel that a FormManager shows as the desktop or as a window. It remembers whether a
 * position was set so the manager can center it, can report a size grown to fit its children, and
 * keeps the focused control. It disposes only once, notifying observers with a result, and the
 * manager drops it on its next pass.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Designe.EventObservers;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms
{
    /// <summary>
    /// フォーム: FormManagerに出すウィンドウ(またはデスクトップ)。
    /// フォーカス、子フォームの表示、破棄と破棄イベントを持つ
    /// </summary>
    public class Form : GroupControl
    {
        private static readonly Color BACK_COLOR = new Color(10, 15, 40, 230);
        private const float EDGE_MARGIN = 8;

        private FormManager m_Manager;
        private Control m_Focus;
        /// <summary>
        /// Set only by SetPos; SetCenter bypasses it, so a centered window still counts as
        /// unplaced.
        /// </summary>
        private bool m_IsPosSet;
        private bool m_IsDispose;
        private bool m_EdgeResize;
        private bool m_HasCloseButton;
        private FormDialogResult m_DisposeResult = FormDialogResult.OK;
        private EventObservers<Form, FormDialogResult> m_DisposeEvents = new EventObservers<Form, FormDialogResult>();

        public Form(GraphicsManager inGraphics)
            : base(inGraphics)
        {
            // Forms fill their background with BACK_COLOR instead of the base rectangle colour.
            m_RectColor = BACK_COLOR;
        }

        /// <summary>
        /// 位置を決める (決めないで出したウィンドウは画面の中央に置かれる)
        /// </summary>
        public override void SetPos(Vector2 inPos)
        {
            base.SetPos(inPos);
            m_IsPosSet = true;
        }

        /// <summary>
        /// 画面の中央に置く (位置を決めたことにはしない)
        /// </summary>
        internal void SetCenter(Vector2 inScreenSize)
        {
            // Example: a screen of 800x600 and a size of 300x220 place the form at (250,190).
            base.SetPos((inScreenSize - GetSize()) / 2);
        }

        internal bool IsPosSet()
        {
            return m_IsPosSet;
        }

        /// <summary>
        /// 大きさ。端を広げるときは子コントロールが収まるまで広げる
        /// </summary>
        public override Vector2 GetSize()
        {
            Vector2 size = base.GetSize();
            if (m_EdgeResize)
            {
                foreach (Control child in GetControls())
                {
                    // Grows to the far corner of each child plus EDGE_MARGIN; a child at (10,10)
                    // sized 100x20 needs at least 118x38. The stored size is left as it is.
                    size = Vector2.Max(size, child.GetPos() + child.GetSize() + new Vector2(EDGE_MARGIN));
                }
            }
            return size;
        }

        /// <summary>
        /// 子コントロールが収まるまで端を広げるか
        /// </summary>
        public void SetEdgeResize(bool inEdgeResize)
        {
            m_EdgeResize = inEdgeResize;
        }

        /// <summary>
        /// 閉じるボタンを持つか (閉じるボタンは描かないので、値を持つだけ)
        /// </summary>
        public void SetHasCloseButton(bool inHasCloseButton)
        {
            m_HasCloseButton = inHasCloseButton;
        }

        #region マネージャーとフォーカス
        internal void SetManager(FormManager inManager)
        {
            m_Manager = inManager;
        }

        /// <summary>
        /// 別のフォームを、このフォームのマネージャーにウィンドウとして出す
        /// </summary>
        public void Show(Form inForm)
        {
            // m_Manager is set only when this form is passed to ShowDesktopForm or Show, so this
            // works only after that.
            m_Manager.Show(inForm);
        }

        /// <summary>
        /// フォーカスのあるコントロール (無ければnull)
        /// </summary>
        public Control GetFocus()
        {
            return m_Focus;
        }

        internal void SetFocus(Control inControl)
        {
            // Set by FormManager when a focusable control is clicked or when Tab moves the focus.
            m_Focus = inControl;
        }
        #endregion

        #region 破棄
        /// <summary>
        /// 破棄イベントに渡す結果 (初めはOK)
        /// </summary>
        public void SetDisposeEvent(FormDialogResult inResult)
        {
            m_DisposeResult = inResult;
        }

        public void AddDisposeEvent(EventObservers<Form, FormDialogResult>.Observer inObserver)
        {
            m_DisposeEvents.Add(inObserver);
        }

        /// <summary>
        /// 破棄する: 破棄イベントに結果を渡し、マネージャーは次の処理で外す。2度目は何もしない
        /// </summary>
        public virtual void Dispose()
        {
            if (m_IsDispose)
            {
                return;
            }
            m_IsDispose = true;
            // Observers run at once with the stored result; the manager only removes the window on
            // its next RemoveDisposed pass.
            m_DisposeEvents.Event(this, m_DisposeResult);
        }

        internal bool IsDispose()
        {
            return m_IsDispose;
        }
        #endregion
    }
}
