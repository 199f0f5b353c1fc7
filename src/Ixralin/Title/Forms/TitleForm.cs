/*
 * Builds the title menu form with four buttons stacked vertically. Each button's left-click
 * handler either forwards to the title manager to start a new game or exit, opens the option form
 * through the device's form manager, or opens the manual. The order of the buttons in the list
 * fixes both their on-screen order and their positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Ixralin.Lib;
using Ixralin.Lib.Asset;
using Ixralin.Lib.Script;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.HaveControl;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;

namespace Ixralin.Title.Forms
{
    public class TitleForm : Form
    {
        private const int TITLE_ID_NUM = 4;
        private const string FONT_STRING = "Font/Middle";
        private List<Button> m_Bottans;
        private TitleManager m_TitleManager;
        private TitleDevice m_Device;
        /// <summary>
        /// The first button's top-left corner sits at (250, 300) and each following one is 60
        /// pixels lower. With buttons 40 pixels tall this leaves a 20-pixel gap, giving y values of
        /// 300, 360, 420 and 480.
        /// </summary>
        private readonly Vector2 START_POS = new Vector2(250, 300);
        private readonly Vector2 ADD_POS = new Vector2(0, 60);
        private readonly Vector2 BUTTON_SIZE = new Vector2(320, 40);

        public TitleForm(TitleManager inTitle, FormManager inForm, TitleDevice inDevice)
            : base(inDevice.Graphics())
        {
            m_TitleManager = inTitle;
            m_Device = inDevice;

            m_Bottans = new List<Button>();

            Button start = new Button(inDevice.Graphics());
            start.SetText("ゲームスタート");
            start.SetSize(BUTTON_SIZE);
            start.GetLeftClickEvents().Add(OnClickStart);
            m_Bottans.Add(start);

            Button option = new Button(inDevice.Graphics());
            option.SetText("オプション");
            option.SetSize(BUTTON_SIZE);
            option.GetLeftClickEvents().Add(OnOption);
            m_Bottans.Add(option);
            
            Button manual = new Button(inDevice.Graphics());
            manual.SetText("マニュアル");
            manual.SetSize(BUTTON_SIZE);
            manual.GetLeftClickEvents().Add(OnManualClick);
            m_Bottans.Add(manual);

            Button exit = new Button(inDevice.Graphics());
            exit.SetText("終了");
            exit.SetSize(BUTTON_SIZE);
            exit.GetLeftClickEvents().Add(OnClickExit);
            m_Bottans.Add(exit);

            // Positions are assigned in list order, so reordering the Add calls above reorders the
            // buttons on screen.
            var pos = START_POS;
            for (int i = 0; i < m_Bottans.Count; i++)
            {
                var b = m_Bottans[i];
                b.SetPos(pos);
                pos += ADD_POS;
                Controls.Add(b);
            }
        }

        private void OnManualClick(ControlBase inControl, ControlEvent inEvent)
        {
            try
            {
                string url = null;
                // The network check only tells whether some connection is up. With none, the
                // bundled manual is used instead, resolved against the process's current
                // directory.
                if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    url = "http://manual.example/project/arc/manual/index.html";
                }
                else
                {
                    url = System.IO.Path.GetFullPath("Data/Resource/Manual/index.htm");
                }
                // Any failure to open the manual is swallowed, so the title screen stays as it
                // was.
                Process.Start(url);
            }
            catch (Exception)
            {
            }
        }

        private DrawShadowString CreateHitString(GraphicsManager inGraphics, string inString)
        {
            // Builds a shadowed text drawable in the middle font; placing and drawing it is left
            // to the caller.
            var ret = new DrawShadowString(inGraphics, FONT_STRING);
            ret.SetText(inString);
            return ret;
        }

        public bool IsOmake()
        {
            return true;
        }

        public void OnClickStart(ControlBase inControl, ControlEvent inEvent)
        {
            m_TitleManager.GotoNewGame();
        }

        public void OnOption(ControlBase inControl, ControlEvent inEvent)
        {
            // A fresh option form is built on every click and handed to the device's form manager.
            OptionFormBase form = new OptionFormBase(m_Device);
            m_Device.Form().Show(form);
        }

        private void OnDispose(ControlBase inControl, DialogResult inResult)
        {

        }

        public void OnClickContinue(ControlBase inControl, ControlEvent inEvent)
        {
        }

        public void OnClickExit(ControlBase inControl, ControlEvent inEvent)
        {
            m_TitleManager.Exit();
        }
    }
}
