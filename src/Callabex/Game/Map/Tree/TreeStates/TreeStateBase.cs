/*
 * Base for tree states. Every reaction and Action does nothing unless overridden, and the model
 * defaults to the normal tree key.
 */
using System;
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Tree.TreeStates
{
	public abstract class TreeStateBase
	{
		private const string NORMAL_KEY = "StaticModel/Object/TreeNormal";

		public abstract TreeState GetState();

		public TreeStateBase()
		{}

		/// <summary>
		/// 木の生死の形によって変わる
		/// </summary>
		/// <returns></returns>
		public virtual string GetModelFile()
		{
			return NORMAL_KEY;
		}

		public virtual void OnFire() { }
		public virtual void OnWater() { }
		public virtual void OnTornade() { }

		public virtual void Action(TimeSpan inTime, GameDevice inDevice) { }
	}
}
