/// <summary>
/// Single pop layer; SimplePop is 0, which any unset value also equals.
/// </summary>
public enum PopDepth
{
    SimplePop = 0,
}
