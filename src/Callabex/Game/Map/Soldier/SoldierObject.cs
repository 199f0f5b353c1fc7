/*
 * Builds one soldier on the map from its database record: the model, AI, items, name, scale and
 * flags all come from the FindSoldier lookup in the constructor. Each frame, Action projects the
 * soldier's position to the screen to place its power gauge and name, then queues the model, name
 * and gauge for drawing. Behaviour is handed to the current AIBase, which AIAction and
 * OnGotoPurpose forward to and which AI classes swap through SetAI and SetDefaultAI. Power is kept
 * between zero and a maximum that grows with level, and one attached weather effect is tracked
 * until it disposes itself.
 */
using System;
using System.Linq;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Maths;
using Callabex.Lib.Asset.Soldier;
using Microsoft.Xna.Framework.Content;
using Ralbetro.Xna;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Gauge;
using Callabex.Game.Soldier.AI.Base;
using Callabex.Game.Soldier.AI.Strong;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Tree;
using Callabex.Game.Map.Soldier.AI;
using Callabex.Lib.Shadow.Objects;
using Callabex.Game.Soldier.AI.Weak;
using Callabex.Game.Map.Weather;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Designe.Task;
using Callabex.Game.Map.Animal.AI.Ignore;

namespace Callabex.Game.Map.Soldier
{
	public class SoldierObject : IKDirectionOnGround
	{
		/// <summary>
		/// These are screen-space offsets from the projected soldier position; the name sits 20
		/// pixels above the gauge because screen Y grows downward.
		/// </summary>
		private static Vector2 GAUGE_ADD_POS = new Vector2( 0, 0 );
		private static Vector2 NAME_ADD_POS = new Vector2( 0, -20 );

		/// <summary>
		/// This is the upper bound in milliseconds for the random battle time, so RandomNewTime
		/// yields 0 to 4999 ms.
		/// </summary>
		public const int MAX_BATTLE_TIME = 5000;

		private const string ANIMATION_NAME = "Walk";
		private const string FONT = "Font/Small";
		public const int DEFAULT_POWER = 100;
		/// <summary>
		/// GetMoveScale uses this factor to turn milliseconds into distance.
		/// </summary>
		private const float MOVE_SCALE = 0.05f;

		/// <summary>
		/// Each AddLevel adds LEVELUP_POWER to both power and max power, and CalcCost charges
		/// LEVELUP_COST times the current level.
		/// </summary>
		private const int LEVELUP_POWER = 50;
		private const int LEVELUP_COST = 50;

		private DrawShadowAnimation m_AnimationModel;
		private TimeSpan m_BattleTimeSpan;
		private SoldierObject m_Target;
		private bool m_IsFly;
		private string m_ModelPath;
		private int m_SoldierID;
		private Random m_Random;
		private Vector3 m_StartTrans;
		private AIBase m_AI;
		private MyGaugeObject m_Gauge;
		private ItemManager m_ItemManager;
		private WetherBase m_Wether;
		private DrawShadowString m_NameText;
		private bool m_IsPlayer;
		private bool m_IsUnit;
		private int m_OnFiredSceneID;
		private bool m_IsFriend;
		private string m_Name;
		private int m_BaseMiniSpriteID;

		private int m_Level;
		private int m_Power;
		private int m_MaxPower;

		public SoldierObject( 
			GameDevice inInit, 
			GroundHitter inCretor,
			int inSoldierID,
			Vector3 inTrans )
			:
			base( inInit, GameDeviceList.Soldier, inTrans, inCretor )
		{
			// This must be created before RandomNewTime, which draws from it.
			m_Random = new Random();
			m_BattleTimeSpan = RandomNewTime();
			
			// 兵士IDから情報を取得する
			m_SoldierID = inSoldierID;
			// The settings below are read from this record, and the ID is kept for GetSoldierID.
			var data = inInit.DB().FindSoldier( m_SoldierID );
			
			m_IsFly = data.IsFly;
			m_ModelPath = data.ModelPath;

			m_AnimationModel = new DrawShadowAnimation( inInit.Graphics(), m_ModelPath, ANIMATION_NAME );

			m_StartTrans = inTrans;
			// The AI starts in the idle state for the record's AI type, and an unknown type throws
			// from CreateDefaultAI.
			m_AI = CreateDefaultAI( data.AIType );

			m_ItemManager = new ItemManager( inInit );

			m_IsPlayer = false;

			m_Level = 1;
			m_BaseMiniSpriteID = data.BaseMiniSpriteID;

			// アイテム情報を作る
			foreach ( SoldierHaveItem item in data.HaveItems )
			{
				// Each listed item is added by its ID, so an ID that appears twice in the record
				// is added twice.
				m_ItemManager.AddObject( item.ItemID );
			}

			// Every soldier starts at full power of DEFAULT_POWER, whatever its record says.
			m_Power = DEFAULT_POWER;
			m_MaxPower = DEFAULT_POWER;
			m_OnFiredSceneID = data.OnFiredSceneID;
			m_IsUnit = data.IsUnit;
			m_Name = data.Name;

			// Scale is set before UpdateWorld so the first world matrix already includes it.
			SetScale( data.Scale );
			
			UpdateWorld();

			m_Gauge = new MyGaugeObject(
				inInit.Graphics(),
				inInit.DB().CreateSprite( "GaugeX/Front" ),
				inInit.DB().CreateSprite( "GaugeX/Back" ) );

			// The gauge starts full, matching power equal to max power.
			m_Gauge.SetRatio( 1 );

			m_AnimationModel.SetWorldMatrix( CreateMatrix() );

			m_NameText = new DrawShadowString( inInit.Graphics(), FONT );
			m_NameText.SetText( data.Name );
		}

		public IModel3D GetModel()
		{
			return m_AnimationModel;
		}

		public void AddAbsorbing( IDraw3D inModel, Vector3 inTrans, float inRotation )
		{
			AbsorbingObject absorbing = new AbsorbingObject( this, Device(), GetHitter(), inTrans, inModel, inRotation );
			AddChildTask( absorbing );
		}

		public int CalcCost()
		{
			// Cost grows linearly with level: level 1 costs 50 and level 3 costs 150.
			return m_Level * LEVELUP_COST;
		}

		public int GetBaseMiniSpriteID()
		{
			return m_BaseMiniSpriteID;
		}

		public void AddLevel()
		{
			// From level 1 at full power, one call gives level 2, max power 150 and power 150.
			m_Level ++;
			m_MaxPower += LEVELUP_POWER;
			m_Power += LEVELUP_POWER;
		}

		public int GetLevel()
		{
			return m_Level;
		}

		public string GetName()
		{
			return m_Name;
		}

		public void SetDefaultAI()
		{
			// This rebuilds the idle AI for the current AI's type, so a walking or goal-driven AI
			// falls back to its stopped state but keeps its category; m_AI must not be null.
			m_AI = CreateDefaultAI( GetThisAI().GetAIType() );
		}

		public AIType GetAIType()
		{
			return GetThisAI().GetAIType();
		}

		public bool IsUnit()
		{
			return m_IsUnit;
		}

		public float GetMoveScale( TimeSpan inTime )
		{
			// Elapsed time becomes a movement distance; for example, 16 ms gives 0.8.
			return (float)inTime.TotalMilliseconds * MOVE_SCALE;
		}

		public int GetOnFiredSceneID()
		{
			return m_OnFiredSceneID;
		}

		public void SetIsPlayer( bool isPlayer )
		{
			m_IsPlayer = isPlayer;
		}

		public bool GetIsPlayer()
		{
			return m_IsPlayer;
		}

		public void SetIsFriend( bool isFriend )
		{
			m_IsFriend = isFriend;
		}

		public bool GetIsFriend()
		{
			return m_IsFriend;
		}

		private void OnDisposeWether( TaskObject<GameDevice> inWether, TaskEvent inEvent )
		{
			// SetWether registers this handler so the field is cleared when the weather ends,
			// after which GetWether returns null.
			m_Wether = null;
		}

		public WetherBase GetWether()
		{
			return m_Wether;
		}

		public void SetWether( WetherBase inWether )
		{
			// 既存の天気があれば消す
			if ( m_Wether != null )
			{
				// A soldier keeps only one weather effect, so the old one is disposed before the
				// new one is attached.
				m_Wether.Dispose();
			}

			m_Wether = inWether;
			m_Wether.Reset();
			// The new weather runs for three seconds, and then its dispose event clears m_Wether.
			m_Wether.SetLifeTime( new TimeSpan( 0, 0, 3 ) );
			m_Wether.AddDisposeEvent( OnDisposeWether );

			m_Wether.Play();
		}

		public int GetPower()
		{
			return m_Power;
		}

		public int GetMaxPower()
		{
			return m_MaxPower;
		}

		public bool CanEnoghPower( int inCost )
		{
			// This is true when the cost does not take power below zero: power 30 allows a cost of
			// 30 but not 31.
			return 0 <= m_Power - inCost;
		}

		public void AddPower( int inAdd )
		{
			m_Power += inAdd;
			// The result is clamped to 0..m_MaxPower and the gauge is refreshed. With power 80 and
			// max 100, adding 50 gives 100 and ratio 1, while adding -120 gives 0.
			m_Power = Math.Max( m_Power, 0 );
			m_Power = Math.Min( m_Power, m_MaxPower );

			m_Gauge.SetRatio( GetPowerRatio() );
		}

		public float GetPowerRatio()
		{
			// Float division lets partial power give a fraction; for example, 75 of 150 gives 0.5.
			return (float)m_Power / m_MaxPower;
		}

		public ItemManager Item()
		{
			return m_ItemManager;
		}

		public int GetSoldierID()
		{
			return m_SoldierID;
		}


		/// <summary>
		/// This keeps the animated model's world matrix in step with CreateMatrix.
		/// </summary>
		protected override void UpdateWorld()
		{
			m_AnimationModel.SetWorldMatrix( CreateMatrix() );
		}

		public Matrix GetMatrix()
		{
			return m_AnimationModel.GetWorldMatrix();
		}

		public void AIAction( TimeSpan inTime, AIDevice inDevice )
		{
			GetThisAI().Action( this, inTime, inDevice );
		}

		/// <summary>
		/// Each AI type maps to its idle AI, and any value other than Ignore, Strong or Weak throws
		/// ArgumentException.
		/// </summary>
		private static AIBase CreateDefaultAI( AIType inType )
		{
			switch ( inType )
			{
				case AIType.Ignore:
					return new AIIgnore();
				
				case AIType.Strong:
					return new AIStrongStop();
				
				case AIType.Weak:
					return new AIWeakStop();

				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Free-walk AIs use this fixed wander radius through GetPopNum.
		/// </summary>
		public float GetFreeRadius()
		{
			return 100.0f;
		}

		public float GetBattleRadius()
		{
			return 10.0f;
		}

		public Vector3 GetStartTrans()
		{
			return m_StartTrans;
		}

		public void SetAI( AIBase inAI )
		{
			m_AI = inAI;
		}

		public void SetAI( AIType inAI )
		{
			SetAI( CreateDefaultAI( inAI ) );
		}

		public AIBase GetThisAI()
		{
			return m_AI;
		}

		public void SetIsFly( bool isFly )
		{
			m_IsFly = isFly;
		}

		public override bool GetIsFly()
		{
			return m_IsFly;
		}

		public void SetTarget( SoldierObject inTarget )
		{
			m_Target = inTarget;
		}

		public SoldierObject GetTarget()
		{
			return m_Target;
		}

		public void AddLimitedAnimation( string inKey )
		{
			m_AnimationModel.AddLimitedAnimation( inKey );
		}

		public TimeSpan GetBattleTime()
		{
			return m_BattleTimeSpan;
		}

		public void SetBattleTime( TimeSpan inTime )
		{
			m_BattleTimeSpan = inTime;
		}

		private TimeSpan RandomNewTime()
		{
			// Next() is never negative, so the remainder is 0 to 4999 milliseconds.
			return new TimeSpan( 0, 0, 0, 0, m_Random.Next() % MAX_BATTLE_TIME );
		}

		public override BoundingSphere GetTransformedSphere()
		{
			return m_AnimationModel.GetTransformedSphere();
		}

		public override void Action( TimeSpan inTime, GameDevice inLap )
		{
			// 場所
			var projected = inLap.Graphics().Projection( GetTrans(), Matrix.Identity );
			// The 2D gauge and name use only the X and Y of the projection.
			Vector2 screenPos = new Vector2( projected.X, projected.Y );

			// ゲージの座標
			m_Gauge.SetPos( screenPos + GAUGE_ADD_POS );

			// 名前の場所
			m_NameText.SetPos( screenPos + NAME_ADD_POS );

			// When this check fails nothing is queued, so the name, model and gauge are hidden
			// together.
			if ( CanCurringrDraw() )
			{
				inLap.Batch().Add( m_NameText );
				inLap.Batch().Add( m_AnimationModel );
				inLap.Batch().Add( m_Gauge ); 
			}
		}

		public void OnGotoPurpose( Vector3 inPurpose, Callabex.Game.Soldier.AI.Base.AIPurpose.OnPurposeDel inPurposeDel )
		{
			// The call goes to the current AI, which receives the callback to run when the soldier
			// arrives.
			m_AI.OnGotoPurpose( this, inPurpose, inPurposeDel );
		}



	}
}
