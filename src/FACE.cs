/// <summary>
/// 表情番号 (faceChange / largefaceChange の faceNo)。int のまま渡す。
/// </summary>
public static class FACE
{
	public const int BASE		= 1;	// 目が開いた表情
	public const int TIETA		= 2;	// ためらい顔
	public const int TAIKAN		= 3;	// 開いた後目表情
	public const int CALL		= 4;	// 口を開いたときの表情
	public const int ASLEEP		= 5;	// 困惑した表情
	public const int S_KITUNE	= 7;	// 挑戦的な顔
}
