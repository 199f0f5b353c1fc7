/*
 * Shop form base for buying and selling soldiers. The nested MyItemBase is one row for a soldier.
 * It holds an icon at the left, the name at X 50, "LV" plus level at X 150 and the cost as "<n>G"
 * at X 350. Below, at Y 30, is a 100×30 horizontal strip of 30×30 icons for the soldier's items.
 * The row reads and writes gold through GoldManager's Genki value. Subclasses supply the buy or
 * sell behaviour.
 */
using Callabex.Game.Gold;
using Callabex.Game.Map.Soldier;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;

namespace Callabex.Game.Map.Forms.Common.Shop
{
    public abstract class SoldierBuySellCommonForm : BuySellCommonForm
    {
        public SoldierBuySellCommonForm(GameDevice inDevice)
            : base(inDevice.Graphics())
        {
        }

        protected abstract class MyItemBase : ItemBase
        {
            /// <summary>
            /// The overrides at the end route every gold read and write through this manager.
            /// </summary>
            private readonly GoldManager m_GoldManager;
            private readonly ListView<PictureBox> m_ItemPictures;
            private readonly PictureBox m_IconButton;
            private readonly Label m_NameLabel;
            private readonly Label m_LevelUpLevel;

            private SoldierObject m_Soldier;

            private readonly Label m_CostLabel;
            /// <summary>
            /// Kept after construction because UpdateText creates item sprites from the device DB
            /// each time it rebuilds the strip.
            /// </summary>
            private GameDevice m_Device;

            private static readonly Vector2 NAME_POS = new Vector2(50, 5);
            private static readonly Vector2 LEVELUP_POS = new Vector2(150, 5);
            private static readonly Vector2 COST_POS = new Vector2(350, 5);
            private static readonly Vector2 ITEM_POS = new Vector2(0, 30);
            private static readonly Vector2 ITEM_SIZE = new Vector2(30, 30);
            private static readonly Vector2 ICON_POS = new Vector2(0, 0);
            private static readonly Vector2 ITEM_LIST_SIZE = new Vector2(100, 30);

            public MyItemBase(GameDevice inDevice, GoldManager inGoldMr, SoldierObject inSoldier, int inCost)
                : base(inDevice.Graphics(), inCost)
            {
                m_Soldier = inSoldier;
                m_GoldManager = inGoldMr;
                m_Device = inDevice;

                DrawSprite sprite = inDevice.DB().CreateSprite(inSoldier.GetBaseMiniSpriteID());

                m_CostLabel = new Label(inDevice.Graphics());
                m_CostLabel.SetPos(COST_POS);
                // For example, a cost of 150 shows as "150G". SetCost rewrites this label so it
                // stays in step with the base cost.
                m_CostLabel.SetText(inCost + "G");

                AddControl(m_CostLabel);

                m_IconButton = new PictureBox(sprite);
                m_IconButton.SetPos(ICON_POS);
                m_IconButton.SetSize(IconButton.ICON_SIZE);
                AddControl(m_IconButton);


                m_NameLabel = new Label(inDevice.Graphics());
                m_NameLabel.SetPos(NAME_POS);
                AddControl(m_NameLabel);

                m_LevelUpLevel = new Label(inDevice.Graphics());
                m_LevelUpLevel.SetPos(LEVELUP_POS);
                AddControl(m_LevelUpLevel);

                m_ItemPictures = new ListView<PictureBox>(inDevice.Graphics());
                m_ItemPictures.SetPos(ITEM_POS);               
                m_ItemPictures.SetSize(ITEM_LIST_SIZE);

                // Fills the labels and the item strip before the strip is added as a control.
                UpdateText();

                AddControl(m_ItemPictures);
            }

            public override void SetCost(int inCost)
            {
 	            base.SetCost(inCost);
                m_CostLabel.SetText(inCost + "G");
            }

            /// <summary>
            /// Rebuilds the row from the soldier's current state and can be called again after the
            /// soldier changes. The strip is cleared first, so repeated calls replace the icons
            /// rather than add to them. It then makes one icon per held item and resets the name
            /// and level text.
            /// </summary>
            public void UpdateText()
            {
                m_ItemPictures.Clear();
                m_ItemPictures.SetViewMode(ListMode.Horizon);
                foreach (var item in m_Soldier.Item().Gets())
                {
                    var sprite = m_Device.DB().CreateSprite(item.GetSpriteID());
                    sprite.SetSize(ITEM_SIZE);

                    m_ItemPictures.Add(new PictureBox(sprite));
                }

                m_NameLabel.SetText(m_Soldier.GetName());
                m_LevelUpLevel.SetText("LV" + m_Soldier.GetLevel());
            }

            /// <summary>
            /// Gives the base ItemBase access to the player's Genki amount as its gold.
            /// </summary>
            protected override int GetGold()
            {
                return m_GoldManager.GetGenki();
            }

            protected override void SetGold(int inGold)
            {
                m_GoldManager.SetGenki(inGold);
            }
        }
    }

}
