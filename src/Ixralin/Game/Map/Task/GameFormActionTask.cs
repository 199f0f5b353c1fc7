/*
 * Task at GAME_FORM_ACTION priority that hands the form manager the current graphics, mouse,
 * sound, keyboard and XInput devices on each frame, so in-game forms process input.
 */
using System;
using Ralbetro.Xna.Graphics;
using IxralinMain = Ixralin.Main.IxralinMain;
using Ralbetro.Xna.Graphics.Model3Ds.Model;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.JoyStick;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Framework.XnaForms;
namespace Ixralin.Game.Map.Task
{
	public class GameFormActionTask : GameTaskObject
	{
		private FormManager m_FormManager;
		public GameFormActionTask( GameDevice inInit ) : base( inInit, (int)GamePriority.GAME_FORM_ACTION )
		{
			// The form manager is taken once at construction, while the input devices come from
			// the per-frame device argument.
			m_FormManager = inInit.Form();
		}
		public override void Action( TimeSpan inTimeSpan, GameDevice inLap )
		{
			m_FormManager.Action( inLap.Graphics(), inLap.Mouse(), inLap.Sound(), inLap.Keyboard(), inLap.XInput() );
		}
	}
}
