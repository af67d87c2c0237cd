/*
 * Assigns a single-method delegate twice and invokes it with 50, first bound to PrintNum and then
 * to DoubleNum; both targets have empty bodies.
 */
using UnityEngine;

public class DelegateScript : MonoBehaviour
{

	delegate void MyDelegate (int num);

	MyDelegate myDelegate;

	// Use this for initialization
	void Start ()
	{
		myDelegate = new MyDelegate (PrintNum);
		myDelegate.Invoke (50);

		myDelegate = new MyDelegate (DoubleNum);
		myDelegate.Invoke (50);
	}

	void PrintNum (int num)
	{
	}
	
	void DoubleNum (int num)
	{
	}
}
