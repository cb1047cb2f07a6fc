/// <summary>
/// Which buttons the message box shows: OK alone, or cancel and yes.
/// </summary>
public enum MESSAGE_TYPE {
	OK,
	CANCEL_YES
}
