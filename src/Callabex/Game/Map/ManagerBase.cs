using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Ralbetro.Designe;
using Ralbetro.Designe.Task;

namespace Callabex.Game.Map
{
	/// <summary>
	/// クラスのマネージャ
	/// </summary>
	public abstract class ManagerBase<T> : GameTaskObject where T : GameTaskObject
	{
		/// <summary>
		/// メインフィールド
		/// </summary>
		protected List<T> m_Items;

		/// <summary>
		/// クラスのマネージャ
		/// </summary>
		public ManagerBase(GameDevice inInit, int inPriority)
			: base(inInit, inPriority)
		{
			m_Items = new List<T>();
			// Registers the removal handler so disposed children also leave the list.
			GetChildRemoveEvent().Add(OnItemRemoved);
		}

		/// <summary>
		/// インスタンスを追加（同時にアップデートも行います）
		/// </summary>
		protected virtual void AddObject(T inObject)
		{
			// The item is listed before it becomes a child task, so it can be found during its
			// first update.
			m_Items.Add(inObject);
			AddChildTask(inObject);
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public T Get(int index)
		{
			// Throws when the index is out of range.
			return m_Items[index];
		}

		/// <summary>
		/// 条件と合う物を抜き出します
		/// </summary>
		/// <param name="inMatch">条件</param>
		/// <returns>抜き出したT型のリスト</returns>
		public List<T> FindAll(Predicate<T> inMatch)
		{
			return m_Items.FindAll(inMatch);
		}

		/// <summary>
		/// 条件と初めて合う物を抜き出します
		/// </summary>
		/// <param name="inMatch">条件</param>
		/// <returns>抜き出したT</returns>
		public T Find(Predicate<T> inMatch)
		{
			return m_Items.Find(inMatch);
		}

		/// <summary>
		/// アイテムが破棄されたときに自動的によばれる（ムーブ時はよばれない）
		/// </summary>
		/// <param name="inSoldier"></param>
		/// <param name="inEvent"></param>
		protected virtual void OnItemRemoved(TaskObject<GameDevice> inSoldier, TaskEvent inEvent)
		{
			ChildEvent<GameDevice> anEvent = (ChildEvent<GameDevice>)inEvent;
			// Children that are not of type T are ignored.
			T anSoldier = anEvent.GetChild() as T;

			if (anSoldier != null)
			{
				m_Items.Remove(anSoldier);
			}
		}

		/// <summary>
		/// オブジェクトを移動(TaskManager以外、おすすめしません)
		/// </summary>
		public void Move(T inObject)
		{
			//この処理を使用すると、Disposeの通知イベントを捨てるようになります。
			inObject.Independent();
			AddObject(inObject);
		}

		public int Count()
		{
			return m_Items.Count;
		}

		/// <summary>
		/// 配列を出力します。但し、List<T>へ結果を反映しません。
		/// </summary>
		/// <returns></returns>
		public T[] ToArray()
		{
			// A copy; changes to the array do not reach the list.
			return m_Items.ToArray();
		}

		public ReadOnlyCollection<T> Gets()
		{
			// A read-only view of the live list, so it reflects later adds and removes.
			return m_Items.AsReadOnly();
		}

		public override string ToString()
		{
			return "Num = " + Count().ToString();
		}
	}
}
