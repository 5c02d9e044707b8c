/// <summary>
/// Keeps an isShown flag, and Hide clears it; setting it is left to callers.
/// </summary>
public class UnlockCarDialog
{
	public bool isShown;

	public void Hide() { isShown = false; }
}
