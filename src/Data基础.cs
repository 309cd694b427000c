/// <summary>
/// Holds two integers, Money and Star, behind plain get/set properties; the parameterless
/// constructor leaves both at 0.
/// </summary>
public class Data基础 
{
    private int money;

    public int Money
    {
        get { return money; }
        set { money = value; }
    }

    private int star;

    public int Star
    {
        get { return star; }
        set { star = value; }
    }
    public Data基础()
    { }
    public Data基础(int money, int star)
    {
        this.money = money;
        this.star = star;
    }


}
