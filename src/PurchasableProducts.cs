/*
 * Binds one UI button to a product type chosen in the inspector. PurchaseProduct forwards to the
 * matching IAPManager buy method. Start disables the No_Ads button when DataManager.ShowAds is the
 * string "False". When a price label is assigned, Start records its current text and starts a
 * coroutine that waits for IAPManager to initialise, then appends the store price for the same
 * product type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;
using System;

public class PurchasableProducts : MonoBehaviour
{
    public Assets.Scripts.PurchasableProductTypes PurchasableProductTypes;
    public TMPro.TextMeshProUGUI PriceText;
    public string DefaultText;
    void Start()
    {

        if (PurchasableProductTypes == Assets.Scripts.PurchasableProductTypes.No_Ads)
        {
            //If no ads was already purchased
            if (DataManager.instance.ShowAds.Equals("False"))
            {
                gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }


        //Load product price
        if (PriceText != null)
        {
            // Overwrites any inspector value, so the label's own text becomes the prefix for the
            // price. For example, "Remove ads" followed by the store price.
            DefaultText = PriceText.text;
            StartCoroutine(LoadProductPrices());
        }


    }

    public void PurchaseProduct()
    {
        // Types without a case fall to default and do nothing.
        switch (PurchasableProductTypes)
        {
            case Assets.Scripts.PurchasableProductTypes.Coins_50:
                IAPManager.instance.Buy50Coins();
                break;
            case Assets.Scripts.PurchasableProductTypes.Coins_100:
                IAPManager.instance.Buy100Coins();
                break;
            case Assets.Scripts.PurchasableProductTypes.Coins_200:
                IAPManager.instance.Buy200Coins();
                break;
            case Assets.Scripts.PurchasableProductTypes.Coins_500:
                IAPManager.instance.Buy500Coins();
                break;
            case Assets.Scripts.PurchasableProductTypes.No_Ads:
                IAPManager.instance.BuyNoAds();
                break;
            case Assets.Scripts.PurchasableProductTypes.God_Modes:
                IAPManager.instance.BuyGodModes();
                break;
            case Assets.Scripts.PurchasableProductTypes.Coins_1000:
                IAPManager.instance.Buy1000Coins();
                break;
            default:
                break;
        }
    }

    IEnumerator LoadProductPrices()
    {
        //Wait until the iap manager has been instantiated and purchasing is initialized
        while (!IAPManager.instance.IsInitialized()) { yield return null; }

        string loadPrice = string.Empty;
        // Types without a case leave loadPrice empty. The label then ends up as DefaultText
        // followed by a single space.
        switch (PurchasableProductTypes)
        {
            case Assets.Scripts.PurchasableProductTypes.Coins_50:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.coins_50);
                break;

            case Assets.Scripts.PurchasableProductTypes.Coins_100:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.coins_100);
                break;

            case Assets.Scripts.PurchasableProductTypes.Coins_200:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.coins_200);
                break;

            case Assets.Scripts.PurchasableProductTypes.Coins_500:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.coins_500);
                break;

            case Assets.Scripts.PurchasableProductTypes.Coins_1000:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.coins_1000);
                break;

            case Assets.Scripts.PurchasableProductTypes.No_Ads:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.no_ads);
                break;

            case Assets.Scripts.PurchasableProductTypes.God_Modes:
                loadPrice = IAPManager.instance.GetProductPriceFromStore(IAPManager.instance.god_modes_5);
                break;
        }

        //show prices on the UI
        PriceText.text = DefaultText + " " + loadPrice;

    }
}
