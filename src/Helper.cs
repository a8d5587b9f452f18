public static class Helper
{
	/// <summary>
	/// 1 gives "1st", 2 "2nd", 3 "3rd", 11 to 13 "th", 21 "21st".
	/// </summary>
	public static string IntToOrdinal(int number)
	{
		int lastTwo = number % 100;
		string suffix = "th";
		if (lastTwo < 11 || lastTwo > 13) {
			switch (number % 10) {
				case 1: suffix = "st"; break;
				case 2: suffix = "nd"; break;
				case 3: suffix = "rd"; break;
			}
		}
		return number + suffix;
	}
}
