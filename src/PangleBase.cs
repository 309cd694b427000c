/// <summary>
/// Abstract holder for the SDK version string and the initialization callback delegate types.
/// </summary>
public abstract class PangleBase
{
    protected PangleBase() { }
    public const string PangleSdkVersion = "4.0.1.1";
    public delegate void PangleInitializeCallBack(bool success, string message);

    public delegate void InitializeSDK(PangleInitializeCallBack callback);
}
