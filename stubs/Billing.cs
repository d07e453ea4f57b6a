// Stand-in for the app store's billing: no store is reached, and a purchase always answers
// unpaid unless a test's own call to PayInTests(true) says otherwise.
using System;

public static class Billing
{
    static bool pays;

    public static void PayInTests(bool pay) => pays = pay;

    /// <summary>Asks to buy item id; true when it is paid.</summary>
    public static bool Buy(int id)
    {
        Console.WriteLine("Billing: item " + id + (pays ? " paid" : " unpaid"));
        return pays;
    }
}
