// Stand-in for the app store's billing service: every product is unpaid and a purchase never goes
// through. Only a test's own call may mark a product paid.
using System;
using System.Collections.Generic;

public static class AppStore
{
    private static readonly HashSet<string> _paidProducts = new HashSet<string>();

    public static bool IsPaid(string productId)
    {
        return _paidProducts.Contains(productId);
    }

    public static void Buy(string productId)
    {
        Console.WriteLine("Store: " + productId + " was not bought");
    }

    /// <summary>
    /// For tests alone.
    /// </summary>
    internal static void SetPaid(string productId, bool paid)
    {
        if (paid)
        {
            _paidProducts.Add(productId);
        }
        else
        {
            _paidProducts.Remove(productId);
        }
    }
}
