/*
 * Holds an operand's value with an OperandType, which the string constructor works out from the
 * text itself: a parenthesis means a function call, then numeric text, then date text, and
 * anything else is a plain string.
 */
using System;

public class Operand
{
    public Operand(OperandType type, object value)
    {
        Type = type;
        Value = value;
    }

    public Operand(string opd, object value)
    {
        Type = ConvertOperand(opd);
        Value = value;
    }

    public OperandType Type { get; set; }

    public string Key { get; set; }

    public object Value { get; set; }

    /// <summary>
    /// 根据内容判断操作数类型
    /// </summary>
    /// <param name="opd"></param>
    /// <returns></returns>
    public static OperandType ConvertOperand(string opd)
    {
        // Checked first, so "max(1,2)" is FUNC even though it holds numbers, and a null opd throws
        // here.
        if (opd.IndexOf("(") > -1)
        {
            return OperandType.FUNC;
        }
        if (IsNumber(opd))
        {
            return OperandType.NUMBER;
        }
        if (IsDate(opd))
        {
            return OperandType.DATE;
        }
        return OperandType.STRING;
    }

    public static bool IsNumber(object value)
    {
        double number;
        return double.TryParse(value.ToString(), out number);
    }

    public static bool IsDate(object value)
    {
        DateTime date;
        return DateTime.TryParse(value.ToString(), out date);
    }
}
