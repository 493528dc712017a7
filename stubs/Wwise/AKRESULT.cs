// Stand-in for Wwise's AKRESULT: the result code of a sound engine call.
public enum AKRESULT
{
    AK_Success = 1,
    AK_InvalidParameter,
    AK_IDNotFound
}
