/*
 * A state machine keyed by name: FSMState components sit in a dictionary, change exits the current
 * state before entering the new one, and stop exits it and leaves no current state. Each FSM owns
 * a blackboard, a string-keyed store of values of any type that states can reach through the FSM
 * passed to enter and exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class FSMState : MonoBehaviour
{
    public virtual void enter(FSM fsm) { }
    public virtual void exit(FSM fsm) { }
	public virtual bool canChangeTo(string next_state) { return true; }
}

public class FSM
{
	protected FSMState currentState;
	public FSMBlackboard board = new FSMBlackboard();
	protected Dictionary<string, FSMState> states = new Dictionary<string, FSMState>();
	
	/// <summary>
	/// Unknown names are ignored and the current state stays. Changing to the state that is already
	/// current still runs its exit and then its enter.
	/// </summary>
	public virtual void change( string name)
	{
		if ( states.ContainsKey(name) )
		{
			if ( currentState != null )
			{
				currentState.exit(this);
			}
			currentState = states[name];
			currentState.enter(this);
		}
	}

	public virtual FSMState current()
	{
		return currentState;
	}

	public FSMState get( string name)
	{
		if ( states.ContainsKey(name) )
		{
			return states[name];
		}
		return null;
	}

	public virtual void stop()
	{
		if ( currentState != null )
		{
			currentState.exit(this);
			currentState = null;
		}
	}
}

// 黑板
public class FSMBlackboard
{
	protected Dictionary<string, object> values = new Dictionary<string, object>();
	
	/// <summary>
	/// Overwrites any existing value under key, so a key never holds two values.
	/// </summary>
	public void add<T>( string key, T param )
	{
		if ( values.ContainsKey(key) )
		{
			values[key] = param;
		}
		else
		{	
			values.Add(key, param);
		}
	}
	
	public void remove(string key)
	{
		if ( values.ContainsKey(key) )
		{
			values.Remove(key);
		}
	}
	
	public void removeAll( )
	{
		values.Clear();
	}
	
	public T get<T>( string key )
	{
		if ( values.ContainsKey(key) )
		{
			// Throws InvalidCastException when the stored value is not a T. A missing key yields
			// default(T), for example 0 for int or null for a class.
			return (T)values[key];
		}
		return default(T);
	}
}
