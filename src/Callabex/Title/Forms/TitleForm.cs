/*
 * Builds the title screen form. Four buttons for start, options, manual and exit are created, each
 * wired to a left-click handler, then placed in a vertical column and added as controls. Start and
 * exit forward to TitleManager. The options button shows a new options form through the device's
 * form manager, and the manual button opens the manual through the shell.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Callabex.Game;
using Callabex.Game.Map.Planet;
using Callabex.Game.Map.Cloud;
using Callabex.Lib.Shadow;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Graphics.MapCreator;
using Callabex.Lib.Asset.Map;
using Callabex.Game.Map;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms;
using Callabex.Game.Soldier;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.IO;

namespace Callabex.Title.Forms
{
    #region -- TitleForm --
    public class TitleForm : Form
    {
        #region -- 定数 --
        readonly Vector2 START_POS = new Vector2(250, 300);
        readonly Vector2 ADD_POS = new Vector2(0, 60);
        readonly Vector2 BUTTON_SIZE = new Vector2(320,40);
        private List<Button> m_Bottans;
        private const int TITLE_ID_NUM = 4;
        private const string FONT_STRING = "Font/Middle";
        #endregion

        #region -- 変数 --
        private TitleManager m_TitleManager;
        private TitleDevice m_Device;
        #endregion

        #region -- 公開関数 --
        public TitleForm(TitleManager inTitle,FormManager inForm,TitleDevice inDevice)
            :base(inDevice.Graphics())
        {
            m_TitleManager = inTitle;
            m_Device = inDevice;
            m_Bottans = new List<Button>();

            #region -- 各ボタンの初期化 --
            // The order in which buttons are added to m_Bottans sets their top-to-bottom order on
            // screen.
            Button l_StartBottan = new Button(inDevice.Graphics());
            l_StartBottan.SetText("ゲームスタート");
            l_StartBottan.SetSize(BUTTON_SIZE);
            l_StartBottan.GetLeftClickEvents().Add(new ActionListener(OnClickStart));
            m_Bottans.Add(l_StartBottan);

            Button l_OptionBottan = new Button(inDevice.Graphics());
            l_OptionBottan.SetText("オプション");
            l_OptionBottan.SetSize(BUTTON_SIZE);
            l_OptionBottan.GetLeftClickEvents().Add(new ActionListener(OnOption));
            m_Bottans.Add(l_OptionBottan);

            Button l_ManualBottan = new Button(inDevice.Graphics());
            l_ManualBottan.SetText("マニュアル");
            l_ManualBottan.SetSize(BUTTON_SIZE);
            l_ManualBottan.GetLeftClickEvents().Add(new ActionListener(OnManualClick));
            m_Bottans.Add(l_ManualBottan);

            Button l_ExitBottan = new Button(inDevice.Graphics());
            l_ExitBottan.SetText("終了");
            l_ExitBottan.SetSize(BUTTON_SIZE);
            l_ExitBottan.GetLeftClickEvents().Add(new ActionListener(OnClickExit));
            m_Bottans.Add(l_ExitBottan);
            #endregion

            #region -- 各ボタンの配置 --
            // With START_POS (250,300), ADD_POS (0,60) and four buttons, the buttons sit at y 300,
            // 360, 420 and 480; each is 40 high, which leaves 20 pixels between them.
            Vector2 l_AddPos = START_POS;
            for (int i = 0; i < m_Bottans.Count; i++)
            {
                var l_Botan = m_Bottans[i];
                l_Botan.SetPos(l_AddPos);
                l_AddPos += ADD_POS;
                AddControl(l_Botan);
            }
            #endregion
        }
        void OnManualClick(Control inControl, ControlEvent inEvent)
        {
            try
            {
                string l_Url = null;
                // The online manual is chosen when a network connection is reported available;
                // otherwise the manual file under the application's base directory is opened.
                if (NetworkInterface.GetIsNetworkAvailable() == true)
                {
                    l_Url = "http://manual.example/project/arc/manual/index.html";
                }
                else
                {
                    l_Url = Path.Combine(AppContext.BaseDirectory, "Data/Resource/Manual/index.htm");
                }
                // UseShellExecute lets the operating system open the URL or file in its associated
                // program; any exception from choosing or opening it is swallowed, so the click
                // then has no effect.
                Process.Start(new ProcessStartInfo(l_Url) { UseShellExecute = true });
            }
            catch (Exception)
            {

            }
        }
        #region -- 影付きの文字置き場 --
        /// <summary>
        /// Creates a new shadowed text object with the middle-size font and the given text on each
        /// call.
        /// </summary>
        private DrawShadowString CreateHitString(GraphicsManager inGraphics,string inString)
        {
            DrawShadowString l_String = new DrawShadowString(inGraphics, FONT_STRING);
            l_String.SetText(inString);
            return l_String;
        }
        #endregion
        #region -- 正規表現メソッド - -
        public bool IsOmake()
        {
            return true;
        }
        #endregion
        #region -- リスナー --
        public void OnClickStart(Control inControl, ControlEvent inEvent)
        {
            // Starting the game is left entirely to TitleManager; the form does not change itself.
            m_TitleManager.GotoNewGame();
        }
        public void OnOption(Control inControl, ControlEvent inEvent)
        {
            // A new options form is created on each click and handed to the form manager to show.
            OptionFormBase l_Form = new OptionFormBase(m_Device);
            m_Device.Form().Show(l_Form);
        }
        void OnDispose(Control inControl, FormDialogResult inResult)
        {
        }
        public void OnClickContinue(Control inControl, ControlEvent inEvent)
        {
        }
        public void OnClickExit(Control inControl, ControlEvent inEvent)
        {
            m_TitleManager.Exit();
        }
        #endregion
        #endregion
    }
    #endregion
}
