// Stand-in for the in-app store: nothing is bought; every purchase answers unpaid, unless a test
// itself makes it pay (answerPaid is visible to the tests alone).
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public static class InAppStore
{
    internal static bool answerPaid;

    /// <summary>Returns whether the product was paid for.</summary>
    public static bool Buy(string productId)
    {
        Console.WriteLine("Store: " + productId + (answerPaid ? " paid" : " unpaid"));
        return answerPaid;
    }
}
