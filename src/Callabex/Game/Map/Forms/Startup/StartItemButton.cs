/*
 * A button that shows one item: it adds an ItemControl holding the given item as its child and
 * sizes itself to IconButton.ICON_SIZE, so it lines up with icon buttons. GetItem reads the item
 * back from that child, and the three state overrides only call the base behaviour.
 */
using System;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Callabex.Game.Map.Item;

namespace Callabex.Game.Map.Forms.Startup
{
    /// <summary>
    /// StartButton
    /// </summary>
    public class StartItemButton : Ralbetro.Xna.Framework.XnaForms.Controls.Button
    {
        private ItemControl m_ItemControl;

        public StartItemButton(GameDevice inDevice, ItemObjectBase inEffect)
            : base(inDevice.Graphics())
        {
            this.m_ItemControl = new ItemControl(inDevice);
            this.m_ItemControl.SetItemObject(inEffect);
            this.AddControl(this.m_ItemControl);
            this.SetSize(IconButton.ICON_SIZE);
        }

        public ItemObjectBase GetItem()
        {
            // Returns whatever the child control holds, which the constructor set from inEffect.
            return this.m_ItemControl.GetItemObject();
        }


        public void UseItem( Gold.GoldManager inGenki )
        {
            int useGenki = inGenki.GetGenki();
                throw new Exception( "現在サポート停止中" );
        }

        public override void OnDefault()
        {
 	        base.OnDefault();
        }

        public override void OnDown()
        {
 	        base.OnDown();

        }

        public override void OnOver()
        {
 	        base.OnOver();
        }
    }
}
