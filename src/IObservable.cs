/*
 * Exposes a value of type T, read through Get, and lets callbacks that take a T be added or
 * removed.
 */
using System;

public interface IObservable<T> {
	T Get();
	void addObserver(Action<T> act);
	void removeObserver(Action<T> act);
}
