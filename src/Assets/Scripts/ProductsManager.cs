/*
 * Drives a product shop screen in which the same component sits on each product entry and on the
 * detail panel's two buttons. SetProduct, on an entry, shows that entry's sprite in ProductImage
 * and calls UpdateProductDetailsPanel, which copies the entry's key, price and sprite names onto
 * the ProductsManager of BtnSetActive and BtnGetProduct. Those buttons then run GetProduct or
 * SetProductAsActive against the copied values. Purchase state, the active key and the coin
 * balance all come from DataManager. Start must have run first, because it caches the panel
 * reference that the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using TMPro;

namespace Assets.Scripts
{
    public class ProductsManager : MonoBehaviour
    {

        /// <summary>
        /// Found by name in Start. GameObject.Find only returns active objects, so the panel must
        /// be active at that moment or later calls will fail.
        /// </summary>
        GameObject pnlProductDetails;

        [SerializeField]
        private Sprite sprite;

        [SerializeField]
        private int ItemKey;

        [SerializeField]
        private int ItemPriceCoins;

        [SerializeField]
        private string ItemSpriteName;

        [SerializeField]
        private string PlayerSpriteName;

        [SerializeField]
        private PlayableProductTypes PlayableProductType;

        /// <summary>
        /// Reused as the out target of each ColorUtility.TryParseHtmlString call. The button color
        /// changes only when parsing succeeds.
        /// </summary>
        private Color newCol;

        void Awake()
        {
        }


        void Start()
        {
            pnlProductDetails = GameObject.Find("PanelProductDetails");
            var txtAvailableCoins = GameObject.Find("TxtAvailableCoins");
            txtAvailableCoins.GetComponent<TextMeshProUGUI>().SetText(DataManager.instance.AvailableCoins.ToString());
        }


        public void UpdateProductDetailsPanel()
        {

            var actionSetActive = pnlProductDetails.transform.Find("BtnSetActive");
            var actionGetProduct = pnlProductDetails.transform.Find("BtnGetProduct");
            // Both buttons must carry their own ProductsManager. These copies are what make their
            // GetProduct and SetProductAsActive act on the entry last selected.
            actionSetActive.gameObject.GetComponent<ProductsManager>().ItemKey = ItemKey;
            actionSetActive.gameObject.GetComponent<ProductsManager>().ItemPriceCoins = ItemPriceCoins;
            actionSetActive.gameObject.GetComponent<ProductsManager>().ItemSpriteName = ItemSpriteName;
            actionSetActive.gameObject.GetComponent<ProductsManager>().PlayerSpriteName = PlayerSpriteName;
            actionGetProduct.gameObject.GetComponent<ProductsManager>().ItemKey = ItemKey;
            actionGetProduct.gameObject.GetComponent<ProductsManager>().ItemPriceCoins = ItemPriceCoins;
            actionGetProduct.gameObject.GetComponent<ProductsManager>().ItemSpriteName = ItemSpriteName;
            actionGetProduct.gameObject.GetComponent<ProductsManager>().PlayerSpriteName = PlayerSpriteName;

            // For an owned item, the buy button becomes a green, disabled "Available" label.
            // Set-active is enabled only if this item is not already the active one.
            if (DataManager.instance.PurchasedBubbleProducts.Contains(ItemKey))
            {
                //Change the button color to green when already purchased
                if (ColorUtility.TryParseHtmlString("#23EA29", out newCol))
                {
                    actionGetProduct.gameObject.GetComponent<Image>().color = newCol;
                }

                actionGetProduct.gameObject.GetComponent<Button>().interactable = false;
                actionGetProduct.GetComponentInChildren<TextMeshProUGUI>().text = "Available";
                // The active key is stored as text and compared with ItemKey.ToString(). For
                // example, a stored "3" matches ItemKey 3.
                string activeBubbleKey = DataManager.instance.GetKeyValue(Constants.ActiveBubbleKey, Constants.DefaultActiveBubbleKey);
                if (activeBubbleKey.Equals(ItemKey.ToString()))
                {
                    actionSetActive.gameObject.GetComponent<Button>().interactable = false;
                }
                else
                {
                    actionSetActive.gameObject.GetComponent<Button>().interactable = true;
                }

            }
            else
            {

                // The coin label is refreshed only on the not-owned path, where a price is shown
                // beside it.
                var txtAvailableCoins = GameObject.Find("TxtAvailableCoins");
                txtAvailableCoins.GetComponent<TextMeshProUGUI>().SetText(DataManager.instance.AvailableCoins.ToString());

                //Change the button color to red when not purchased
                if (ColorUtility.TryParseHtmlString("#FF6279", out newCol))
                {
                    actionGetProduct.gameObject.GetComponent<Image>().color = newCol;
                }
                // An item that isn't owned cannot be made active, so only the buy button stays
                // usable.
                actionSetActive.gameObject.GetComponent<Button>().interactable = false;
                // For example, ItemPriceCoins 50 gives "Get for 50 coins".
                actionGetProduct.GetComponentInChildren<TextMeshProUGUI>().text = "Get for " + ItemPriceCoins + " coins";
                actionGetProduct.gameObject.GetComponent<Button>().interactable = true;
            }

        }

        public void SetProduct()
        {

            var ProductImage = GameObject.Find("ProductImage");
            ProductImage.GetComponent<Image>().sprite = sprite;
            // Any sprite name containing "Mini" is shown at 70% scale. Other names reset the scale
            // to 1 so a previous Mini selection does not carry over.
            if (ItemSpriteName.Contains("Mini"))
            {
                ProductImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
            else
            {
                ProductImage.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            UpdateProductDetailsPanel();
        }

        public void SetProductAsActive()
        {
            // Runs on the button's own component using the copied values. It disables that button
            // and stores both the key and the player sprite name as the active choice.
            gameObject.GetComponent<Button>().interactable = false;
            DataManager.instance.SetKeyValue(Constants.ActiveBubbleKey, ItemKey.ToString());
            DataManager.instance.SetKeyValue(Constants.ActiveBubbleSprite, PlayerSpriteName);
        }

        public void GetProduct()
        {
            // The balance is stored as a string. Convert.ToInt32 throws on non-numeric text, and
            // an equal price and balance counts as affordable.
            var CurrentCoins = DataManager.instance.GetKeyValue(Constants.AvailableCoins, Constants.DefaultAvailableCoins);
            if (ItemPriceCoins > Convert.ToInt32(CurrentCoins))
            {
                Debug.Log("Please purchase coins");
            }
            else
            {
                // Buying an owned item again changes nothing.
                if (DataManager.instance.PurchasedBubbleProducts.Contains(ItemKey))
                {
                    return;
                }
                else
                {
                    var purchasedBubbleKeys = DataManager.instance.GetKeyValue(Constants.PurchasedBubbleKeys, Constants.DefaultPurchasedBubbleKeys);
                    // Keys are kept as one comma-separated string. For example, a stored "1" with
                    // ItemKey 4 becomes "1,4".
                    purchasedBubbleKeys = purchasedBubbleKeys + "," + ItemKey;

                    // The key list is written before SpendCoins is called. The list, label and
                    // buttons below are refreshed only when SpendCoins returns true.
                    DataManager.instance.SetKeyValue(Constants.PurchasedBubbleKeys, purchasedBubbleKeys);
                    var IsSpent = DataManager.instance.SpendCoins(ItemPriceCoins);

                    if (IsSpent)
                    {
                        var txtAvailableCoins = GameObject.Find("TxtAvailableCoins");
                        DataManager.instance.UpdatePurchasedProductsList();
                        txtAvailableCoins.GetComponent<TextMeshProUGUI>().SetText(DataManager.instance.AvailableCoins.ToString());
                        var actionSetActive = pnlProductDetails.transform.Find("BtnSetActive");
                        // After a purchase, set-active becomes available and this buy button is
                        // disabled.
                        actionSetActive.gameObject.GetComponent<Button>().interactable = true;
                        gameObject.GetComponent<Button>().interactable = false;
                    }
                }
            }
        }
    }
}
