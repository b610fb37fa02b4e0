/// <summary>
/// キャラ名 (faceChange / largefaceChange の charaName)。
/// </summary>
public static class CHARACTER
{
	public const string SUZU	= "Suzu";
	public const string HIRAKO	= "Hirako";
	public const string SAKAKI	= "Sakaki";
}
