/// <summary>
/// Big whole numbers kept as strings.
/// </summary>
public static class BigDecimal
{
    /// <summary>
    /// Up to 6 digits the number is kept as it is; longer ones become m.mmE&lt;n&gt; ("1234567" gives "1.23E6").
    /// </summary>
    public static string ToScientific(string number)
    {
        if (number.Length <= 6)
        {
            return number;
        }
        return number.Substring(0, 1) + "." + number.Substring(1, 2) + "E" + (number.Length - 1);
    }
}
