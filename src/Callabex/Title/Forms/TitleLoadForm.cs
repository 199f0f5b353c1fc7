using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics;
using Ralbetro.IO;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Callabex.DB;
using Callabex.Lib.File;

namespace Callabex.Title.Forms
{
    /// <summary>
    /// TitleLoadForm
    /// </summary>
    public class TitleLoadForm : FileFormBase<OrgFile>
    {
        /// <summary>
        /// メインロード
        /// </summary>
        private const string MAIN_STRING = "Load";
        /// <summary>
        /// タイトルマネージャー
        /// </summary>
        private TitleManager m_TitleMr;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inGraphics"></param>
        /// <param name="inTitleMr"></param>
        /// <param name="inLogger"></param>
        /// <param name="inGameDB"></param>
        public TitleLoadForm( GraphicsManager inGraphics , TitleManager inTitleMr , MyLogger inLogger , IxralinDB inGameDB )
            :base( inGraphics , false , MAIN_STRING , MAIN_STRING )
        {            
            // The graphics, logger and DB arguments are not kept here; only the title manager is
            // needed, to start a load.
            this.m_TitleMr = inTitleMr;
        }

        /// <summary>
        /// Back
        /// </summary>
        protected  override void Back()
        {
            // Back only hides the form; it stays alive and can be shown again.
            this.SetVisiable(false);
        }
        /// <summary>
        /// OK
        /// </summary>
        /// <param name="inSlotNumber"></param>
        /// <param name="inSlot"></param>
        protected override void OK( int inSlotNumber , FileSlotControl<OrgFile> inSlot )
        {
            // The slot number chosen in the list is passed straight through as the load slot.
            m_TitleMr.GotoLoadGame(inSlotNumber);
        }

        /// <summary>
        /// セーブファイルを作る
        /// </summary>
        /// <returns></returns>
        protected override SaveSlotManager<OrgFile> CreatedSaveManage()
        {
            // Each call builds a fresh slot manager, so slot contents are read anew instead of
            // being cached by this form.
            return new SaveSlotManager<OrgFile>();
        }
    }
}
