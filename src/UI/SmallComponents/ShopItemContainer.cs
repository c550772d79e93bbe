/*
 * Shop card for a container item: Init resolves the container meta from the store item's container
 * id, and UpdateState sets the icon and background color by container type. Buying goes through
 * the base card only for container store items; on success the modal window is removed and a new
 * container is added to storage and opened. The help button pushes a container drop popup linked
 * to this container's meta.
 */
using DB;
using DB.Meta;
using UnityEngine;
using UnityEngine.UI;

namespace UI.SmallComponents
{
    public class ShopItemContainer : ShopItemCard
    {
        [Header("Container")]
        public Image backgroundImage;
        
        private ContainerMetaGrom m_containerMetaGrom;
        private DB.Enums.ContainerType m_containerType;

        protected override bool useGetIfNoCost
        {
            get
            {
                return true;
            }
        }

        public override bool Init(StoreItemMetaGrom storeItem, int cardIndex, Transform newParent)
        {
            if (!base.Init(storeItem, cardIndex, newParent)) return false;
            
            // A missing store item or a container id of zero or less rejects the card even after
            // the base init succeeded.
            if (storeItem == null || storeItem.container <= 0)
                return false;
                
            var model = DI.DependencyInjector.Resolve<BaseModel>();
            m_containerMetaGrom = model.GetById<ContainerMetaGrom>(storeItem.container);
            m_containerType = m_containerMetaGrom.type;
            UpdateState();
            return true;
        }

        public override void Link(ContextOwner owner)
        {
            base.Link(owner);
            // Refreshes visuals once an owner is linked; OnEnable does so again whenever the card
            // is enabled.
            UpdateState();
        }

        private void OnEnable()
        {
            UpdateState();
        }

        public override void OnBuy()
        {
            // Items of other store types ignore the buy action.
            if (m_storeItem.itemType == StoreItemType.Containers)
                base.OnBuy();
        }

        protected override void OnBuySuccess()
        {
            base.OnBuySuccess();

            // The modal window is removed before the new container is added and opened through the
            // same owner.
            m_owner.UnsafeRemove<UIModalWindowContext>();
            var containersStorage = DI.DependencyInjector.Resolve<ContainerStorage>();
            containersStorage.AddAndOpen(InventoryUtils.CreateContainer(m_containerMetaGrom), m_owner);
        }
      
        protected void UpdateState()
        {
            // Before Init succeeds both fields can be null, so calls from OnEnable or Link do
            // nothing then.
            if (m_storeItem != null && m_containerMetaGrom != null)
            {
                if (itemSprite != null)
                {
                    // The container type's integer value selects the icon.
                    itemSprite.SetIcon((int) m_containerType);
                }

                if (backgroundImage != null)
                    backgroundImage.color = ContainerUtils.GetContainerColor(m_containerType);
            }
        }

        public void OnHelpButton()
        {
            var popup = m_owner.Push<UIContainerDropContext>();
            popup.Link(m_containerMetaGrom);
        }
    }
}
