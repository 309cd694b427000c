/// <summary>
/// Holds a Target string, three integer levels (Level航速, Level座位, Level装修), an integer 总计盈利, a bool
/// 是否解锁 and a Type string, each behind a get/set property with no checks. The seven-argument
/// constructor copies its arguments into the backing fields in order. The empty constructor leaves
/// the strings null, the integers 0 and 是否解锁 false.
/// </summary>
public class Data航线 
{
    private string target;

    public string Target
    {
        get { return target; }
        set { target = value; }
    }

    private int level航速;

    public int Level航速
    {
        get { return level航速; }
        set { level航速 = value; }
    }

    private int level座位;

    public int Level座位
    {
        get { return level座位; }
        set { level座位 = value; }
    }

    private int level装修;

    public int Level装修
    {
        get { return level装修; }
        set { level装修 = value; }
    }

    private int 总计盈利m;

    public int 总计盈利
    {
        get { return 总计盈利m; }
        set { 总计盈利m = value; }
    }

    private bool 是否解锁m;

    public bool 是否解锁
    {
        get { return 是否解锁m; }
        set { 是否解锁m = value; }
    }

	private string type;

	public string Type
	{
		get { return type; }
		set { type = value; }
	}


    public Data航线()
    { }

    public Data航线(string target, int level航速, int level座位, int level装修, int 总计盈利m, bool 是否解锁m, string type)
    {
        this.target = target;
        this.level航速 = level航速;
        this.level座位 = level座位;
        this.level装修 = level装修;
        this.总计盈利m = 总计盈利m;
        this.是否解锁m = 是否解锁m;
        this.type = type;
    }
}
