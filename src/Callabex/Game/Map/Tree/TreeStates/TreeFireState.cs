/*
 * State of a tree that is on fire. Each frame it first checks a ten-second timer and disposes the
 * tree once it runs out. Otherwise every 100 ms it emits four particles at tree-local points
 * carried into world space by the tree's matrix. It also updates particle gravity for the tree's
 * position and queues the particles for drawing. Water puts the tree back to NORMAL, and the model
 * key switches to the burned tree.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map.Tree.TreeStates
{
	/// <summary>
	/// 炎がついて木が燃えてるさま
	/// </summary>
	public class TreeFireState : TreeStateBase
	{
		#region 定数、定義
		private const string PERTICLE = "Perticle/TreeFire";
		private const string DIING_KEY = "StaticModel/Object/TreeFired";
		#endregion

		private DrawPerticleModel m_Perticle;
		private GroundHitter m_Hitter;
		private TreeObject m_TreeObject;

		private TimeIntervalChecker m_PerticleChecker;
		private TimeOverChecker m_DisposeChecker;

		public TreeFireState(GameDevice inDevice, GroundHitter inHitter, TreeObject inTree)
		{
			m_TreeObject = inTree;
			m_Hitter = inHitter;
			m_Perticle = new DrawPerticleModel(inDevice.Graphics(), PERTICLE);

			//100ミリ秒に一粒
			m_PerticleChecker = new TimeIntervalChecker(new TimeSpan(0,0,0,0,100));
			//木の死ぬ処理
			m_DisposeChecker = new  TimeOverChecker(new TimeSpan(0,0,10));
		}

		public override TreeState GetState()
		{
			return TreeState.FIRED;
		}

		/// <summary>
		/// パーティクルを追加
		/// </summary>
		/// <param name="inPos"></param>
		private void Add(Vector3 inPos)
		{
			var anMatrix = m_TreeObject.GetMatrix();

			var anTrans = Vector3.Transform(inPos, anMatrix);

			//ローカルなベクトルの場所へパーティクルを作成
			m_Perticle.AddParticle(anTrans, Vector3.Zero);
		}

		public override string GetModelFile()
		{
			return DIING_KEY;
		}

		public override void Action(TimeSpan inTime, GameDevice inDevice)
		{
			// The lifetime check comes first and returns, so a disposed tree emits and draws
			// nothing more.
			if (m_DisposeChecker.Action(inTime))
			{
				//ツリーの破棄
				m_TreeObject.Dispose();
				return;
			}

			float anHeigth = 7.0f;
			if (m_PerticleChecker.Action(inTime))
			{
				// One particle at the tree's base and three at height 7, two of them offset one
				// unit sideways and back, all in tree-local coordinates.
				Add(new Vector3(0, 0, 0));
				Add(new Vector3(0, anHeigth, 0));
				Add(new Vector3( 1, anHeigth, -1));
				Add(new Vector3(-1, anHeigth, -1));
			}

			// Gravity is set again every frame because it depends on where the tree stands on the
			// planet.
			m_Perticle.SetGravity(m_Hitter.GetGravity(m_TreeObject.GetTrans()) );



			// Added every frame because GameManager clears the batch before the tasks run.
			inDevice.Batch().Add(m_Perticle);

			base.Action(inTime, inDevice);
		}

		public override void OnWater()
		{
			m_TreeObject.SetNowState(TreeState.NORMAL);
		}
	}
}
