using System.Globalization;

public class NumberStringFormat
{
	/// <summary>
	/// Groups the digits by thousands: 1234567 gives "1 234 567".
	/// </summary>
	public static string Format(int number) {
		NumberFormatInfo format = new NumberFormatInfo();
		format.NumberGroupSeparator = " ";
		return number.ToString("#,0", format);
	}
}
