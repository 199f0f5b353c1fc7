/*
 * Base for save and load dialogs. The constructor builds three numbered slot buttons and a Back
 * button, and asks the subclass for its SaveSlotManager. A slot click passes the slot number and
 * button to the abstract OK; Back sets the CANCEL result and disposes the form, which fires its
 * dispose observers.
 */
using Microsoft.Xna.Framework;
using Ralbetro.IO;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Framework.XnaForms
{
    /// <summary>
    /// セーブファイル(T)のスロットを並べたフォーム。スロットを押すとOK、戻るを押すとBack
    /// </summary>
    public abstract class FileFormBase<T> : Form
    {
        private const int SLOT_COUNT = 3;
        /// <summary>
        /// Slots start at (20,40) and step down by ADD_POS, giving Y 40, 80 and 120; the Back
        /// button takes the next step at Y 160.
        /// </summary>
        private static readonly Vector2 SLOT_POS = new Vector2(20, 40);
        private static readonly Vector2 SLOT_SIZE = new Vector2(260, 30);
        private static readonly Vector2 ADD_POS = new Vector2(0, 40);
        private static readonly Vector2 WINDOW_SIZE = new Vector2(300, 220);
        private SaveSlotManager<T> m_SaveManager;

        /// <summary>
        /// inIsSaveはセーブ用か(ロードはfalse)。inTitleはタイトル、inOKTextはスロットのボタンの文字
        /// </summary>
        protected FileFormBase(GraphicsManager inGraphics, bool inIsSave, string inTitle, string inOKText)
            : base(inGraphics)
        {
            SetHasTitle(true);
            SetTitle(inTitle);
            // Runs while the base constructor is still executing, so a subclass override sees its
            // own fields before its constructor body has set them.
            m_SaveManager = CreatedSaveManage();
            Vector2 pos = SLOT_POS;
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                FileSlotControl<T> slot = new FileSlotControl<T>(inGraphics, i);
                // With inOKText "Load" the buttons read "Load 1", "Load 2" and "Load 3".
                slot.SetText(inOKText + " " + (i + 1));
                slot.SetPos(pos);
                slot.SetSize(SLOT_SIZE);
                slot.GetLeftClickEvents().Add(OnSlotClick);
                AddControl(slot);
                pos += ADD_POS;
            }
            Button back = new Button(inGraphics);
            back.SetText("Back");
            back.SetPos(pos);
            back.GetLeftClickEvents().Add(OnBackClick);
            AddControl(back);
            SetSize(WINDOW_SIZE);
        }

        private void OnSlotClick(Control inControl, ControlEvent inEvent)
        {
            // Only slot buttons subscribe this handler, so inControl is a FileSlotControl here.
            FileSlotControl<T> slot = (FileSlotControl<T>)inControl;
            OK(slot.GetSlotNumber(), slot);
        }

        private void OnBackClick(Control inControl, ControlEvent inEvent)
        {
            Back();
        }

        /// <summary>
        /// 戻る: CANCELで破棄する
        /// </summary>
        protected virtual void Back()
        {
            // The result is set first because Dispose hands it to the observers.
            SetDisposeEvent(FormDialogResult.CANCEL);
            Dispose();
        }

        /// <summary>
        /// スロットが選ばれた
        /// </summary>
        protected abstract void OK(int inSlotNumber, FileSlotControl<T> inSlot);

        /// <summary>
        /// スロットのファイルの管理を作る (フォームを作るときに呼ぶ)
        /// </summary>
        protected abstract SaveSlotManager<T> CreatedSaveManage();
    }
}
