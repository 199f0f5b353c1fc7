/*
 * Builds a form where each soldier from the manager can be bought a level-up. Each row is a
 * Tuningtem priced by the soldier's current CalcCost. Buying raises the level, reprices the row
 * from the new level and refreshes its text. CreateItems reads the three fields set in the
 * constructor, so they must be assigned before it runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.IO.Time;
using Callabex.Game.Map.Soldier;
using Callabex.Game.Map.Forms.Common.Shop;
using Callabex.Game.Gold;

namespace Callabex.Game.Map.Forms.Common.Admin
{
    public class TuningForm : SoldierBuySellCommonForm
    {
        private SoldierManager m_SoldierManager;
        private GameDevice m_Device;
        private GoldManager m_Gold;

        public TuningForm( GameDevice inDevice, GoldManager inGold, SoldierManager inSoldier ) : base( inDevice )
        {
            m_SoldierManager = inSoldier;
            m_Gold = inGold;
            m_Device = inDevice;
            AllValidCheck();
        }

        /// <summary>
        /// One row per soldier returned by Gets(true); it relies on m_SoldierManager, m_Device and
        /// m_Gold already being set.
        /// </summary>
        protected override List<ItemBase> CreateItems()
        {
            List<ItemBase> items = new List<ItemBase>();
            foreach ( var soldier in m_SoldierManager.Gets( true ) )
                items.Add( new Tuningtem( m_Device, m_Gold, m_SoldierManager, soldier ) );
            return items;
        }

        protected class Tuningtem : MyItemBase
        {
            SoldierManager m_SoldierManager;
            GoldManager m_GoldManager;
            SoldierObject m_Soldier;

            public Tuningtem( GameDevice inDevice, GoldManager inGold, SoldierManager inSoldierManager, SoldierObject inSoldier )
                : base( inDevice, inGold, inSoldier, inSoldier.CalcCost() )
            {
                m_SoldierManager = inSoldierManager;
                m_GoldManager = inGold;
                m_Soldier = inSoldier;

                // Marks the row as a buy entry.
                SetIsBuy( true );
            }

            /// <summary>
            /// Level first, then price: CalcCost is read after AddLevel, so the next purchase is
            /// priced for the raised level.
            /// </summary>
            protected override void OnBuy()
            {
                m_Soldier.AddLevel();
                SetCost( m_Soldier.CalcCost() );
                UpdateText();
            }

            protected override string GetSignedText()
            {
                return "レベルアップ";
            }
        }
    }
}
