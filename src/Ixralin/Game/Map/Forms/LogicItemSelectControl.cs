/*
 * Icon button that holds the currently selected usable item and shows its sprite. Usable items are
 * the item manager's items that are equipped and not passive. Z and X, or L1 and R1 on pad 0, step
 * the selection backward or forward with wrap-around, and Space or A uses the selected item.
 * Whenever the item manager reports an item added or deleted, the selection is moved to an item
 * still in the list and the icon is refreshed.
 */
using System.Collections.Generic;
using Ixralin.DB;
using Ixralin.Game.Map.Item;
using Ralbetro.Designe;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Microsoft.Xna.Framework.Input;
namespace Ixralin.Game.Map.Forms
{
	public class LogicItemSelectControl : IconButton
	{	private const string DEFAULT_TEXTURE = "Sprite/Space";
		private ItemManager m_ItemManager;
		private ItemObjectBase m_ThisSelect;
		private IxralinDB m_DB;
		/// <summary>
		/// Matches by reference and supplies the predicate that FindIndex uses to locate the
		/// current selection.
		/// </summary>
		private class Finder
		{
			private ItemObjectBase m_Item;
			public Finder( ItemObjectBase inItem )
			{
				m_Item = inItem;
			}
			public bool IsCompare( ItemObjectBase inItem )
			{
				return inItem == m_Item;
			}
		}
		public LogicItemSelectControl( GameDevice inDevice, ItemManager inItemManager ) : base( inDevice.Graphics(), DEFAULT_TEXTURE )
		{
			m_ItemManager = inItemManager;
			m_DB = inDevice.DB();
			GetKeyboardEvents().Add( new ActionListener( OnKeyboard ) );
			GetJoyscickEvents().Add( new ActionListener( OnJoystick ) );
			inItemManager.AddDeleteEvent( new Observers<ItemObjectBase>.Observer( OnUpdateItems ) );
			inItemManager.AddNewEvent( new Observers<ItemObjectBase>.Observer( OnUpdateItems ) );
		}
		private void OnUpdateItems( ItemObjectBase inItem )
		{
			// If the reported item was the selection, clearing it makes FindControl(0) return the
			// first item. Otherwise FindControl(0) keeps a selection still in the list. If that
			// selection is gone, FindIndex gives -1, which wraps to the last item.
			if ( m_ThisSelect == inItem )
			{	m_ThisSelect = null;
			}
			m_ThisSelect = FindControl( 0 );
			if ( m_ThisSelect != null )
			{	SetIconTexture( m_DB.CreateSprite( m_ThisSelect.GetSpriteID() ) );
			}
		}
		private List<ItemObjectBase> GetItems()
		{
			List<ItemObjectBase> result = new List<ItemObjectBase>();
			// The list is rebuilt on every call, so each step sees the current equip and passive
			// state.
			foreach ( ItemObjectBase item in m_ItemManager.GetsValue() )
			{	if ( item.GetIsEquip() && !item.IsPassive() )
				{	result.Add( item );
				}
			}
			return result;
		}
		/// <summary>
		/// Steps the selection by add with wrap-around. With three items, -1 from index 0 gives 2
		/// and +1 from index 2 gives 0. If the selection is not in the list, FindIndex gives -1, so
		/// +1 lands on index 0. With no usable item it gives null.
		/// </summary>
		private ItemObjectBase FindControl( int add )
		{
			List<ItemObjectBase> items = GetItems();
			if ( items.Count == 0 )
			{	return null;
			}
			if ( m_ThisSelect == null )
			{	return items[ 0 ];
			}
			Finder finder = new Finder( m_ThisSelect );
			int index = items.FindIndex( finder.IsCompare ) + add;
			// The upper wrap: an index equal to Count goes to 0.
			if( !( items.Count > index ) )
			{	index = 0;
			}
			// The lower wrap: -1 goes to the last index.
			if (  index < 0 )
			{	index = items.Count - 1;
			}
			return items[ index ];
		}
		public void SetSelect( ItemObjectBase inItem )
		{
			// A null item clears the selection and leaves the icon texture as it was.
			m_ThisSelect = inItem;
			if ( m_ThisSelect != null )
			{	SetIconTexture( m_DB.CreateSprite( m_ThisSelect.GetSpriteID() ) );
			}
		}
		public ItemObjectBase GetSelect()
		{
			return m_ThisSelect;
		}
		private void OnKeyboard( ControlBase inControl, ControlEvent inEvent )
		{
			// Each key is checked on its own. Z and X clicked in the same frame step back and then
			// forward again, and Space then uses whatever is selected after both steps.
			if ( inEvent.Keyboard().IsClick( Keys.Z ) )
			{	SetSelect( FindControl( -1 ) );
			}
			if ( inEvent.Keyboard().IsClick( Keys.X ) )
			{	SetSelect( FindControl( 1 ) );
			}
			if ( inEvent.Keyboard().IsClick( Keys.Space ) && m_ThisSelect != null )
			{	m_ThisSelect.ItemUseAction();
			}
		}
		private void OnJoystick( ControlBase inControl, ControlEvent inEvent )
		{
			// Only pad 0 is read.
			if ( inEvent.Joy().IsClick( 0, Ralbetro.Xna.JoyStick.XButton.L1 ) )
			{	SetSelect( FindControl( -1 ) );
			}
			if ( inEvent.Joy().IsClick( 0, Ralbetro.Xna.JoyStick.XButton.R1 ) )
			{	SetSelect( FindControl( 1 ) );
			}
			if ( inEvent.Joy().IsClick( 0, Ralbetro.Xna.JoyStick.XButton.ButtonA ) && m_ThisSelect != null )
			{	m_ThisSelect.ItemUseAction();
			}
		}
	}
}
