// Stand-in for Unibill's UnibillState (how initialisation went).
public enum UnibillState
{
    SUCCESS = 0,
    SUCCESS_WITH_ERRORS = 1,
    CRITICAL_ERROR = 2
}
