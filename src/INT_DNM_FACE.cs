/// <summary>
/// 表情番号 (faceChange / largefaceChange の faceNo)。(int) にキャストして渡す。
/// </summary>
public enum INT_DNM_FACE
{
	NORMAL	= 1,	// 目が開いた表情
	LAUGH	= 2,	// ためらい顔
	SMILE	= 3,	// 開いた後目表情
	ANGRY	= 4,	// 口を開いたときの表情
}
