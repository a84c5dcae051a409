// Stands in for the in-app billing SDK: no payment service exists here, so every purchase is answered unpaid.
using UnityEngine;

public static class PaySDK
{
    public delegate void PayCallback(bool ret, string productName, string productId, float price);

    // For tests only: a test that sets it gets its purchases answered paid. The game never sets it.
    public static bool TestPays = false;

    // Answers at once through callback with whether the purchase was paid.
    public static void Pay(string productName, string productId, float price, PayCallback callback)
    {
        bool paid = TestPays;
        Debug.Log("PaySDK: " + productName + " (" + productId + ") " + price + (paid ? " paid" : " not paid"));
        if (callback != null) callback(paid, productName, productId, price);
    }
}
