/*
 * Start menu window that lays out the player's items in three titled columns (House, Build,
 * Animal) next to a column of buttons that open option, end-game, admin and mission forms. The
 * constructor builds the columns, fills them from the current player's item manager, and makes
 * every shortcut-key slot visible. While the menu is open, a key press assigns the focused item to
 * the slot bound to that key. A right click disposes the form, and Dispose sets each slot back to
 * its own desktop visibility, so showing and hiding the slots depend on this constructor/Dispose
 * pair.
 */
using System.Collections.Generic;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Microsoft.Xna.Framework;
using Callabex.Game.Map.Item;
using Callabex.Game.Map.Item.Effect;
using Callabex.Game.Map.Forms.Startup;
using Callabex.Game.Forms.Menu;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using Arc.Game.Forms.Mission;

namespace Callabex.Game.Map.Forms.Logic
{
    public class StartMenuForm : Form
    {
        
        /// <summary>
        /// Action buttons share x = 400 and step down 40 pixels each, from Option at y = 30 through
        /// End and the mission button to Admin at y = 150.
        /// </summary>
        private readonly static Vector2 OPTION_POS = new Vector2(400, 30);
        private readonly static Vector2 GAME_END_POS = new Vector2(400, 70);
        private readonly static Vector2 MISSION_POS = new Vector2(400, 110);
        private readonly static Vector2 ADMIN_POS = new Vector2(400, 150);

        /// <summary>
        /// Item columns start at x = 10 and sit 60 pixels apart; with LIST_SIZE 40 wide this leaves
        /// a 20-pixel gap between neighbouring columns.
        /// </summary>
        private readonly static Vector2 BASIC_POS = new Vector2(10, 10);
        private readonly static Vector2 BUILD_POS = new Vector2(70, 10);
        private readonly static Vector2 ANIMAL_POS = new Vector2(130, 10);

        private ListView<StartItemButton> m_BasicItems;
        private ListView<StartItemButton> m_BuildItems;
        private ListView<StartItemButton> m_AnimalItems;

        private Button m_GameEndButton;
        private Button m_AdminButton;
        private Button m_OptionButton;
        private Button m_MissionButton;

        private GameDevice m_Device;
        private ModuleBuilder m_Builder;
        private GameTaskManager m_Task;
        private Soldier.SoldierManager m_Soldier;
        /// <summary>
        /// Shortcut slots passed in by the caller; they are forced visible while this menu exists
        /// and restored in Dispose.
        /// </summary>
        private List<DesktopItemHaveControl> m_ShotcutKeys;

        /// <summary>
        /// A column starting at y = 10 with height 380 ends at y = 390, leaving 10 pixels to the
        /// bottom of the 400-pixel-high window.
        /// </summary>
        private static Vector2 LIST_SIZE = new Vector2(40, 380);
        private static Vector2 WINDOW_SIZE = new Vector2(520, 400);
        private static Vector2 DEFAULT_SPACE = new Vector2(5, 5);

        /// <summary>
        /// Orders buttons by the numeric value of their item type: a type worth 1 against one worth
        /// 3 gives -2, so the first button sorts ahead.
        /// </summary>
        int IsCompare(StartItemButton inIconA, StartItemButton inIconB)
        {
            
            return (int)inIconA.GetItem().GetItemType() - (int)inIconB.GetItem().GetItemType();
        }
        public StartMenuForm(List<DesktopItemHaveControl> inItemHaves, GameDevice inDevice, ModuleBuilder inBuilder, GameTaskManager inTask, Soldier.SoldierManager inSoldier)
            : base(inDevice.Graphics())
        {
            m_ShotcutKeys = inItemHaves;
            m_Builder = inBuilder;
            m_Device = inDevice;
            m_Task = inTask;
            // m_Soldier must be assigned before the GetItems call below, because GetItems reads
            // the player from it.
            m_Soldier = inSoldier;
            // The three columns get identical settings apart from title and position: single-line
            // view, 5-pixel spacing, edge and title shown, no rectangle.
            m_BasicItems = new ListControl<StartItemButton>(inDevice.Graphics(), LIST_SIZE);
            m_BasicItems.SetViewMode(ListMode.ViewLine);
            m_BasicItems.SetSpaceSize(DEFAULT_SPACE);
            m_BasicItems.SetHasEdge(true);
            m_BasicItems.SetHasRect(false);
            m_BasicItems.SetHasTitle(true);
            m_BasicItems.SetTitle("House");
            m_BasicItems.SetPos(BASIC_POS);
            AddControl(m_BasicItems);
            m_BuildItems = new ListControl<StartItemButton>(inDevice.Graphics(), LIST_SIZE);
            m_BuildItems.SetViewMode(ListMode.ViewLine);
            m_BuildItems.SetSpaceSize(DEFAULT_SPACE);
            m_BuildItems.SetHasEdge(true);
            m_BuildItems.SetHasRect(false);
            m_BuildItems.SetHasTitle(true);
            m_BuildItems.SetTitle("Build");
            m_BuildItems.SetPos(BUILD_POS);
            AddControl(m_BuildItems);
            m_AnimalItems = new ListControl<StartItemButton>(inDevice.Graphics(), LIST_SIZE);
            m_AnimalItems.SetViewMode(ListMode.ViewLine);
            m_AnimalItems.SetSpaceSize(DEFAULT_SPACE);
            m_AnimalItems.SetHasEdge(true);
            m_AnimalItems.SetHasRect(false);
            m_AnimalItems.SetHasTitle(true);
            m_AnimalItems.SetTitle("Animal");
            m_AnimalItems.SetPos(ANIMAL_POS);
            AddControl(m_AnimalItems);
            // Empty item entries are skipped, so only items whose IsEmpty is false get a button.
            foreach (ItemObjectBase item in GetItems())
            {
                if (item.IsEmpty() == false)
                {
                    AddItem(item);
                }
            }
            m_OptionButton = new Button(inDevice.Graphics());
            m_OptionButton.SetPos(OPTION_POS);
            m_OptionButton.SetText("Option");
            m_OptionButton.GetLeftClickEvents().Add(OnOption);
            AddControl(m_OptionButton);
            m_GameEndButton = new Button(inDevice.Graphics());
            m_GameEndButton.SetPos(GAME_END_POS);
            m_GameEndButton.SetText("End");
            m_GameEndButton.GetLeftClickEvents().Add(OnGameEnd);
            AddControl(m_GameEndButton);
            m_AdminButton = new Button(inDevice.Graphics());
            m_AdminButton.SetPos(ADMIN_POS);
            m_AdminButton.SetText("Admin");
            m_AdminButton.GetLeftClickEvents().Add(OnAdmin);
            AddControl(m_AdminButton);
            m_MissionButton = new Button(inDevice.Graphics());
            m_MissionButton.SetPos(MISSION_POS);
            m_MissionButton.SetText("作戦");
            m_MissionButton.GetLeftClickEvents().Add(OnMission);
            AddControl(m_MissionButton);


            // Keyboard events go to OnSelect for shortcut assignment; a right click on the form
            // closes the menu.
            GetKeyboardEvents().Add(OnSelect);
            GetRightClickEvents().Add(OnRightClick);
            // Slots are shown for as long as the menu is open, regardless of their own desktop
            // setting.
            foreach (DesktopItemHaveControl item in inItemHaves)
            {
                item.SetVisiable(true);
            }
            SetEdgeResize(true);
            SetSize(WINDOW_SIZE);
        }
        public override void Dispose()
        {
              // After base disposal, each slot's visibility is set from its own GetIsViewDesktop
              // flag.
              base.Dispose();
            foreach(DesktopItemHaveControl item in m_ShotcutKeys )
            {
                item.SetVisiable(item.GetIsViewDesktop());
            }
        }
        /// <summary>
        /// Every shortcut slot is checked against this key event, so several slots bound to the
        /// same key are all updated. When the focused control is an item button, pressing a slot's
        /// key with the item that slot already holds clears it, making the key a toggle. When no
        /// item button has focus, nothing changes.
        /// </summary>
        void OnSelect(Control inControl, ControlEvent inEvent)
        {
            foreach (DesktopItemHaveControl itemHaves in m_ShotcutKeys)
            {
                if (inEvent.Keyboard().IsClick(itemHaves.GetKey()))
                {

                    StartItemButton item = GetFocus() as StartItemButton;

                    if (item != null)
                    {
                        if (item.GetItem() == itemHaves.GetItem())
                        {

                            itemHaves.SetItem(null);
                        }
                        else
                        {
                            itemHaves.SetItem(item.GetItem());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns an empty list when there is no player. Otherwise it returns a new list of each
        /// item from the player's item manager, so adding to or removing from the result leaves the
        /// manager's collection alone.
        /// </summary>
        public List<ItemObjectBase> GetItems()
        {
            if (m_Soldier.GetPlayer() == null)
            {
                return new List<ItemObjectBase>();
            }
            ItemManager items = m_Soldier.GetPlayer().Item();

            List<ItemObjectBase> result = new List<ItemObjectBase>();

            foreach (ItemObjectBase item in items.Gets())
            {
                result.Add(item);
            }

            return result;
        }
        /// <summary>
        /// Creates a button and places it by type, checked in this order: ItemBuild goes to the
        /// Build column, ItemAnimal to the Animal column, anything else to the House column.
        /// </summary>
        private StartItemButton AddItem(ItemObjectBase inItem)
        {
            StartItemButton button = new StartItemButton(m_Device, inItem);
            if (inItem is ItemBuild)
            {
                m_BuildItems.Add(button);
            }
            else if (inItem is ItemAnimal)
            {
                m_AnimalItems.Add(button);

            }
            else
            {
                m_BasicItems.Add(button);
            }



            return button;
       
        }
        void OnDispose(Form inControl, FormDialogResult inResult)
        {
        }
        /// <summary>
        /// Each button handler builds a new form and shows it through the device's form manager
        /// without disposing this menu.
        /// </summary>
        public void OnOption(Control inControl, ControlEvent inEvent)
        {
            OptionFormBase option = new GameOptionForm(m_Builder, m_Device);
            m_Device.Form().Show(option);
        }
        public void OnGameEnd(Control inControl, ControlEvent inEvent)
        {
            GotoTitleForm form = new GotoTitleForm(m_Device);
            m_Device.Form().Show(form);
        }
        public void OnAdmin(Control inControl, ControlEvent inEvent)
        {
            Callabex.Game.Forms.Admin.CommandForm form = new Callabex.Game.Forms.Admin.CommandForm(m_Device, m_Task);
            m_Device.Form().Show(form);
        }
        public void OnMission(Control inControl, ControlEvent inEvent)
        {
            MissionViewForm form = new MissionViewForm(m_Device.Graphics(), m_Soldier);
            m_Device.Form().Show(form);
        }
        /// <summary>
        /// Closing through Dispose also runs the slot-visibility restore.
        /// </summary>
        public void OnRightClick(Control inControl, ControlEvent inEvent)
        {
            Dispose();
        }
    }
}
