/*
 * Fills a reward panel with either level-up rewards (the cars available at a level, a coin/gold
 * line and generated inventory items) or a single car. Both Link overloads set up the container
 * and the car item pool on first use. They then hide the currency item and the template and
 * release pooled items before adding new ones, so relinking replaces the previous contents.
 */
using System.Collections.Generic;
using DB.Meta;
using DB.Meta.SmallSerializables;
using UI;
using UI.Context;
using UnityEngine;
using Utils.UI;

public class LevelUpRewardPanel : MonoBehaviour
{
    public Transform container;

    [Header("Cars")]
    public RewardCarItem dropCarItemTemplate;

    [Header("Cash")]
    public RewardCurrencyItem dropCurrencyItem;

    [Header("Gacha")]
    public ItemsViewer itemsViewer;

    protected TemplatePool<RewardCarItem> m_dropCarItemTemplates;

    public void Link(ContextOwner owner,  int level, DropReward dropReward, List<InventoryItem> generatedItems)
    {
        // When both inputs are null it returns before Clear, leaving whatever was shown before.
        if (dropReward == null && generatedItems == null)
            return;

        Init();

        Clear();
        AddCarItems(level);
        AddCurrencyItem(dropReward);
        itemsViewer.Link(owner, generatedItems);
    }

    public void Link(PlayerCarMetaGrom carReward)
    {
        Init();

        Clear();
        AddCarItem(carReward.id);
    }

    void Init()
    {
        // Falls back to the panel's own transform when no container is assigned.
        container = container ?? transform;
        // The pool is created once and reused by every later Link.
        m_dropCarItemTemplates = m_dropCarItemTemplates ?? new TemplatePool<RewardCarItem>(dropCarItemTemplate);
    }

    void Clear()
    {
        UIUtils.SetActive(dropCurrencyItem, false);
        UIUtils.SetActive(dropCarItemTemplate, false);

        m_dropCarItemTemplates.ReleaseAll();
    }

    void AddCarItems(int level)
    {
        List<int> carIds = CarServiceManager.GetAvailableCarIds(level);
        foreach (int id in carIds)
        {
            AddCarItem(id);
        }
    }

    void AddCarItem(int id)
    {
        // Ids of 0 or below add no item.
        if (id > 0)
        {
            RewardCarItem item = m_dropCarItemTemplates.Get();
            item.transform.SetParent(container, false);
            item.gameObject.SetActive(true);
            
            item.SetId(id);
        }
    }

    void AddCurrencyItem(DropReward drop)
    {
        if (dropCurrencyItem == null || drop == null)
            return;

        // The currency line is shown only when at least one amount is positive; otherwise it stays
        // hidden from Clear.
        if (drop.actualCoins > 0 || drop.actualGold > 0)
        {
            dropCurrencyItem.gameObject.SetActive(true);
            dropCurrencyItem.Set(drop.actualCoins, drop.actualGold);
        }
    }
}
