// Stand-in for Unibill's UnibillState (how initialisation went).
public enum UnibillState
{
    SUCCESS = 0
}
