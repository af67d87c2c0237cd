/// <summary>
/// Requires implementers to provide a parameterless DieByZombie method.
/// </summary>
interface ICharacter
{
	
	void  DieByZombie();
}
