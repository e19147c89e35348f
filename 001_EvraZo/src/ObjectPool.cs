/*
 * A stack of reusable objects: Get pops one (or creates it), Release pushes it back, each step
 * running its optional action.
 */
using System.Collections.Generic;
using UnityEngine.Events;

internal class ObjectPool<T> where T : new()
{
	private readonly Stack<T> m_Stack = new Stack<T>();
	private readonly UnityAction<T> m_ActionOnGet;
	private readonly UnityAction<T> m_ActionOnRelease;

	public ObjectPool(UnityAction<T> actionOnGet, UnityAction<T> actionOnRelease)
	{
		m_ActionOnGet = actionOnGet;
		m_ActionOnRelease = actionOnRelease;
	}

	public T Get()
	{
		T element = m_Stack.Count == 0 ? new T() : m_Stack.Pop();
		if (m_ActionOnGet != null)
			m_ActionOnGet(element);
		return element;
	}

	public void Release(T element)
	{
		if (m_ActionOnRelease != null)
			m_ActionOnRelease(element);
		m_Stack.Push(element);
	}
}
