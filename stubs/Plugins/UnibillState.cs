// Stand-in for the Unibill plug-in's UnibillState: how the biller's start-up went.
public enum UnibillState
{
	SUCCESS,
	CRITICAL_ERROR
}
