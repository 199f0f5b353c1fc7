/*
 * Builds a small shop window with two buttons, one for tuning and one for Exit. The tuning button
 * opens a new TuningForm that gets the same device, gold manager and soldier manager, and Exit
 * disposes the shop. The constructor stores the three dependencies before wiring the buttons
 * because the tuning click handler reads them later.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Callabex.Game.Map.Forms.Common.Admin;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Gold;

namespace Callabex.Game.Map.Forms.Common.Shop
{
    public class ShopForm : Form
    {
        /// <summary>
        /// The tuning button sits at (20, 60) and Exit at (20, 160), both inside the 150 by 250
        /// window size set at the end of the constructor.
        /// </summary>
        static readonly Vector2 BUY_PLAYER_POS = new Vector2( 20, 60 );
        static readonly Vector2 OK_POS = new Vector2( 20, 160 );
        static readonly Vector2 WINDOW_SIZE = new Vector2( 150, 250 );

        private const string FONT = "Font/Middle";

        GameDevice m_Init;
        Button m_ExitButton;
        Button m_TuningButton;
        SoldierManager m_SoldierManager;
        GoldManager m_GoldManager;

        public ShopForm( GameDevice init, GoldManager inGold, SoldierManager inSoldier  )
            : base( init.Graphics() )
        {
            m_Init = init;
            m_SoldierManager = inSoldier;
            m_GoldManager = inGold;

            m_TuningButton = new Button( init.Graphics() );
            m_TuningButton.SetPos(BUY_PLAYER_POS);
            m_TuningButton.SetText( "機体整備" );
            m_TuningButton.GetLeftClickEvents().Add( OnBuyPlayerClick );
            this.AddControl(m_TuningButton);

            m_ExitButton = new Button( init.Graphics() );
            m_ExitButton.SetPos( OK_POS );
            m_ExitButton.SetText( "Exit" );
            m_ExitButton.GetLeftClickEvents().Add( OnOKClick );
            this.AddControl( m_ExitButton );

            this.SetSize( WINDOW_SIZE );
        }

        protected void OnBuyPlayerClick( Control inControl, ControlEvent inEvent )
        {
            // Each click creates a fresh TuningForm and hands it to the device's form manager, and
            // the shop form is not disposed here.
            m_Init.Form().Show( new TuningForm( m_Init, m_GoldManager, m_SoldierManager ) );
        }

        protected void OnSellPlayerClick( Control inControl, ControlEvent inEvent )
        {
        }

        protected void OnOKClick(Control inControl, ControlEvent inEvent)
        {
            // Exit closes the shop by disposing the form itself rather than by hiding it.
            this.Dispose();
        }
    }
}
