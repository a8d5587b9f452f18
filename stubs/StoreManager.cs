// Stands in for the store billing plug-in: every purchase answers failed (unpaid) at once; only a test's own
// AnswerPaidForTests(true) makes it answer paid. Nothing is shown or charged.
using System;

public static class StoreManager {
	public static event Action<string> PurchaseSucceededEvent;
	public static event Action<string> PurchaseFailedEvent;
	static bool paid;

	public static void Init() {
	}

	public static void AnswerPaidForTests(bool answerPaid) {
		paid = answerPaid;
	}

	public static void Purchase(string productId) {
		Action<string> answer = paid ? PurchaseSucceededEvent : PurchaseFailedEvent;
		if (answer != null) answer(productId);
	}
}
