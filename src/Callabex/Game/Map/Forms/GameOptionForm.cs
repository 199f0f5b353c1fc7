/*
 * Option form that rebuilds the device's batch modules when it is disposed. After the base dispose
 * handling, it clears the batch modules and adds a fresh set created by the ModuleBuilder.
 */
namespace Callabex.Game.Map.Forms
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Audio;
	using Microsoft.Xna.Framework.Graphics;
	using Ralbetro.Xna.Graphics;
	using Callabex.Game.Map.Camera;
	using Callabex.Game.Map.Tree;
	using Ralbetro.Xna.Framework.XnaForms.Controls;
	using Ralbetro.Xna.Framework.XnaForms;
	using Callabex.Game.Forms.Menu;
	using Callabex.Game.Forms.Admin;
	using Callabex.Game.Time;
	using Ralbetro.Xna.Graphics.Batch;
	using System.IO;
	using Callabex.Game;
	using Callabex.Game.Map.Planet;
	using Callabex.Game.Map.Soldier;
	using Ralbetro;
	public class GameOptionForm : OptionFormBase
	{
		private GameDevice m_Device;
		private ModuleBuilder m_Builder;
		public GameOptionForm(ModuleBuilder inBuilder, GameDevice inDevice) : base(inDevice)
		{
			this.m_Device = inDevice;
			this.m_Builder = inBuilder;
		}
		protected override void OnDispose(Form inDispose, FormDialogResult inResult)
		{
			// The base handler runs first. The module list is then rebuilt whatever the dialog
			// result is.
			base.OnDispose(inDispose, inResult);
			this.m_Device.Batch().ClearModules();
			this.m_Device.Batch().AddModules(this.m_Builder.Create());
		}
	}
}
