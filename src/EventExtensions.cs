namespace EventExtensions {
	public delegate void EventDelegate();

	public static class EventDelegateExtensions {
		/// <summary>Calls the listeners; does nothing when nobody listens.</summary>
		public static void Fire(this EventDelegate evt) {
			if (evt != null) evt();
		}
	}
}
