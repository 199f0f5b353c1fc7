using System.Collections.Generic;
using Callabex.Game.Map.Soldier;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;
using Callabex.Game.Map;
using Callabex.Lib.Asset.Soldier;
using Microsoft.Xna.Framework;

namespace Arc.Game.Forms.Mission
{
	/// <summary>
	/// One row of the order panel shows a unit's name, its current order text and a button that
	/// opens the change form for that unit alone.
	/// </summary>
	public class MissionOneControl : MissionControlBase
	{
		private const string STRONG_CHARACTER = "敵を向かい打て!";
		private const string WEAK_CHARACTER = "敵から逃げろ";
		private const string IGNORE_CHARACTER = "命令あるまで動くな";

		private Label m_ArmyNameLabel;
		private Label m_MissionLabel;
		private Button m_ChangeButton;
		private static Dictionary<AIType, string> m_Characters;
		
		/// <summary>
		/// Only Strong, Weak and Ignore have text here. Looking up any other AIType throws
		/// KeyNotFoundException.
		/// </summary>
		static MissionOneControl()
		{
			m_Characters = new Dictionary<AIType, string>();
			m_Characters[AIType.Strong] = STRONG_CHARACTER;
			m_Characters[AIType.Weak] = WEAK_CHARACTER;
			m_Characters[AIType.Ignore] = IGNORE_CHARACTER;
		}

		public static string GetCharacterString( AIType inCharacter )
		{
			return m_Characters[inCharacter];
		}

		private static readonly Vector2 ARMY_NAME_POS = new Vector2( 40, 0 );
		private static readonly Vector2 MISSION_NAME_POS = new Vector2( 80, 0 );
		private static readonly Vector2 CHANGE_POS = new Vector2( 320, 0 );

		private SoldierObject m_Soldier;
		private GraphicsManager m_GraphicsManager;

		public MissionOneControl(
			Ralbetro.Designe.EventObservers<Ralbetro.Xna.Framework.XnaForms.Form, Ralbetro.Xna.Framework.XnaForms.FormDialogResult>.Observer inDispose,
			GraphicsManager inGraphics, SoldierObject inSoldier ) : 
			base( inGraphics )
		{
			m_Soldier = inSoldier;
			m_GraphicsManager = inGraphics;
			m_ArmyNameLabel = new Label( inGraphics );
			m_ArmyNameLabel.SetText( inSoldier.GetName() );
			m_ArmyNameLabel.SetPos( ARMY_NAME_POS );
			AddControl( m_ArmyNameLabel );

			m_MissionLabel = new Label( inGraphics );
			// The label is filled from the AI at construction, so UpdateString must be called
			// after the AI changes or the text goes stale.
			m_MissionLabel.SetText( GetCharacterString( inSoldier.GetAIType() ) );
			m_MissionLabel.SetPos( MISSION_NAME_POS );
			AddControl( m_MissionLabel );

			m_ChangeButton = new Button( inGraphics );
			m_ChangeButton.SetText( "変更" );
			m_ChangeButton.SetPos( CHANGE_POS );
			m_ChangeButton.GetLeftClickEvents().Add( OnChangeClick );
			AddControl( m_ChangeButton );
		}

		public override void UpdateString()
		{
			m_MissionLabel.SetText( GetCharacterString( m_Soldier.GetAIType() ) );
		}

		private void OnChangeClick( Ralbetro.Xna.Framework.XnaForms.Controls.Control inControl, Ralbetro.Xna.Framework.XnaForms.Event.ControlEvent inEvent )
		{
			// The change form takes an array of soldiers, and this row wraps its one soldier in an
			// array.
			SoldierObject[] soldiers = new SoldierObject[] { m_Soldier };
			var obj = new MissionChangeForm( m_GraphicsManager, soldiers, m_Soldier.GetAIType() );
			inEvent.Form().Show( obj );
		}
	}
}
