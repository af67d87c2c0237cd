/// <summary>
/// Listener contract with a capitalized Notify; the classes shown instead declare a lowercase
/// notify.
/// </summary>
public interface INotifiable
{
	void  Notify( string eventType   );
	void getName();
}
