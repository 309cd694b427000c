/// <summary>
/// Holds Target, Speed and Type as strings, plus an integer 班次盈利, each behind a plain get/set
/// property. Speed is a string here, not a number. The four-argument constructor copies its values
/// in order.
/// </summary>
public class Data航线运行中 
{
    private string target;

    public string Target
    {
        get { return target; }
        set { target = value; }
    }

    private string speed;

    public string Speed
    {
        get { return speed; }
        set { speed = value; }
    }

    private int 班次盈利m;

    public int 班次盈利
    {
        get { return 班次盈利m; }
        set { 班次盈利m = value; }
    }

	private string type;

	public string Type
	{
		get { return type; }
		set { type = value; }
	}


    public Data航线运行中()
    { }

    public Data航线运行中(string target, string speed, int 班次盈利m, string type)
    {
        this.target = target;
        this.speed = speed;
        this.班次盈利m = 班次盈利m;
        this.type = type;
    }
}
