// Stand-ins for the SDKs that the game calls. None of their services can be reached here:
// each keeps what it is given and prints its calls.
using System;
using System.Collections.Generic;
using UnityEngine;

// Analytics SDK stand-in: a component whose instance is set when it wakes; it prints sessions
// and events.
public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    private void Awake() { instance = this; }

    public void StartSession() { Console.WriteLine("Analytics: session start"); }
    public void StopSession() { Console.WriteLine("Analytics: session stop"); }
    public void LogEvent(string category, string action, string label, long value)
    {
        Console.WriteLine("Analytics: " + category + " " + action + " " + label + " " + value);
    }
}

// Install-tracking SDK stand-in: prints the start call.
public static class Partytrack
{
    public static void start(int id, string key) { Console.WriteLine("Partytrack: start " + id); }
}

// Native dialog plug-in stand-in: prints the dialogs. The answer to an alert comes, as on a
// phone, by SendMessage to the named object and method.
public static class Plugins
{
    private static string _AlertObject;
    private static string _AlertMethod;

    public static void ShowReviewAndPlusOne(string message, string yes, string no)
    {
        Console.WriteLine("Plugins: review dialog: " + message + " [" + yes + "] [" + no + "]");
    }

    public static void ShowAlert(string title, string message, string cancel, string decide, string obj, string method)
    {
        _AlertObject = obj;
        _AlertMethod = method;
        Console.WriteLine("Plugins: alert: " + message + " [" + decide + "] [" + cancel + "]");
    }

    // The user's answer: "0" decide, "1" cancel.
    public static void AnswerAlert(string id)
    {
        GameObject.Find(_AlertObject).SendMessage(_AlertMethod, id);
    }
}

// Ad web view stand-in: keeps the url, margins and visibility; loads nothing.
public class WebViewObject
{
    public string Url { get; private set; }
    public int[] Margins { get; private set; }
    public bool IsVisible { get; private set; }

    public void Init(string name, Action<string> callback) { }
    public void SetAd() { }
    public void LoadURL(string url) { Url = url; }
    public void SetScreenSize(int width, int height) { }
    public void SetMargins(int left, int top, int right, int bottom) { Margins = new[] { left, top, right, bottom }; }
    public void SetVisibility(bool visible) { IsVisible = visible; }
    public void Reload() { Console.WriteLine("WebView: reload " + Url); }
    public void OnDestroy() { IsVisible = false; }
}

namespace IgaworksUnityAOS
{
    // Ad-network SDK stand-in: prints the start calls.
    public static class IgaworksUnityPluginAOS
    {
        public static void InitPlugin() { Console.WriteLine("Igaworks: init"); }

        public static class Common
        {
            public static void startApplication() { Console.WriteLine("Igaworks: start application"); }
            public static void startSession() { Console.WriteLine("Igaworks: start session"); }
        }
    }
}

namespace GooglePlayGames
{
    // Sign-in SDK stand-in: Unity's local social platform stays active.
    public static class PlayGamesPlatform
    {
        public static void Activate() { Console.WriteLine("PlayGames: activate (local platform)"); }
    }
}

namespace Parse
{
    public class ParsePushNotificationEventArgs : EventArgs
    {
        public string StringPayload { get; private set; }
        public ParsePushNotificationEventArgs(string payload) { StringPayload = payload; }
    }

    // Push SDK stand-in: Deliver hands a push to the receivers as the service would.
    public static class ParsePush
    {
        public static event EventHandler<ParsePushNotificationEventArgs> ParsePushNotificationReceived;

        public static void Deliver(string payload)
        {
            if (ParsePushNotificationReceived != null) ParsePushNotificationReceived(null, new ParsePushNotificationEventArgs(payload));
        }
    }
}

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualCurrency { }
    public class VirtualCurrencyPack { }
    public class VirtualCategory { }

    public class PurchaseWithMarket
    {
        public string ProductId { get; private set; }
        public double Price { get; private set; }
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    public class PurchasableVirtualItem
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string ItemId { get; private set; }
        public PurchaseWithMarket PurchaseType { get; private set; }

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public static class StoreEvents
    {
        // Raised only by a test's own call: the store stand-in never pays.
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
    }

    // Billing stand-in: keeps the catalogue; every purchase answers unpaid.
    public static class SoomlaStore
    {
        public static IStoreAssets Assets { get; private set; }

        public static void Initialize(IStoreAssets assets)
        {
            Assets = assets;
            Console.WriteLine("Store: initialized, " + assets.GetGoods().Length + " goods");
        }

        public static void BuyMarketItem(string productId, string payload)
        {
            Console.WriteLine("Store: " + productId + " not paid");
        }
    }
}
