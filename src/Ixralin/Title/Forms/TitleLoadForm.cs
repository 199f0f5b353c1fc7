/*
 * Title-screen load dialog built on the generic file-slot form for OrgFile saves, with "Load" as
 * its main string. Choosing a slot passes that slot number to the TitleManager's GotoLoadGame.
 * Going back only hides the form, and a new SaveSlotManager is returned each time the base calls
 * CreatedSaveManage.
 */
using Microsoft.Xna.Framework;

using Ralbetro.IO;
using Ralbetro.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;

using Ixralin.DB;
using Ixralin.Game.Forms;
using Ixralin.Game.Forms.Menu;
using Ixralin.Game.Forms.Config;
using Ixralin.Lib.File;

namespace Ixralin.Title.Forms
{
    // ロード
    public class TitleLoadForm : FileFormBase<OrgFile>
    {
        #region メンバ
        private const string MAIN_STRING = "Load";

        private TitleManager m_TitleMr;
        #endregion

        #region 制御
        // コンストラクタ
        public TitleLoadForm(GraphicsManager inGraphics,
            TitleManager inTitleMr,
            MyLogger inLogger,
            IxralinDB inGameDB)
            : base(inGraphics, false, MAIN_STRING, "Load")
        {
            m_TitleMr = inTitleMr;
        }

        // 戻る
        protected override void Back()
        {
            // The form object is kept rather than disposed; only its visibility changes.
            this.SetVisiable(false);
        }

        // 決定
        protected override void OK(int inSlotNumber, FileSlotControl<OrgFile> inSlot)
        {
            m_TitleMr.GotoLoadGame(inSlotNumber);
        }

        // セーブ管理を作る
        protected override SaveSlotManager<OrgFile> CreatedSaveManage()
        {
            return new SaveSlotManager<OrgFile>();
        }
        #endregion
    }
}
