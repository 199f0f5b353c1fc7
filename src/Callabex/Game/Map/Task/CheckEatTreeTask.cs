/*
 * Every ten seconds, each tree in the NORMAL state is paired with the nearest flying soldier
 * within 100 units, and that soldier is sent to the tree. Each Action pass builds a fresh
 * reservation list, so no soldier is given more than one tree per pass. When a sent soldier
 * arrives, OnPurpose spawns a soldier of ID BOMB_ID at its position and returns it to its default
 * AI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralbetro.Designe;
using Callabex.Game.Soldier.AI.Strong;
using Ralbetro.Designe.Task;
using Callabex.Game.Map;
using Callabex.Game.Time;
using Callabex.Game.Map.Task;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Game.Soldier.AI.Base;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Tree.TreeStates;

namespace Callabex.Game.Map.Task
{
	public class CheckEatTreeTask : GameTaskObject
	{
		/// <summary>
		/// This is the search limit; a soldier exactly this far away is not picked, because the
		/// comparison is strict.
		/// </summary>
		private const float MAX_LENGTH = 100.0f;
		private const int BOMB_ID = 110;
		
		private SoldierManager m_SoldierManager;
		private TreeManager m_TreeManager;

		public CheckEatTreeTask( GameDevice inDevice, TreeManager inTree, SoldierManager inSoldier )
			: base( inDevice, GameDeviceList.EatTree )
		{
			m_SoldierManager = inSoldier;
			m_TreeManager = inTree;

			SetTimeInterval( new TimeSpan( 0, 0, 10 ) );
		}

		protected static void OnPurpose( SoldierObject inSoldier, TimeSpan inGameTime, AIDevice inDevice )
		{
			// This runs as the arrival callback passed to OnGotoPurpose, and it adds the new
			// soldier at the arriving soldier's position.
			inDevice.Soldier().AddObject( inSoldier.GetTrans(), BOMB_ID, false );

			inSoldier.SetDefaultAI();
		}

		public SoldierObject FindNearSoldier( List<SoldierObject> inReserveTrees, TimeSpan inTime, TreeObject inTree )
		{
			SoldierObject result = null;

			float nearest = MAX_LENGTH;


			foreach ( SoldierObject soldier in m_SoldierManager.Gets( false ) )
			{
				// 予約済みなら対象にしない
				if ( !inReserveTrees.Contains( soldier ) )
				{
					// 飛べなければ対象にしない
					if ( soldier.GetIsFly() )
					{
						// 距離取得
						float length = Vector3.Distance( soldier.GetTrans(), inTree.GetTrans() );

						// 距離着較
						if ( length < nearest )
						{
							nearest = length;
							result = soldier;
						}
					}
				}

			}
			
			if ( result != null )
			{
				// The chosen soldier is reserved so that later trees in the same pass skip it. If
				// no candidate is found, nothing is added and null is returned.
				inReserveTrees.Add( result );
			}
			
			return result;
		}

		public override void Action( TimeSpan inTime, GameDevice inLap )
		{
			// 予約リスト作成
			List<SoldierObject> reserveTrees = new List<SoldierObject>();

			// Trees are visited in the manager's order, so when two trees compete for one soldier,
			// the earlier tree wins it.
			foreach ( TreeObject tree in m_TreeManager.Gets() )
			{
				// 正常に実をつけている木のみ対象にする
				if ( tree.GetTreeState() == TreeState.NORMAL )
				{
					// 兵士検索
					SoldierObject soldier = FindNearSoldier( reserveTrees, inTime, tree );

					// いた場合
					if ( soldier != null )
					{
						// 上に行け!
						soldier.OnGotoPurpose( tree.GetTrans(), OnPurpose );
					}
				}
			}

		}
	}
}
