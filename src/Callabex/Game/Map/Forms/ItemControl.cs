/*
 * Shows an item as an icon with a count label next to it. SetItemObject binds the item: null hides
 * the whole control; otherwise the icon texture and rectangle are taken from a sprite created
 * through the DB by the item's sprite ID, and the count is shown unless the item is infinite.
 * Update re-reads the sprite and count from the bound item without changing the label's
 * visibility.
 */
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds;
using Microsoft.Xna.Framework;

using System.Diagnostics.Contracts;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Callabex.Game.Map.Item;


namespace Callabex.Game.Map.Forms {
    public class ItemControl : GroupControl {
        static Vector2 ICON_PICTURE_SIZE = new Vector2(25f,25f);
        static Vector2 ICON_PICTURE_POS = new Vector2(0f, 0f);
        /// <summary>
        /// The count starts one pixel inside the right edge of the default 25-wide icon, so X is
        /// 24.
        /// </summary>
        static Vector2 ICON_NUM_POS = new Vector2(ICON_PICTURE_SIZE.X - 1f, 10f);
        const string NUM_FONT = "Font/JoyNum";

        PictureBox m_IconPicture;
        Label m_NumLabel;
         
        ItemObjectBase m_Item;
        GameDevice m_Device;
        public ItemControl(GameDevice inDevice)
            : base(inDevice.Graphics()) {
            this.m_Device = inDevice;

            this.m_IconPicture = new PictureBox(inDevice.Graphics());
            this.m_IconPicture.SetPos(ICON_PICTURE_POS);
            this.m_IconPicture.SetSize(ICON_PICTURE_SIZE);
            AddControl(m_IconPicture);

            this.m_NumLabel = new Label(inDevice.Graphics(),NUM_FONT);
            this.m_NumLabel.SetPos(ICON_NUM_POS);
            AddControl(m_NumLabel);

            SetHasEdge(false);
            SetHasRect(false);

            // Binding null here means a new control starts hidden until an item is set.
            SetItemObject(null);
        }

        public ItemObjectBase GetItemObject() {
            return m_Item;
        }

        /// <summary>
        /// Resizes only the icon; the count label keeps the position computed from the default icon
        /// width.
        /// </summary>
        public void SetSize(Vector2 inSize) {
            this.m_IconPicture.SetSize(inSize);
        }

        public void SetItemObject(ItemObjectBase inItem) {
            this.m_Item = inItem;
            if (m_Item == null) {
                SetVisiable(false);
            }
            else {
                SetVisiable(true);
                DrawSprite sprite = m_Device.DB().CreateSprite(inItem.GetSpriteID());
                this.m_IconPicture.SetTexture(sprite.GetTextureFile());
                this.m_IconPicture.SetTextureRect(sprite.GetTextureRect());
                this.m_NumLabel.SetText(inItem.GetItemNum().ToString());
                // Infinite items hide the count label. Visibility is set only here and never in
                // Update.
                this.m_NumLabel.SetVisiable(!m_Item.GetInfinity());
            }
        }

        /// <summary>
        /// Does nothing while no item is bound; otherwise it creates the sprite again on every
        /// call.
        /// </summary>
        public void Update() {
            if (m_Item != null) {
                DrawSprite sprite = m_Device.DB().CreateSprite(m_Item.GetSpriteID());
                this.m_IconPicture.SetTexture(sprite.GetTextureFile());
                this.m_IconPicture.SetTextureRect(sprite.GetTextureRect());
                this.m_NumLabel.SetText(m_Item.GetItemNum().ToString());
            }
        }
    }
}
