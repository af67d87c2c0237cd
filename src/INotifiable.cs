/// <summary>
/// Listener contract with a capitalized Notify; the scripts instead declare a lowercase notify,
/// which EventManager reaches by SendMessage.
/// </summary>
public interface INotifiable
{
	void  Notify( string eventType   );
	void getName();
}
