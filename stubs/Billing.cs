// Stand-in for the app store's billing service (not its code): a purchase answers unpaid and nothing
// is owned. Only a test's own call to AnswerPaidForTest makes it answer paid.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
    static bool answerPaid;
    static readonly HashSet<string> owned = new HashSet<string>();

    /// <summary>For tests only. Answering unpaid again also forgets what was bought.</summary>
    public static void AnswerPaidForTest(bool paid)
    {
        answerPaid = paid;
        if (!paid) owned.Clear();
    }

    public static bool Purchase(string productId)
    {
        Debug.Log("Billing: " + productId + (answerPaid ? " paid" : " not paid"));
        if (answerPaid) owned.Add(productId);
        return answerPaid;
    }

    public static bool IsOwned(string productId) { return owned.Contains(productId); }
}
