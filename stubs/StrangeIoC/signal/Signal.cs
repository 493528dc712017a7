// Stand-in for StrangeIoC: strange.extensions.signal.impl, typed signals with plain and one-shot listeners.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	/// <summary>Common part of all signals: the types of the values dispatched, and a listener that
	/// receives the values as objects (used by the signal command binder).</summary>
	public abstract class BaseSignal
	{
		private Action<BaseSignal, object[]> baseListener;
		private Action<BaseSignal, object[]> baseOnceListener;

		/// <summary>The types of the values this signal dispatches, in order.</summary>
		public abstract Type[] GetTypes();

		internal void AddBaseListener(Action<BaseSignal, object[]> listener, bool once)
		{
			if (once)
			{
				baseOnceListener = AddUnique(baseOnceListener, listener);
			}
			else
			{
				baseListener = AddUnique(baseListener, listener);
			}
		}

		internal void RemoveBaseListener(Action<BaseSignal, object[]> listener)
		{
			baseListener -= listener;
			baseOnceListener -= listener;
		}

		/// <summary>Runs the plain listeners, then the one-shot ones (each removed before it runs),
		/// then the listeners that take the values as objects.</summary>
		protected void Run<TAction>(ref TAction listener, ref TAction onceListener, Action<TAction> invoke, object[] values) where TAction : Delegate
		{
			TAction plain = listener;
			TAction once = onceListener;
			onceListener = null;
			if (plain != null)
			{
				invoke(plain);
			}
			if (once != null)
			{
				invoke(once);
			}
			Action<BaseSignal, object[]> all = baseListener;
			Action<BaseSignal, object[]> allOnce = baseOnceListener;
			baseOnceListener = null;
			if (all != null)
			{
				all(this, values);
			}
			if (allOnce != null)
			{
				allOnce(this, values);
			}
		}

		protected static T AddUnique<T>(T current, T listener) where T : Delegate
		{
			if (listener == null)
			{
				return current;
			}
			if (current != null && Array.IndexOf(current.GetInvocationList(), listener) >= 0)
			{
				return current;
			}
			return (T)Delegate.Combine(current, listener);
		}

		protected static T Without<T>(T current, T listener) where T : Delegate
		{
			return (T)Delegate.Remove(current, listener);
		}
	}

	public class Signal : BaseSignal
	{
		private Action listener;
		private Action onceListener;

		public event Action OnceListener
		{
			add { onceListener = AddUnique(onceListener, value); }
			remove { onceListener = Without(onceListener, value); }
		}

		public void AddListener(Action callback) { listener = AddUnique(listener, callback); }
		public void AddOnce(Action callback) { OnceListener += callback; }
		public void RemoveListener(Action callback) { listener = Without(listener, callback); OnceListener -= callback; }

		public void Dispatch()
		{
			Run(ref listener, ref onceListener, a => a(), new object[0]);
		}

		public override Type[] GetTypes() { return new Type[0]; }
	}

	public class Signal<T> : BaseSignal
	{
		private Action<T> listener;
		private Action<T> onceListener;

		public event Action<T> OnceListener
		{
			add { onceListener = AddUnique(onceListener, value); }
			remove { onceListener = Without(onceListener, value); }
		}

		public void AddListener(Action<T> callback) { listener = AddUnique(listener, callback); }
		public void AddOnce(Action<T> callback) { OnceListener += callback; }
		public void RemoveListener(Action<T> callback) { listener = Without(listener, callback); OnceListener -= callback; }

		public void Dispatch(T type1)
		{
			Run(ref listener, ref onceListener, a => a(type1), new object[] { type1 });
		}

		public override Type[] GetTypes() { return new[] { typeof(T) }; }
	}

	public class Signal<T, U> : BaseSignal
	{
		private Action<T, U> listener;
		private Action<T, U> onceListener;

		public event Action<T, U> OnceListener
		{
			add { onceListener = AddUnique(onceListener, value); }
			remove { onceListener = Without(onceListener, value); }
		}

		public void AddListener(Action<T, U> callback) { listener = AddUnique(listener, callback); }
		public void AddOnce(Action<T, U> callback) { OnceListener += callback; }
		public void RemoveListener(Action<T, U> callback) { listener = Without(listener, callback); OnceListener -= callback; }

		public void Dispatch(T type1, U type2)
		{
			Run(ref listener, ref onceListener, a => a(type1, type2), new object[] { type1, type2 });
		}

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U) }; }
	}

	public class Signal<T, U, V> : BaseSignal
	{
		private Action<T, U, V> listener;
		private Action<T, U, V> onceListener;

		public event Action<T, U, V> OnceListener
		{
			add { onceListener = AddUnique(onceListener, value); }
			remove { onceListener = Without(onceListener, value); }
		}

		public void AddListener(Action<T, U, V> callback) { listener = AddUnique(listener, callback); }
		public void AddOnce(Action<T, U, V> callback) { OnceListener += callback; }
		public void RemoveListener(Action<T, U, V> callback) { listener = Without(listener, callback); OnceListener -= callback; }

		public void Dispatch(T type1, U type2, V type3)
		{
			Run(ref listener, ref onceListener, a => a(type1, type2, type3), new object[] { type1, type2, type3 });
		}

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V) }; }
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		private Action<T, U, V, W> listener;
		private Action<T, U, V, W> onceListener;

		public event Action<T, U, V, W> OnceListener
		{
			add { onceListener = AddUnique(onceListener, value); }
			remove { onceListener = Without(onceListener, value); }
		}

		public void AddListener(Action<T, U, V, W> callback) { listener = AddUnique(listener, callback); }
		public void AddOnce(Action<T, U, V, W> callback) { OnceListener += callback; }
		public void RemoveListener(Action<T, U, V, W> callback) { listener = Without(listener, callback); OnceListener -= callback; }

		public void Dispatch(T type1, U type2, V type3, W type4)
		{
			Run(ref listener, ref onceListener, a => a(type1, type2, type3, type4), new object[] { type1, type2, type3, type4 });
		}

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V), typeof(W) }; }
	}
}
